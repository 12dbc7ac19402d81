namespace FileServer2
{
    using System;
    using System.Configuration;
    using SwanCSharp.Sockets;

    class Program
    {
        private static FileServer mobjServer;

        static void Main(string[] args)
        {
            // The address is ServerIP in App.config and the port is fixed. The empty folder serves
            // the current directory, and false refuses an upload that would replace a file.
            mobjServer = new FileServer(ConfigurationManager.AppSettings["ServerIP"], 18000, "", false);
            // Handlers are attached after construction, so any event raised before this line goes
            // unlogged.
            mobjServer.ReceiveData += mobjServer_ReceiveData;
            mobjServer.OpenClientConnection += mobjServer_OpenClientConnection;
        }

        static void mobjServer_OpenClientConnection(string pstrIP, int pintTCPPort)
        {
            Console.WriteLine("Connection accepted with IP: " + pstrIP + " - TCP Port: " + pintTCPPort);
        }

        static void mobjServer_ReceiveData(string pstrFile, string pstrIP, int pintTCPPort, bool pblnDownload, object pobjChannel)
        {
            // The same handler serves both directions; the flag alone picks the message.
            if (pblnDownload)
            {
                Console.WriteLine("Requested download file " + pstrFile + " from IP: " + pstrIP + " - TCP Port: " + pintTCPPort);
            }
            else
            {
                Console.WriteLine("Requested upload file " + pstrFile + " from IP: " + pstrIP + " - TCP Port: " + pintTCPPort);
            }
        }
    }
}
