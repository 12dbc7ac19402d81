/*
 * Runs a single file transfer with the FileClient from SwanCSharp.Sockets and reports its outcome
 * on the console. Each transfer method creates a client and subscribes a handler to its
 * TransmissionResult event before starting the transfer. It then targets the server address from
 * the ServerIP app setting on port 18000. The handler turns the event's flags into a message.
 */
using SwanCSharp.Sockets;
using System;
using System.Configuration;

namespace FileClient2
{
    class Program
    {
        static void Main(string[] args)
        {
            DownloadFile();

        }

        static void DownloadFile()
        {
            SwanCSharp.Sockets.FileClient lobjFileClient = new FileClient();
            // Subscribing before DownloadFile runs ensures the result event reaches the handler,
            // which is this program's only console output.
            lobjFileClient.TransmissionResult += new FileClient.TransmissionResultEventHandler(lobjFileClient_TransmissionResult);
            lobjFileClient.DownloadFile("02FR2013_ZalnovelFR_F_20130426130138987_1.jpg", "", ConfigurationManager.AppSettings["ServerIP"], 18000);
        }

        static void UploadFile()
        {
            SwanCSharp.Sockets.FileClient lobjFileClient = new FileClient();
            lobjFileClient.TransmissionResult += new FileClient.TransmissionResultEventHandler(lobjFileClient_TransmissionResult);
            // Uses the same server address as the download, ServerIP in App.config.
            lobjFileClient.UploadFile("test.txt", "", ConfigurationManager.AppSettings["ServerIP"], 18000);
        }

        /// <summary>
        /// The two flags pick one of four messages: pblnDownloaded picks the direction and
        /// pblnTransmissionResult picks success or failure. For example, a failed download (true,
        /// false) prints "could not be downloaded".
        /// </summary>
        static void lobjFileClient_TransmissionResult(string pstrFileName, bool pblnDownloaded, bool pblnTransmissionResult)
        {
            if (pblnTransmissionResult)
            {
                if (pblnDownloaded)
                {
                    Console.WriteLine("The file '" + pstrFileName + "' is downloaded successfully");
                }
                else
                {
                    Console.WriteLine("The file '" + pstrFileName + "' is uploaded successfully");
                }
            }
            else
            {
                if (pblnDownloaded)
                {
                    Console.WriteLine("The file '" + pstrFileName + "' could not be downloaded");
                }
                else
                {
                    Console.WriteLine("The file '" + pstrFileName + "' could not be uploaded");
                }
            }
        }

    }
}
