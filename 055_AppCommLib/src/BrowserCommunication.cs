/*
 * Turns JSON-style text requests that a browser sends over TCP into a typed event, and sends the
 * handler's answer back on the same socket. ServerStart creates the listener and hooks
 * ReceiveEvent. ReceiveEvent passes each complete message through MessageAnalysis and writes the
 * result back with the static send helper. MessageAnalysis decodes the text into a Hashtable,
 * copies the common fields plus the fields for the request's "id" into BrowserEventArgs, raises
 * BrowserEvent, and encodes the returned BrowserResponce as reply text. BrowserEvent must be
 * subscribed before traffic arrives, or every reply is an empty string. Dispose and ServerStop
 * close the listener and drop it.
 */
using System;

namespace AppCommLib
{
    /// <summary>
    /// Carries one decoded browser request to the BrowserEvent handler. Fields the request kind
    /// does not use are set to empty strings. FunctionID, IPAddress, SessionID and ApplicationType
    /// are copied straight from the message, so they are null when the key is absent.
    /// </summary>
    public class BrowserEventArgs : EventArgs
    {
        public String IPAddress;
        public String SessionID;
        public String ApplicationType;
        public String FunctionID;
        public String UserId;
        public String Password;
        public String OptionParameter;
        public String DirId;
        public String ScreenType;
        public String FileId; 
    }

    public class BrowserResponce
    {
        public string Status ;
        public string FileType ;
        public string DirIds;
        public string DirNames;

        /// <summary>
        /// Builds the map that Encode turns into reply text, under the keys "status", "type",
        /// "dirIds" and "dirNames". Encode drops null entries, so a handler can leave any of these
        /// fields unset and that key will not appear in the reply.
        /// </summary>
        public System.Collections.Hashtable getHashtable()
        {
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add("status",Status);
            hash.Add("type", FileType);
            hash.Add("dirIds", DirIds);
            hash.Add("dirNames", DirNames);

            return hash;
        }
    }

    public class BrowserCommunication : IDisposable
    {
        #region ブラウザに対するレスポンス種類

        /// <summary>
        /// Values expected in the "app" field; MessageAnalysis copies "app" into ApplicationType as
        /// it is, without checking it against these.
        /// </summary>
        public const string APP_TYPE_AUTH = "auth";
        public const string APP_TYPE_PULL = "pull";
        public const string APP_TYPE_SCAN = "scan";

        /// <summary>
        /// Request "id" values that MessageAnalysis recognises. Any other id, including a missing
        /// one, matches no branch and produces an empty reply.
        /// </summary>
        public const string ID_TYPE_AUTHB = "authb";
        public const string ID_TYPE_AUTHO = "autho";
        public const string ID_TYPE_TREE = "tree";
        public const string ID_TYPE_APPEND = "append";
        public const string ID_TYPE_SCREEN = "screen";
        public const string ID_TYPE_JOB = "job";
        public const string ID_TYPE_CONFIRM = "confirm";
        #endregion
        #region 変数

        /// <summary>
        /// Read and written only through errorNo; no method in this class assigns it, so it stays 0
        /// unless a caller sets it.
        /// </summary>
        int m_errorNo = 0;

        #endregion

        #region 構造体

        #endregion

        #region デリゲート

        /// <summary>
        /// The handler returns the reply object, and MessageAnalysis calls getHashtable on it
        /// directly, so a handler must return a non-null BrowserResponce.
        /// </summary>
        public delegate BrowserResponce BrowserEventHandler(object sender, BrowserEventArgs e);
        public event BrowserEventHandler BrowserEvent;

        #endregion

        #region プロパティ

        public int errorNo { get { return m_errorNo; } set { m_errorNo = value; } }

        #endregion

        #region 内部変数

        private TcpIpServer m_Server = null;
        #endregion

        #region メソッド


        public void Dispose()
        {
            ServerStop();
        }

        //サーバー起動
        public bool ServerStart(int port)
        {
            // Constructing TcpIpServer already binds, listens and starts accepting, so the handler
            // is attached after accepting has begun. Success is judged from errorException, which
            // is set only when setup throws a SocketException.
            m_Server = new TcpIpServer(port);
            m_Server.ReceiveEvent += this.ReceiveEvent;
            return m_Server.errorException == null;
        }
        //サーバー停止
        public void ServerStop()
        {
            // The null check makes repeated calls harmless, such as Dispose running after an
            // explicit ServerStop.
            if (m_Server != null)
            {
                m_Server.finalize();
                m_Server.Dispose();
                m_Server = null;
            }
        }

        /// <summary>
        /// Uses the static TcpIpServer.Send, which encodes the text as UTF-8 and sends nothing when
        /// the socket no longer reports itself connected.
        /// </summary>
        private void ServerSend(System.Net.Sockets.Socket client, String mes)
        {
            AppCommLib.TcpIpServer.Send(client, mes);
        }


