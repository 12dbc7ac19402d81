using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PrileTec.Encryption
{
    /// <summary>
    /// Hash function that derives the key from the passphrase and the salt.
    /// </summary>
    public enum HashFunction
    {
        SHA1
    }

    /// <summary>
    /// Length of the key, in bits.
    /// </summary>
    public enum KeySize
    {
        Bits256 = 256
    }

    /// <summary>
    /// AES (Rijndael) in CBC mode, for strings and files.
    /// </summary>
    public class AES
    {
        private byte[] mobjKey;
        private byte[] mobjInitVector;

        /// <summary>
        /// Derives the key from the passphrase and the salt; the 16 characters of the init vector
        /// are the IV.
        /// </summary>
        public AES(string pstrPassphrase, string pstrSalt, HashFunction penuHashFunction, int pintIterations, string pstrInitVector, KeySize penuKeySize)
        {
            PasswordDeriveBytes lobjDerive = new PasswordDeriveBytes(pstrPassphrase, Encoding.ASCII.GetBytes(pstrSalt), penuHashFunction.ToString(), pintIterations);
            mobjKey = lobjDerive.GetBytes((int)penuKeySize / 8);
            mobjInitVector = Encoding.ASCII.GetBytes(pstrInitVector);
        }

        /// <summary>
        /// Returns the cipher text of the string in Base64.
        /// </summary>
        public string StringEncrypt(string pstrPlainText)
        {
            return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(pstrPlainText), true));
        }

        /// <summary>
        /// Puts the plain text of the cipher text into pstrPlainText; false when the input is not
        /// cipher text of this key.
        /// </summary>
        public bool StringDecrypt(string pstrCipherText, ref string pstrPlainText)
        {
            try
            {
                pstrPlainText = Encoding.UTF8.GetString(Transform(Convert.FromBase64String(pstrCipherText), false));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Encrypts a file into another; an empty folder is the current directory.
        /// </summary>
        public bool FileEncrypt(string pstrFile, string pstrFolder, string pstrOutFile, string pstrOutFolder, bool pblnOverwrite)
        {
            return FileTransform(Path.Combine(pstrFolder, pstrFile), Path.Combine(pstrOutFolder, pstrOutFile), pblnOverwrite, true);
        }

        /// <summary>
        /// Decrypts a file into another; an empty folder is the current directory.
        /// </summary>
        public bool FileDecrypt(string pstrFile, string pstrFolder, string pstrOutFile, string pstrOutFolder, bool pblnOverwrite)
        {
            return FileTransform(Path.Combine(pstrFolder, pstrFile), Path.Combine(pstrOutFolder, pstrOutFile), pblnOverwrite, false);
        }

        private bool FileTransform(string pstrInput, string pstrOutput, bool pblnOverwrite, bool pblnEncrypt)
        {
            // An output that is there stays unless it may be replaced.
            if (!pblnOverwrite && File.Exists(pstrOutput))
            {
                return false;
            }
            try
            {
                File.WriteAllBytes(pstrOutput, Transform(File.ReadAllBytes(pstrInput), pblnEncrypt));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private byte[] Transform(byte[] pobjData, bool pblnEncrypt)
        {
            using (RijndaelManaged lobjAes = new RijndaelManaged())
            {
                lobjAes.Mode = CipherMode.CBC;
                ICryptoTransform lobjTransform = pblnEncrypt ? lobjAes.CreateEncryptor(mobjKey, mobjInitVector) : lobjAes.CreateDecryptor(mobjKey, mobjInitVector);
                return lobjTransform.TransformFinalBlock(pobjData, 0, pobjData.Length);
            }
        }
    }
}
