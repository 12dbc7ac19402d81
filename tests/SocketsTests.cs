/*
 * Runs the sample socket server and client as separate processes, and also drives the SocketClient
 * library directly against the sample server on port 5900, checking replies and the server's
 * console log. The two process tests read standard output, so each process is killed before its
 * remaining output is read to the end. The last test checks the hexadecimal validation helper on
 * its own.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using SwanCSharp;
using SwanCSharp.Sockets;
using Xunit;

namespace Tests
{
    public class SocketsTests
    {
        [Fact]
        public void ClientGetsTheServersRepliesToItsThreeCommands()
        {
            string lstrFolder = Samples.NewFolder();
            using (Process lobjServer = Samples.StartServer("008_ServerSocket", "ServerSocket", lstrFolder, 5900))
            {
                List<string> lobjReplies = new List<string>();
                using (Process lobjClient = Samples.Start("001_ClientSocket", "ClientSocket", lstrFolder))
                {
                    // The client runs on until stopped.
                    for (int lintLine = 0; lintLine < 3; lintLine++)
                    {
                        // Each line the client prints is one reply from the server, so three reads
                        // collect the replies to its three commands.
                        lobjReplies.Add(lobjClient.StandardOutput.ReadLine());
                    }
                    lobjClient.Kill();
                }
                // Killing the server ends its output stream, which lets ReadToEnd return instead
                // of waiting on a server that never exits.
                lobjServer.Kill();
                string lstrServer = lobjServer.StandardOutput.ReadToEnd();

                // The server log below shows that commands 01 and 02 exist and 03 does not, which
                // accounts for two successes and one failure.
                Assert.Equal(2, lobjReplies.Count(lstrReply => lstrReply == "Command executed successfully"));
                Assert.Contains("Command NOT executed successfully", lobjReplies);
                Assert.Contains("Command '01' received from IP: 127.0.0.1", lstrServer);
                Assert.Contains("Command '02' received IP: 127.0.0.1", lstrServer);
                Assert.Matches("The command '03' from IP: 127.0.0.1 - TCP Port: [0-9]+ does not exist", lstrServer);
                // The extra connection is the test's own wait for the server.
                Assert.Equal(4, Regex.Matches(lstrServer, "Connection accepted with IP: 127.0.0.1 - TCP Port: [0-9]+").Count);
            }
        }

        [Fact]
        public void RepliesComeInOrderAndAnEmptyCommandGetsNone()
        {
            using (Process lobjServer = Samples.StartServer("008_ServerSocket", "ServerSocket", Samples.NewFolder(), 5900))
            {
                List<string> lobjReplies = new List<string>();
                SocketClient lobjClient = new SocketClient("127.0.0.1", 5900);
                lobjClient.ReceiveData += (lstrCommand, lstrData) =>
                {
                    // The lock guards the list against additions from the event handler
                    // overlapping one another.
                    lock (lobjReplies)
                    {
                        lobjReplies.Add(lstrCommand + " " + lstrData);
                    }
                };
                // A reply to the empty command would come first.
                lobjClient.SendData("", "x");
                // The 100000-character payload must still produce exactly one reply, or the
                // expected three-item list would not match.
                lobjClient.SendData("02", new string('a', 100000));
                // The unknown command 09 is expected to get the F0 error reply rather than none.
                lobjClient.SendData("09", "");
                lobjClient.SendData("01", "b");
                // The connection is closed right after sending, yet the assertion still expects
                // all three replies to arrive.
                lobjClient.CerrarConexion();
                // Polls at most 100 times at 50 ms, about five seconds, and stops early once three
                // replies are in.
                for (int lintTry = 0; lintTry < 100 && lobjReplies.Count < 3; lintTry++)
                {
                    Thread.Sleep(50);
                }
                lobjServer.Kill();

                // Each entry is the reply's command code, a space and its data, where FF marks
                // success and F0 an error.
                Assert.Equal(new[] { "FF Command '02' executed successfully", "F0 Error: The command does not exist", "FF Command '01' executed successfully" }, lobjReplies);
            }
        }

        [Fact]
        public void HexadecimalInStringTakesOnlyHexDigits()
        {
            // Upper- and lower-case letters and digits all pass, while an empty string and the
            // non-hex G fail.
            Assert.True(Validations.HexadecimalInString("09afAF"));
            Assert.False(Validations.HexadecimalInString(""));
            Assert.False(Validations.HexadecimalInString("FG"));
        }
    }
}