        ///////////////////////////////////////////////////////////////////////////////////
        //MessageAnalysis()
        //概要　ブラウザからの受信データを解析し、レスポンスを作成
        //        T1Xサーバー、ブラウザ間は、Json形式のデータにて通信
        //引数　receiveDataStr   受信データ
        //戻り値　レスポンス文字列
        ///////////////////////////////////////////////////////////////////////////////////
        public string MessageAnalysis(string receiveDataStr)
        {
            //Jsonからstringへ変換
            String resStr = "";
            System.Collections.Hashtable receiveData = new System.Collections.Hashtable();
            // Decord flattens the message into string keys and values with quotes and outside
            // whitespace removed. For example, {"id":"tree","dirId":"7"} gives id → tree and dirId
            // → 7.
            receiveData = AppCommLib.TinyJSONEncoderDecorder.Decord(receiveDataStr);

            //送られてきたデータの種類を抽出
            String id = (string)receiveData["id"];

            // With no subscriber nothing is decoded into arguments, and the reply stays "".
            if (BrowserEvent != null)
            {
                //ブラウザからのデータを取得
                BrowserEventArgs browserEventArgs = new BrowserEventArgs();

                // These common fields are filled for every request kind; the handler tells the
                // kinds apart by FunctionID.
                browserEventArgs.FunctionID = id;
                browserEventArgs.IPAddress = (String)receiveData["ip"];
                browserEventArgs.SessionID = (String)receiveData["sessionID"];
                browserEventArgs.ApplicationType = (String)receiveData["app"];

                //受け取ったデータの種類により処理を変更する
                if (ID_TYPE_AUTHB.Equals(id))
                {
                    // authb is the only request that carries credentials; every other
                    // request-specific field is blanked.
                    browserEventArgs.UserId = (String)receiveData["userId"];
                    browserEventArgs.Password = (String)receiveData["password"];
                    browserEventArgs.OptionParameter = "";
                    browserEventArgs.DirId = "";
                    browserEventArgs.ScreenType = "";
                    browserEventArgs.FileId = "";

                    // Encode writes the non-null reply fields as "key": "value" pairs in Hashtable
                    // order, so the field order in the reply text is not fixed.
                    resStr = TinyJSONEncoderDecorder.Encode(BrowserEvent(this, browserEventArgs).getHashtable());
                }
                else if (ID_TYPE_AUTHO.Equals(id))//ユーザー権限検索要求
                {
                    browserEventArgs.UserId = "";
                    browserEventArgs.Password = "";
                    // autho passes the "option" value to the handler unchanged.
                    browserEventArgs.OptionParameter = (String)receiveData["option"];
                    browserEventArgs.DirId = "";
                    browserEventArgs.ScreenType = "";
                    browserEventArgs.FileId = "";

                    resStr = TinyJSONEncoderDecorder.Encode(BrowserEvent(this, browserEventArgs).getHashtable());
                }
                else if (ID_TYPE_TREE.Equals(id))//ディレクトリ展開要求
                {
                    browserEventArgs.UserId = "";
                    browserEventArgs.Password = "";
                    browserEventArgs.OptionParameter = "";
                    browserEventArgs.DirId = (String)receiveData["dirId"];
                    browserEventArgs.ScreenType = "";
                    browserEventArgs.FileId = "";

                    resStr = TinyJSONEncoderDecorder.Encode(BrowserEvent(this, browserEventArgs).getHashtable());
                }
                else if (ID_TYPE_APPEND.Equals(id))//ディレクトリ再作成
                {
                    // append carries no request-specific data; only the common fields reach the
                    // handler.
                    browserEventArgs.UserId = "";
                    browserEventArgs.Password = "";
                    browserEventArgs.OptionParameter = "";
                    browserEventArgs.DirId = "";
                    browserEventArgs.ScreenType = "";
                    browserEventArgs.FileId = "";

                    resStr = TinyJSONEncoderDecorder.Encode(BrowserEvent(this, browserEventArgs).getHashtable());
                }
                else if (ID_TYPE_SCREEN.Equals(id))//画面切替要求
                {
                    browserEventArgs.UserId = "";
                    browserEventArgs.Password = "";
                    browserEventArgs.OptionParameter = "";
                    browserEventArgs.DirId = "";
                    // ScreenType is read from the "type" key of the request.
                    browserEventArgs.ScreenType = (String)receiveData["type"];;
                    browserEventArgs.FileId = "";

                    resStr = TinyJSONEncoderDecorder.Encode(BrowserEvent(this, browserEventArgs).getHashtable());
                }
                else if (ID_TYPE_JOB.Equals(id))//ファイル読み込み要求
                {
                    browserEventArgs.UserId = "";
                    browserEventArgs.Password = "";
                    browserEventArgs.OptionParameter = "";
                    browserEventArgs.DirId = "";
                    browserEventArgs.ScreenType = "";
                    // job and confirm both read "fileId" into the same field; the handler
                    // distinguishes them only by FunctionID.
                    browserEventArgs.FileId = (String)receiveData["fileId"];

                    resStr = TinyJSONEncoderDecorder.Encode(BrowserEvent(this, browserEventArgs).getHashtable());
                }
                else if (ID_TYPE_CONFIRM.Equals(id))//状態検出要求
                {
                    browserEventArgs.UserId = "";
                    browserEventArgs.Password = "";
                    browserEventArgs.OptionParameter = "";
                    browserEventArgs.DirId = "";
                    browserEventArgs.ScreenType = "";
                    browserEventArgs.FileId = (String)receiveData["fileId"];

                    resStr = TinyJSONEncoderDecorder.Encode(BrowserEvent(this, browserEventArgs).getHashtable());
                }

            }
            // Returns "" when no handler is subscribed or the id matches none of the branches.
            return resStr;
        }

        ///////////////////////////////////////////////////////////////////////////////////
        //ReceiveEvent()
        //概要　ブラウザからの情報受信
        //        T1Xサーバー、ブラウザ間は、Json形式のデータにて通信
        //        データの受け取りはReceiveEventArgsにて実行
        //引数　sender   送信元情報
        //         e      受信情報        
        //戻り値　なし
        ///////////////////////////////////////////////////////////////////////////////////
        private void ReceiveEvent(object sender, ReceiveEventArgs e)
        {
            // The reply goes back on the socket that delivered the request. TcpIpServer issues no
            // further read on that connection after raising the event, so each connection carries
            // one request.
            ServerSend(e.client, MessageAnalysis(e.receiveData));
        }

        #endregion
    }
}
