using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SwanCSharp.Sockets
{
    /// <summary>
    /// Raised for each client that a server accepts.
    /// </summary>
    public delegate void OpenClientConnectionEventHandler(string pstrIP, int pintTCPPort);

    /// <summary>
    /// Listens at once, on a foreground thread, and serves each client on a thread of its own until
    /// the client ends sending. A message is a command and its data, two length-prefixed UTF-8
    /// strings, the same in both directions.
    /// </summary>
    public abstract class ServerBase
    {
        /// <summary>
        /// A client has connected.
        /// </summary>
        public event OpenClientConnectionEventHandler OpenClientConnection;

        private TcpListener mobjListener;

        protected ServerBase(string pstrIP, int pintPort)
        {
            mobjListener = new TcpListener(IPAddress.Parse(pstrIP), pintPort);
            mobjListener.Start();
        }

        /// <summary>
        /// Starts accepting clients, once the derived server is set up.
        /// </summary>
        protected void AcceptClients()
        {
            new Thread(Listen).Start();
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient lobjClient = mobjListener.AcceptTcpClient();
                Thread lobjThread = new Thread(() => Serve(lobjClient));
                lobjThread.IsBackground = true;
                lobjThread.Start();
            }
        }

        private void Serve(TcpClient pobjClient)
        {
            IPEndPoint lobjEndPoint = (IPEndPoint)pobjClient.Client.RemoteEndPoint;
            using (pobjClient)
            {
                OpenClientConnection?.Invoke(lobjEndPoint.Address.ToString(), lobjEndPoint.Port);
                // The client ending its side, or going, ends the connection.
                try
                {
                    NetworkStream lobjStream = pobjClient.GetStream();
                    Serve(new BinaryReader(lobjStream), new BinaryWriter(lobjStream), lobjEndPoint.Address.ToString(), lobjEndPoint.Port);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Serves one client's requests.
        /// </summary>
        protected abstract void Serve(BinaryReader pobjReader, BinaryWriter pobjWriter, string pstrIP, int pintPort);

        /// <summary>
        /// Sends one message.
        /// </summary>
        internal static void WriteMessage(BinaryWriter pobjWriter, string pstrCommand, string pstrData)
        {
            pobjWriter.Write(pstrCommand);
            pobjWriter.Write(pstrData);
            pobjWriter.Flush();
        }
    }

    /// <summary>
    /// Command server: raises each message received and sends replies on its channel.
    /// </summary>
    public class SocketServer : ServerBase
    {
        /// <summary>
        /// A message from a client; pobjChannel is where its replies go.
        /// </summary>
        public delegate void ReceiveDataEventHandler(string pstrCommand, string pstrData, string pstrIP, int pintTCPPort, object pobjChannel);

        /// <summary>
        /// A message has arrived.
        /// </summary>
        public event ReceiveDataEventHandler ReceiveData;

        /// <summary>
        /// Starts listening at that address and port.
        /// </summary>
        public SocketServer(string pstrIP, int pintPort)
            : base(pstrIP, pintPort)
        {
            AcceptClients();
        }

        protected override void Serve(BinaryReader pobjReader, BinaryWriter pobjWriter, string pstrIP, int pintPort)
        {
            while (true)
            {
                string lstrCommand = pobjReader.ReadString();
                string lstrData = pobjReader.ReadString();
                ReceiveData?.Invoke(lstrCommand, lstrData, pstrIP, pintPort, pobjWriter);
            }
        }

        /// <summary>
        /// Sends a reply on the channel that ReceiveData gave.
        /// </summary>
        public void SendResponse(string pstrCommand, string pstrData, object pobjChannel)
        {
            WriteMessage((BinaryWriter)pobjChannel, pstrCommand, pstrData);
        }
    }

    /// <summary>
    /// Command client: sends messages and raises each reply.
    /// </summary>
    public class SocketClient
    {
        /// <summary>
        /// A reply from the server.
        /// </summary>
        public delegate void ReceiveDataEventHandler(string pstrCommand, string pstrData);

        /// <summary>
        /// A reply has arrived.
        /// </summary>
        public event ReceiveDataEventHandler ReceiveData;

        private TcpClient mobjClient;
        private BinaryWriter mobjWriter;

        /// <summary>
        /// Connects, and reads the replies on a background thread.
        /// </summary>
        public SocketClient(string pstrHost, int pintPort)
        {
            mobjClient = new TcpClient(pstrHost, pintPort);
            mobjWriter = new BinaryWriter(mobjClient.GetStream());
            Thread lobjThread = new Thread(Receive);
            lobjThread.IsBackground = true;
            lobjThread.Start();
        }

        private void Receive()
        {
            // The server closing the connection ends the replies.
            using (mobjClient)
            {
                try
                {
                    BinaryReader lobjReader = new BinaryReader(mobjClient.GetStream());
                    while (true)
                    {
                        string lstrCommand = lobjReader.ReadString();
                        string lstrData = lobjReader.ReadString();
                        ReceiveData?.Invoke(lstrCommand, lstrData);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Sends one message.
        /// </summary>
        public void SendData(string pstrCommand, string pstrData)
        {
            ServerBase.WriteMessage(mobjWriter, pstrCommand, pstrData);
        }

        /// <summary>
        /// Ends the sending side; replies still arrive, then the connection closes.
        /// </summary>
        public void CerrarConexion()
        {
            mobjClient.Client.Shutdown(SocketShutdown.Send);
        }
    }

    /// <summary>
    /// File server: sends the files of its folder and stores the files uploaded into it. A request
    /// is a message, "D" (download) or "U" (upload) and the file name; an upload adds the length
    /// and the bytes. The answer says whether it worked; a download's adds the length and the bytes.
    /// </summary>
    public class FileServer : ServerBase
    {
        /// <summary>
        /// A client's request for a file.
        /// </summary>
        public delegate void ReceiveDataEventHandler(string pstrFile, string pstrIP, int pintTCPPort, bool pblnDownload, object pobjChannel);

        /// <summary>
        /// A request has arrived.
        /// </summary>
        public event ReceiveDataEventHandler ReceiveData;

        private string mstrFolder;
        private bool mblnOverwrite;

        /// <summary>
        /// Starts listening; an empty folder is the current directory, and pblnOverwrite lets an
        /// upload replace a file of the same name.
        /// </summary>
        public FileServer(string pstrIP, int pintPort, string pstrFolder, bool pblnOverwrite)
            : base(pstrIP, pintPort)
        {
            mstrFolder = pstrFolder;
            mblnOverwrite = pblnOverwrite;
            AcceptClients();
        }

        protected override void Serve(BinaryReader pobjReader, BinaryWriter pobjWriter, string pstrIP, int pintPort)
        {
            bool lblnDownload = pobjReader.ReadString() == "D";
            string lstrFile = pobjReader.ReadString();
            byte[] lobjUpload = lblnDownload ? null : pobjReader.ReadBytes(pobjReader.ReadInt32());
            ReceiveData?.Invoke(lstrFile, pstrIP, pintPort, lblnDownload, pobjWriter);

            // A missing file, or an upload that may not replace one, is answered as a failure.
            string lstrPath = Path.Combine(mstrFolder, Path.GetFileName(lstrFile));
            byte[] lobjDownload = null;
            bool lblnResult = lblnDownload || mblnOverwrite || !File.Exists(lstrPath);
            try
            {
                if (lblnDownload)
                {
                    lobjDownload = File.ReadAllBytes(lstrPath);
                }
                else if (lblnResult)
                {
                    File.WriteAllBytes(lstrPath, lobjUpload);
                }
            }
            catch (Exception)
            {
                lblnResult = false;
            }
            pobjWriter.Write(lblnResult);
            if (lobjDownload != null)
            {
                pobjWriter.Write(lobjDownload.Length);
                pobjWriter.Write(lobjDownload);
            }
            pobjWriter.Flush();
        }
    }

    /// <summary>
    /// File client of FileServer.
    /// </summary>
    public class FileClient
    {
        /// <summary>
        /// The end of a transfer: pblnDownloaded tells the direction, pblnResult whether it worked.
        /// </summary>
        public delegate void TransmissionResultEventHandler(string pstrFile, bool pblnDownloaded, bool pblnResult);

        /// <summary>
        /// A transfer has ended.
        /// </summary>
        public event TransmissionResultEventHandler TransmissionResult;

        /// <summary>
        /// Saves the server's file into the folder; an empty folder is the current directory.
        /// </summary>
        public void DownloadFile(string pstrFile, string pstrFolder, string pstrIP, int pintPort)
        {
            TransmissionResult?.Invoke(pstrFile, true, Transmit(pstrFile, Path.Combine(pstrFolder, pstrFile), pstrIP, pintPort, true));
        }

        /// <summary>
        /// Sends the folder's file to the server; an empty folder is the current directory.
        /// </summary>
        public void UploadFile(string pstrFile, string pstrFolder, string pstrIP, int pintPort)
        {
            TransmissionResult?.Invoke(pstrFile, false, Transmit(pstrFile, Path.Combine(pstrFolder, pstrFile), pstrIP, pintPort, false));
        }

        private bool Transmit(string pstrFile, string pstrPath, string pstrIP, int pintPort, bool pblnDownload)
        {
            // Any failure, the server's answer among them, is the result.
            try
            {
                byte[] lobjUpload = pblnDownload ? null : File.ReadAllBytes(pstrPath);
                using (TcpClient lobjClient = new TcpClient(pstrIP, pintPort))
                {
                    BinaryWriter lobjWriter = new BinaryWriter(lobjClient.GetStream());
                    BinaryReader lobjReader = new BinaryReader(lobjClient.GetStream());
                    ServerBase.WriteMessage(lobjWriter, pblnDownload ? "D" : "U", pstrFile);
                    if (lobjUpload != null)
                    {
                        lobjWriter.Write(lobjUpload.Length);
                        lobjWriter.Write(lobjUpload);
                    }
                    lobjWriter.Flush();
                    if (!lobjReader.ReadBoolean())
                    {
                        return false;
                    }
                    if (pblnDownload)
                    {
                        File.WriteAllBytes(pstrPath, lobjReader.ReadBytes(lobjReader.ReadInt32()));
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
