using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The servers listen on fixed ports, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the sample programs as built, under Mono, in a folder of the test's own.
    /// </summary>
    static class Samples
    {
        /// <summary>
        /// The project's folder.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));

        /// <summary>
        /// A new empty folder.
        /// </summary>
        public static string NewFolder()
        {
            string lstrFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lstrFolder);
            return lstrFolder;
        }

        /// <summary>
        /// Starts part/src/bin/Debug/net48/name.exe in the folder, its output read by the caller.
        /// </summary>
        public static Process Start(string pstrPart, string pstrName, string pstrFolder)
        {
            ProcessStartInfo lobjInfo = new ProcessStartInfo("mono", Path.Combine(Root, pstrPart, "src", "bin", "Debug", "net48", pstrName + ".exe"));
            lobjInfo.WorkingDirectory = pstrFolder;
            lobjInfo.UseShellExecute = false;
            lobjInfo.RedirectStandardOutput = true;
            return Process.Start(lobjInfo);
        }

        /// <summary>
        /// Starts a server program and waits until it listens on the port.
        /// </summary>
        public static Process StartServer(string pstrPart, string pstrName, string pstrFolder, int pintPort)
        {
            Process lobjProcess = Start(pstrPart, pstrName, pstrFolder);
            for (int lintTry = 0; lintTry < 100; lintTry++)
            {
                try
                {
                    new TcpClient("127.0.0.1", pintPort).Close();
                    return lobjProcess;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            lobjProcess.Kill();
            throw new TimeoutException(pstrName + " does not listen on " + pintPort);
        }

        /// <summary>
        /// Runs the program to its end and returns what it printed.
        /// </summary>
        public static string Run(string pstrPart, string pstrName, string pstrFolder)
        {
            using (Process lobjProcess = Start(pstrPart, pstrName, pstrFolder))
            {
                string lstrOutput = lobjProcess.StandardOutput.ReadToEnd();
                lobjProcess.WaitForExit();
                return lstrOutput;
            }
        }
    }
}
