/*
 * Listens for TCP connections on every local IPv4 address at a given port and turns each client's
 * bytes into text messages for subscribers. The constructor calls Initialize, which binds, listens
 * and posts an asynchronous accept. AcceptCallback starts a per-client receive loop and then
 * re-arms the accept. ReceiveDataCallback gathers chunks per connection until the text ends with a
 * closing brace and no bytes are pending, then raises ReceiveEvent with the text and the client
 * socket, which a handler can answer through the static Send. finalize closes the listener; the
 * static Receive offers a blocking read on any socket.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Reflection;

using log4net;

namespace AppCommLib
{
    /// <summary>
    /// Carries one complete message and the socket it arrived on, so a handler can reply on the
    /// same connection.
    /// </summary>
    internal class ReceiveEventArgs : EventArgs
    {
        public string receiveData;
        public Socket client;
    }

    internal class TcpIpServer : IDisposable
    {
        public delegate void ReceiveEventHandler(object sender, ReceiveEventArgs e);
        /// <summary>
        /// Needs a subscriber before any client completes a message, because ReceiveDataCallback
        /// throws when it finds none.
        /// </summary>
        public event ReceiveEventHandler ReceiveEvent;

        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Declaration of Variable

        private int m_Port = 1024;
        /// <summary>
        /// Set only when Initialize catches a SocketException; read through errorMes and
        /// errorException.
        /// </summary>
        private string m_ErrorMes = null;
        private Exception m_Exception = null;
        /// <summary>
        /// Listening socket; it is also passed as the accept state, so AcceptCallback can post the
        /// next accept on it.
        /// </summary>
        private Socket m_Sock;
        private IPEndPoint m_Ephost;
 
        #endregion


        #region Declaration of AsyncStateObject
        /// <summary>
        /// Receive state passed through BeginReceive for one connection: the chunk buffer is reused
        /// for every read, while m_ReceivedData keeps accumulating chunks until a message is judged
        /// complete.
        /// </summary>
        private class AsyncStateObject
        {
            public Socket m_Socket;
            public byte[] m_ReceiveBuffer;
            public MemoryStream m_ReceivedData;

            public AsyncStateObject(Socket socket)
            {
                this.m_Socket = socket;
                this.m_ReceiveBuffer = new byte[1024]; // 1024 is the same as MFP_COMM_SIZE
                this.m_ReceivedData = new MemoryStream();
            }
        } 
        #endregion

        #region Constructor

        /// <summary>
        /// Starts listening at once. A bind failure does not throw here, because the result of
        /// Initialize is not checked; callers see it through errorMes and errorException.
        /// </summary>
        public TcpIpServer(int port)
        {
            this.m_ErrorMes = null;
            this.m_Exception = null;

            logger.Debug("TcpIpServer(int port) begin");
            this.m_Port = port;
            this.Initialize();
            logger.Debug("TcpIpServer(int port) end");
        }

        #endregion


        /// <summary>
        /// Closes only the listening socket; accepted client sockets are closed by
        /// ReceiveDataCallback when their peer disconnects.
        /// </summary>
        public void Dispose()
        {
            logger.Debug("Dispose() begin");
            this.finalize();
            logger.Debug("Dispose() end");
        }

        #region ssocket method

        /// <summary>
        /// Each accepted connection gets its own state object, so chunks from different clients
        /// never mix.
        /// </summary>
        private void StartReceive(Socket soc)
        {
            AsyncStateObject stateObj = new AsyncStateObject(soc);
            soc.BeginReceive(stateObj.m_ReceiveBuffer, 0, stateObj.m_ReceiveBuffer.Length, SocketFlags.None, new AsyncCallback(this.ReceiveDataCallback), stateObj);
        }


        /// <summary>
        /// Completes one read, then either posts another read or dispatches the message. Example: a
        /// 1500-byte message arrives as 1024 and 476 bytes. After the first read, bytes are still
        /// Available or the text does not yet end in '}', so another BeginReceive is posted. After
        /// the second read, all 1500 bytes are decoded and raised. Once a message is raised, this
        /// method starts no further read on that socket. Errors other than disposal end the loop
        /// without closing the socket.
        /// </summary>
        private void ReceiveDataCallback(IAsyncResult ar)
        {
            int read = 0;
            AsyncStateObject stateObj = (AsyncStateObject)ar.AsyncState;
            try
            {
                read = stateObj.m_Socket.EndReceive(ar);
            }
            catch (ArgumentNullException exc)
            {
                logger.Error("ArgumentNullException" + exc.Message);
                return;
            }
            catch (ArgumentException exc)
            {
                logger.Error("ArgumentException" + exc.Message);
                return;
            }
            catch (ObjectDisposedException)
            {
                // ソケットが切断されたときの処理
                logger.Debug("TcpIpServer socket closed.");
                stateObj.m_Socket.Close();
                return;
            }
            catch (System.InvalidOperationException exc)
            {
                logger.Error("InvalidOperationException" + exc.Message);
                return;
            }
            catch (SocketException exc)
            {
                logger.Error("SocketException" + exc.Message);
                return;
            }
            // EndReceive returning 0 means the peer has shut down its side, so the socket is
            // closed and no further read is posted.
            if (read > 0)
            {
                // データ受信したときの処理
                stateObj.m_ReceivedData.Write(stateObj.m_ReceiveBuffer, 0, read);
            }
            else
            {
                // ソケットが切断されたときの処理
                logger.Debug("TcpIpServer socket disconnected.");
                stateObj.m_Socket.Close();
                return;
            }
            // A message is whole when nothing more is waiting and its JSON object has closed; else the rest is still on its way.
            if (stateObj.m_Socket.Available == 0 && System.Text.Encoding.UTF8.GetString(stateObj.m_ReceivedData.ToArray()).TrimEnd('\0', ' ', '\r', '\n', '\t').EndsWith("}"))
            {
                // 受信処理して、返事支度
                string receiveData = System.Text.Encoding.UTF8.GetString(stateObj.m_ReceivedData.ToArray());
                // A fresh stream means the next message does not start with the bytes already
                // raised.
                stateObj.m_ReceivedData.Close();
                stateObj.m_ReceivedData = new MemoryStream();

                ReceiveEventArgs receiveEventArgs = new ReceiveEventArgs();
                receiveEventArgs.receiveData = receiveData;
                receiveEventArgs.client = stateObj.m_Socket;

                if (this.ReceiveEvent != null)
                {
                    ReceiveEvent(this, receiveEventArgs);
                }
                else
                {
                    logger.Fatal("TcpIpServer: Receive event not registered.");
                    // No caller waits on this callback, so the exception propagates out of the
                    // completion thread instead of being returned.
                    throw new Exception("TcpIpServer: Receive event not registered.");
                }
            }
            else
            {
                // 残りのデータを受信する
                stateObj.m_Socket.BeginReceive(stateObj.m_ReceiveBuffer, 0, stateObj.m_ReceiveBuffer.Length, SocketFlags.None, new AsyncCallback(this.ReceiveDataCallback), stateObj);
            }
        }


        /// <summary>
        /// Each accepted client gets its receive loop before the next BeginAccept is posted, so the
        /// server takes clients one after another indefinitely. A SocketException still re-arms the
        /// accept. The argument and disposed cases stop accepting; the disposed case is the one
        /// reached after finalize closes the listener.
        /// </summary>
        private void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                logger.Debug("AcceptCallback() begin");
                // AsyncState は、server のソケットの情報が何度も使われるので保存しておく
                System.Net.Sockets.Socket serverSoc = (System.Net.Sockets.Socket)ar.AsyncState;
                System.Net.Sockets.Socket clientsSoc = null;
                try
                {
                    // クライアントの接続の要求を受け付けた要求をする。
                    clientsSoc = serverSoc.EndAccept(ar);
                    if (clientsSoc != null)
                    {
                        // 非同期でデータ受信する
                        this.StartReceive(clientsSoc);
                    }
                    // 接続すると、すぐに次の接続を待てるようにする。
                    serverSoc.BeginAccept(new AsyncCallback(this.AcceptCallback), serverSoc);
                    logger.Debug("AcceptCallback() end");
                }
                catch (SocketException exc)
                {
                    logger.Error("SocketException" + exc.Message);
                    // 次の接続を待てるようにする。
                    serverSoc.BeginAccept(new AsyncCallback(this.AcceptCallback), serverSoc);
                }
                catch (ArgumentNullException exc)
                {
                    logger.Error("ArgumentNullException" + exc.Message);
                }
                catch (ArgumentException exc)
                {
                    logger.Error("ArgumentException" + exc.Message);
                }
                catch (ObjectDisposedException exc)
                {
                    logger.Debug("ObjectDisposedException" + exc.Message);
                }
                catch (Exception exc)
                {
                    logger.Error("Exception" + exc.Message);
                }
            }
            catch (Exception exc)
            {
                logger.Debug("Exception" + exc.Message);
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// Returns false on any failure. Only a SocketException, for example when the port is
        /// already in use, fills errorMes and errorException. The other failures are only logged.
        /// </summary>
        public bool Initialize()
        {
            bool isSuccess = true;
            logger.Debug("Initialize() begin");
            try
            {
                //自身のIPアドレスとPort番号を取得する
                this.m_Ephost = new IPEndPoint(IPAddress.Any, this.m_Port);

                //Socketを生成する
                this.m_Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                //Socketの設定をする
                this.m_Sock.Bind(this.m_Ephost);
                // Up to 100 connections may wait in the queue before they are accepted.
                this.m_Sock.Listen(100);

                //非同期の接続待ちを開始する
                this.m_Sock.BeginAccept(new AsyncCallback(this.AcceptCallback), this.m_Sock);
            }
            catch (SocketException exc)
            {
                isSuccess = false;
                this.m_ErrorMes = exc.Message;
                this.m_Exception = exc;
                logger.Error("SocketException" + exc.Message);
            }
            catch (ArgumentNullException exc)
            {
                isSuccess = false;
                logger.Error("ArgumentNullException" + exc.Message);
            }
            catch (NullReferenceException exc)
            {
                isSuccess = false;
                logger.Error("NullReferenceException" + exc.Message);
            }
            catch (Exception exc)
            {
                isSuccess = false;
                logger.Error("Exception" + exc.Message);
            }
            logger.Debug("Initialize() end");
            return isSuccess;
        }

        /// <summary>
        /// Returns true whenever it returns. A SocketException is only logged. A pending accept
        /// then ends in AcceptCallback's ObjectDisposedException branch.
        /// </summary>
        public bool finalize()
        {
            bool isSuccess = true;
            logger.Debug("finalize() begin");
            try
            {
                this.m_Sock.Close();
            }
            catch (SocketException exc)
            {
                logger.Debug(exc.Message);
            }
            logger.Debug("finalize() end");
            return isSuccess;
        }

        /// <summary>
        /// client must not be null, because Connected is read before the try. Encodes the whole
        /// string as UTF-8 and writes it with one blocking call. Returns false when the socket
        /// reports that it is not connected or when any exception is caught. Connected reflects the
        /// last operation, so a dropped peer may only show up as a failure here.
        /// </summary>
        public static bool Send(Socket client, string mes)
        {
            logger.Debug("Send() begin");
            bool isSuccess = true;

            if (client.Connected)
            {
                try
                {
                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                    byte[] sendBytes = enc.GetBytes(mes);
                    client.Send(sendBytes, sendBytes.Length, SocketFlags.None);
                }
                catch (SocketException exc)
                {
                    isSuccess = false;
                    logger.Error("SocketException" + exc.Message);
                }
                catch (ArgumentNullException exc)
                {
                    isSuccess = false;
                    logger.Error("ArgumentNullException" + exc.Message);
                }
                catch (ObjectDisposedException exc)
                {
                    isSuccess = false;
                    logger.Error("ObjectDisposedException" + exc.Message);
                }
                catch (Exception exc)
                {
                    isSuccess = false;
                    logger.Error("Exception" + exc.Message);
                }
            }
            else
            {
                isSuccess = false;
            }
            logger.Debug("Send() end");
            return isSuccess;
        }

        /// <summary>
        /// Blocks until the first chunk arrives, then keeps reading only while bytes are already
        /// Available. Example: with 600 bytes pending, it reads 256, 256 and 88 bytes. A message
        /// still in transit may come back partial. Returns null when the socket is not connected or
        /// an exception is caught, and an empty string when the peer closes before sending
        /// anything.
        /// </summary>
        public static string Receive(Socket client)
        {
            logger.Debug("Receive() begin");
            string receiveMes;
            byte[] readBuffer = new byte[256];//デバッグ時=2048
            if (client.Connected)
            {
                try
                {
                    int readLength = client.Receive(readBuffer);
                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                    MemoryStream received = new MemoryStream();
                    received.Write(readBuffer, 0, readLength);
                    // 残りのデータを受信する
                    while (readLength > 0 && client.Available > 0)
                    {
                        readLength = client.Receive(readBuffer);
                        received.Write(readBuffer, 0, readLength);
                    }
                    receiveMes = System.Text.Encoding.UTF8.GetString(received.ToArray());
                }
                catch (SocketException exc)
                {
                    receiveMes = null;
                    logger.Error("SocketException" + exc.Message);
                }
                catch (ArgumentNullException exc)
                {
                    receiveMes = null;
                    logger.Error("ArgumentNullException" + exc.Message);
                }
                catch (ObjectDisposedException exc)
                {
                    receiveMes = null;
                    logger.Error("ObjectDisposedException" + exc.Message);
                }
                catch (Exception exc)
                {
                    receiveMes = null;
                    logger.Error("Exception" + exc.Message);
                }
            }
            else
            {
                receiveMes = null;
            }
            logger.Debug("Receive() end");
            return receiveMes;
        }
        #endregion


        #region public property 

        /// <summary>
        /// Message of the SocketException caught by Initialize; null when none occurred.
        /// </summary>
        public string errorMes
        {
            get
            {
                return this.m_ErrorMes;
            }
        }

        public Exception errorException
        {
            get
            {
                return this.m_Exception;
            }
        }

        #endregion
    }
}
