/*
 * Sends three commands in turn to a socket server at the "ServerIP" app setting on port 5900, each
 * on its own SocketClient that gets ReceiveData wired to a shared handler, then SendData and
 * CerrarConexion in that order. The handler prints a success or failure line for reply codes "FF"
 * and "F0".
 */
using System;
using System.Configuration;
using SwanCSharp.Sockets;

namespace ClientSocket
{
    class Program
    {
        static void Main(string[] args)
        {
            SendCommand01();
            SendCommand02();
            SendCommand03();

            // The empty loop never exits, keeping the process running and spinning one CPU core.
            while (true)
            {
            }
        }

        static void SendCommand01()
        {
            SocketClient lobjClient = new SocketClient(ConfigurationManager.AppSettings["ServerIP"], 5900);
            // The handler is attached before SendData, so it is already in place for any reply to
            // this command.
            lobjClient.ReceiveData += new SocketClient.ReceiveDataEventHandler(lobjClient_ReceiveData);
            lobjClient.SendData("01", "abcdefg");
            lobjClient.CerrarConexion();
        }

        static void SendCommand02()
        {
            SocketClient lobjClient = new SocketClient(ConfigurationManager.AppSettings["ServerIP"], 5900);
            lobjClient.ReceiveData += new SocketClient.ReceiveDataEventHandler(lobjClient_ReceiveData);
            lobjClient.SendData("02", "hijklmn");
            lobjClient.CerrarConexion();
        }

        static void SendCommand03()
        {
            SocketClient lobjClient = new SocketClient(ConfigurationManager.AppSettings["ServerIP"], 5900);
            lobjClient.ReceiveData += new SocketClient.ReceiveDataEventHandler(lobjClient_ReceiveData);
            lobjClient.SendData("03", "abcdefg");
            lobjClient.CerrarConexion();
        }

        /// <summary>
        /// Empty codes and codes other than "FF" or "F0" print nothing, and pstrData is never read.
        /// </summary>
        static void lobjClient_ReceiveData(string pstrCommand, string pstrData)
        {
            if (pstrCommand.Length > 0)
            {
                if (pstrCommand == "FF")
                {
                    Console.WriteLine("Command executed successfully");
                }
                else if (pstrCommand == "F0")
                {
                    Console.WriteLine("Command NOT executed successfully");
                }
            }
        }
    }
}
