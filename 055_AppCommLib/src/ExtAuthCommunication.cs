/*
 * Handles card-authentication messages. A TcpIpServer listener delivers each incoming message,
 * which is decoded into ExtAuthEventArgs; ExtAuthEvent is raised, and the handler's string is sent
 * back on the same connection. A public ServerSend overload works the other way as a client: it
 * connects to a given host, sends one message and returns the reply.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections;

namespace AppCommLib
{
    public class ExtAuthEventArgs : EventArgs
    {
        public bool IsCardIn;
        public string UserName;
        public string Password;
        public string MfpIPAddress;
        public string Product;
        public string Manufacturer;
        public string SerialNum;
        public string FwVersion;
    }

    public class ExtAuthCommunication
    {
        public delegate string ExtAuthEventHandler(object sender, ExtAuthEventArgs e);
        public event ExtAuthEventHandler ExtAuthEvent;

        private TcpIpServer m_Server = null;

        public ExtAuthCommunication()
        {

        }

        /// <summary>
        /// The finalizer runs ServerStop, so the listening socket is closed when the object is
        /// collected without an explicit stop.
        /// </summary>
        ~ExtAuthCommunication()
        {
            ServerStop();
        }

        public bool ServerStart(int port)
        {
            m_Server = new TcpIpServer(port);
            m_Server.ReceiveEvent += new TcpIpServer.ReceiveEventHandler(this.ReceiveEvent);
            return m_Server.errorException == null;
        }

        public void ServerStop()
        {
            if (m_Server != null)
            {
                m_Server.finalize();
                m_Server = null;
            }
        }

        /// <summary>
        /// Opens a new IPv4 connection for every call. IPAddress.Parse accepts only a literal
        /// address, not a host name. The result is whatever Receive collects before no more bytes
        /// are waiting, or null on a receive error.
        /// </summary>
        public string ServerSend(string ipAddress, int port, string mes)
        {
            string receiveData;
            IPEndPoint ephost = new IPEndPoint(IPAddress.Parse(ipAddress), port);
            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            sock.Connect(ephost);

            TcpIpServer.Send(sock, mes);
            receiveData = TcpIpServer.Receive(sock);

            sock.Shutdown(SocketShutdown.Both);
            sock.Close();

            return receiveData;
        }

        private void ServerSend(Socket client, string mes)
        {
            TcpIpServer.Send(client, mes);
        }

        private void ReceiveEvent(object sender, ReceiveEventArgs e)
        {
            ExtAuthEventArgs ex = new ExtAuthEventArgs();

            Hashtable hash = TinyJSONEncoderDecorder.Decord(e.receiveData);

            // Only the exact text "in" sets IsCardIn; a missing key, any other text or a different
            // letter case gives false.
            if ((string)hash["card"] == "in")
            {
                ex.IsCardIn = true;
            }
            else
            {
                ex.IsCardIn = false;
            }

            ex.UserName = (string)hash["username"];
            ex.Password = (string)hash["password"];
            ex.MfpIPAddress = (string)hash["MfpIPAddress"];
            ex.Product = (string)hash["Product"];
            ex.Manufacturer = (string)hash["Manufacturer"];
            ex.SerialNum = (string)hash["SerialNum"];
            ex.FwVersion = (string)hash["FwVersion"];

            // The handler's string is sent as it is; no JSON encoding is applied to it.
            string mes = ExtAuthEvent(this, ex);
            ServerSend(e.client, mes);
        }
    }
}
