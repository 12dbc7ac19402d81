/*
 * Each test starts the FileServer2 sample on port 18000 and runs either the FileClient2 sample or
 * a FileClient directly. It then checks the transferred files, the reported results and what the
 * server printed.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using SwanCSharp.Sockets;
using Xunit;

namespace Tests
{
    public class FileSocketsTests
    {
        private const string FILE = "02FR2013_ZalnovelFR_F_20130426130138987_1.jpg";

        [Fact]
        public void ClientDownloadsTheServersFile()
        {
            string lstrServerFolder = Samples.NewFolder();
            string lstrClientFolder = Samples.NewFolder();
            // The bytes 0 and 255 check that binary content arrives unchanged.
            File.WriteAllBytes(Path.Combine(lstrServerFolder, FILE), new byte[] { 0, 255, 1, 2, 3 });
            using (Process lobjServer = Samples.StartServer("010_FileServer2", "FileServer2", lstrServerFolder, 18000))
            {
                string lstrOutput = Samples.Run("009_FileClient2", "FileClient2", lstrClientFolder);
                // The server is killed before its output is read, because ReadToEnd returns only
                // when the stream ends.
                lobjServer.Kill();

                Assert.Contains("The file '" + FILE + "' is downloaded successfully", lstrOutput);
                Assert.Equal(new byte[] { 0, 255, 1, 2, 3 }, File.ReadAllBytes(Path.Combine(lstrClientFolder, FILE)));
                Assert.Contains("Requested download file " + FILE + " from IP: 127.0.0.1", lobjServer.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void UploadArrivesOnceAndIsNotReplaced()
        {
            string lstrServerFolder = Samples.NewFolder();
            string lstrClientFolder = Samples.NewFolder();
            List<string> lobjResults = new List<string>();
            FileClient lobjClient = new FileClient();
            // Records each result as "file downloaded result" so the order and direction of
            // results can be compared.
            lobjClient.TransmissionResult += (lstrFile, lblnDownloaded, lblnResult) => lobjResults.Add(lstrFile + " " + lblnDownloaded + " " + lblnResult);
            using (Process lobjServer = Samples.StartServer("010_FileServer2", "FileServer2", lstrServerFolder, 18000))
            {
                File.WriteAllText(Path.Combine(lstrClientFolder, "test.txt"), "first");
                lobjClient.UploadFile("test.txt", lstrClientFolder, "127.0.0.1", 18000);
                File.WriteAllText(Path.Combine(lstrClientFolder, "test.txt"), "second");
                // The server refuses to replace the test.txt that is already there, so this upload
                // fails and the server copy keeps "first".
                lobjClient.UploadFile("test.txt", lstrClientFolder, "127.0.0.1", 18000);
                lobjServer.Kill();

                // Downloaded is False for both entries because both are uploads.
                Assert.Equal(new[] { "test.txt False True", "test.txt False False" }, lobjResults);
                Assert.Equal("first", File.ReadAllText(Path.Combine(lstrServerFolder, "test.txt")));
                Assert.Contains("Requested upload file test.txt", lobjServer.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void MissingFileAndNoServerAreFailures()
        {
            string lstrClientFolder = Samples.NewFolder();
            // The server's folder is empty, so the requested file is missing.
            using (Process lobjServer = Samples.StartServer("010_FileServer2", "FileServer2", Samples.NewFolder(), 18000))
            {
                Assert.Contains("The file '" + FILE + "' could not be downloaded", Samples.Run("009_FileClient2", "FileClient2", lstrClientFolder));
                lobjServer.Kill();
            }
            // No file is left behind, because the client writes the download only after the server
            // answers true.
            Assert.False(File.Exists(Path.Combine(lstrClientFolder, FILE)));

            bool lblnResult = true;
            FileClient lobjClient = new FileClient();
            // lblnResult starts true, so the false asserted below shows that the event fired.
            lobjClient.TransmissionResult += (lstrFile, lblnDownloaded, lblnTransmitted) => lblnResult = lblnTransmitted;
            // No server is started on 18009 in this test, so the connection fails and the result
            // is false.
            lobjClient.DownloadFile(FILE, lstrClientFolder, "127.0.0.1", 18009);
            Assert.False(lblnResult);
        }
    }
}
