/*
 * Runs a console socket server that takes its listening IP from configuration, logs each accepted
 * connection and answers two-character commands. Main builds the server and attaches both
 * handlers. The receive handler replies through the shared server field on the sender's channel,
 * using "FF" for known commands and "F0" for unknown ones.
 */
using System;
using System.Configuration;
using SwanCSharp.Sockets;
using SwanCSharp;

namespace ServerSocket
{
    class Program
    {
        /// <summary>
        /// Static so the static event handlers can reply through the same server that raised the
        /// event.
        /// </summary>
        private static SocketServer mobjServer;

        static void Main(string[] args)
        {
            // The server listens on the address that App.config sets as ServerIP, on this port.
            mobjServer = new SocketServer(ConfigurationManager.AppSettings["ServerIP"], 5900);
            mobjServer.ReceiveData += mobjServer_ReceiveData;
            mobjServer.OpenClientConnection += mobjServer_OpenClientConnection;
        }

        static void mobjServer_OpenClientConnection(string pstrIP, int pintTCPPort)
        {
            Console.WriteLine("Connection accepted with IP: " + pstrIP + " - TCP Port: " + pintTCPPort);
        }

        static void mobjServer_ReceiveData(string pstrCommand, string pstrData, string pstrIP, int pintTCPPort, object pobjChannel)
        {
            // An empty command is dropped with no log and no reply.
            if (pstrCommand.Length > 0)
            {
                switch (pstrCommand)
                {
                    case "01":
                        Console.WriteLine("Command '01' received from IP: " + pstrIP + " - TCP Port: " + pintTCPPort);
                        // The reply to 01 is sent only when Validations.HexadecimalInString
                        // accepts "FF"; otherwise the client gets nothing back.
                        if (Validations.HexadecimalInString("FF") == true)
                        {
                            // pobjChannel routes the reply to the client that sent the command.
                            mobjServer.SendResponse("FF", "Command '01' executed successfully", pobjChannel);
                        }
                        break;

                    case "02":
                        Console.WriteLine("Command '02' received IP: " + pstrIP + " - TCP Port: " + pintTCPPort);
                        mobjServer.SendResponse("FF", "Command '02' executed successfully", pobjChannel);
                        break;

                    default:
                        Console.WriteLine("The command '" + pstrCommand + "' from IP: " + pstrIP + " - TCP Port: " + pintTCPPort + " does not exist");
                         // Any command besides "01" or "02", such as "03", is logged as not
                         // existing and answered with F0.
                         mobjServer.SendResponse("F0", "Error: The command does not exist", pobjChannel);
                        break;
                }
            }
        }
    }
}
