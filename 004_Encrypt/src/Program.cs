/*
 * Runs two round trips through a single AES object: a fixed string is encrypted and decrypted,
 * then a file is encrypted to a second file and decrypted into a third, with each result printed
 * to the console.
 */
namespace Encrypt
{
    using PrileTec.Encryption;
    class Program
    {
        static void Main(string[] args)
        {
            // Set up encryption provider
            AES aes = new AES("ourpassphrase", "oursaltvalue", HashFunction.SHA1, 2, "0123456789abcdef", KeySize.Bits256);

            // Encrypt String
            string encryptedString = aes.StringEncrypt("Test of Encryption");
            System.Console.WriteLine("Encrypted Text: " + encryptedString);

            // Decrypt String
            string decryptedString = "";
            // The plaintext comes back through the ref argument while the return value reports
            // success; ref requires decryptedString to be assigned first.
            var success = aes.StringDecrypt(encryptedString, ref decryptedString);
            if (success)
            {
                System.Console.WriteLine("Decrypted Text: " + decryptedString);
            }
            else
            {
                System.Console.WriteLine("Decryption failed");
            }

            // Encrypt file - fails, for example, when the file does not exist
            success = aes.FileEncrypt("FileToEncrypt.txt", "", "FileEncrypted.txt", "", true);
            if (!success)
            {
                System.Console.WriteLine("File encryption failed");
                // Returning here skips decryption, which reads the file this encryption step was
                // meant to write.
                return;
            }

            // Decrypt file
            success = aes.FileDecrypt("FileEncrypted.txt", "", "FileDecrypted.txt", "", true);
            if (!success)
            {
                System.Console.WriteLine("File decryption failed");
            }
        }
    }
}
