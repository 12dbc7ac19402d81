/*
 * Runs the Encrypt and Compression samples in a fresh folder and compares their files and output.
 * It also checks that AES and Files report bad input by returning false.
 */
using System.IO;
using PrileTec.Encryption;
using SwanCSharp;
using Xunit;

namespace Tests
{
    public class FilesTests
    {
        [Fact]
        public void EncryptRoundTripsTheStringAndTheFile()
        {
            string lstrFolder = Samples.NewFolder();
            // The "\r\n" makes the round trip compare exact bytes, line ending included.
            File.WriteAllText(Path.Combine(lstrFolder, "FileToEncrypt.txt"), "Some text\r\nto encrypt");

            string lstrOutput = Samples.Run("004_Encrypt", "Encrypt", lstrFolder);

            // The encrypted text must be Base64: letters, digits, '+' and '/', then optional '='
            // padding.
            Assert.Matches("Encrypted Text: [A-Za-z0-9+/]+=*\n", lstrOutput);
            Assert.Contains("Decrypted Text: Test of Encryption", lstrOutput);
            Assert.NotEqual(File.ReadAllBytes(Path.Combine(lstrFolder, "FileToEncrypt.txt")), File.ReadAllBytes(Path.Combine(lstrFolder, "FileEncrypted.txt")));
            // Decryption must restore the original bytes exactly.
            Assert.Equal(File.ReadAllBytes(Path.Combine(lstrFolder, "FileToEncrypt.txt")), File.ReadAllBytes(Path.Combine(lstrFolder, "FileDecrypted.txt")));
        }

        [Fact]
        public void CompressionZipsAndUnzipsBothFiles()
        {
            // Off Windows the sample's paths are plain file names in the current folder.
            string lstrFolder = Samples.NewFolder();
            File.WriteAllText(Path.Combine(lstrFolder, @"C:\Test\File1.txt"), "first");
            File.WriteAllText(Path.Combine(lstrFolder, @"C:\Test\File2.txt"), "second");

            Samples.Run("006_Compression", "Compression", lstrFolder);

            // The sample unzips into a folder named C:\Unzip inside the working folder, keeping
            // the entries' names.
            Assert.Equal("first", File.ReadAllText(Path.Combine(lstrFolder, @"C:\Unzip", @"C:\Test\File1.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(lstrFolder, @"C:\Unzip", @"C:\Test\File2.txt")));
        }

        [Fact]
        public void WrongInputGivesFalse()
        {
            string lstrFolder = Samples.NewFolder();
            string lstrPlain = "";
            AES lobjAes = new AES("ourpassphrase", "oursaltvalue", HashFunction.SHA1, 2, "0123456789abcdef", KeySize.Bits256);
            // Same settings as lobjAes but a different passphrase.
            string lstrOtherKey = new AES("other", "oursaltvalue", HashFunction.SHA1, 2, "0123456789abcdef", KeySize.Bits256).StringEncrypt("Test of Encryption");
            File.WriteAllText(Path.Combine(lstrFolder, "there.txt"), "");

            Assert.False(lobjAes.StringDecrypt("not Base64", ref lstrPlain));
            // Text encrypted under another passphrase does not decrypt, and the failure gives
            // false rather than an exception.
            Assert.False(lobjAes.StringDecrypt(lstrOtherKey, ref lstrPlain));
            Assert.False(lobjAes.FileEncrypt("missing.txt", lstrFolder, "out.txt", lstrFolder, true));
            // The source and target are the same existing file, with false as the last argument.
            Assert.False(lobjAes.FileEncrypt("there.txt", lstrFolder, "there.txt", lstrFolder, false));
            // A missing input file makes Zip return false.
            Assert.False(Files.Zip(Path.Combine(lstrFolder, "a.zip"), new[] { Path.Combine(lstrFolder, "missing.txt") }));
            Assert.False(Files.UnZip(Path.Combine(lstrFolder, "missing.zip"), lstrFolder));
        }
    }
}
