// Stand-in for an Obrefen device's smart authentication service (SOAP 1.1, namespace
// http://www.obrefen.com/webservices/office/smart_auth/1, at /webservices/office/smart_auth/1), which an
// authentication server calls back after a card swipe: InitiateLogin opens the device's login session
// that the server names, ForceLogout ends it, GetInterfaceVersion tells the interface version. No device
// exists here. The operation is the body's request element (the SOAPAction is not read). The device holds
// one session at a time: InitiateLogin while one is open gets a NotAllowedException fault naming it,
// ForceLogout of another session a NoSuchSessionException fault. Every call is recorded (operation and
// request element) and a GET of the service's address lists the recorded calls as <calls>. When it is given a
// JBA file, the device also serves its job based accounting log at /acct/ on the same port: get_acct answers the
// records of the file (text, one section per job), purge removes the records get_acct gave and answers "1" when
// the file holds records that were not read yet, else "0".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace ObrefenSmartAuthDevice
{
    public class SmartAuthDevice
    {
        public const string Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string recordsFile;
        private readonly List<string> calls = new List<string>();
        private readonly string jbaFile;
        private int jbaRead;
        private string session;

        /// <summary>
        /// Over https Mono's HttpListener takes the certificate of the port from
        /// ~/.config/.mono/httplistener/&lt;port&gt;.cer and .pvk.
        /// </summary>
        public SmartAuthDevice(int port, bool https, string recordsFile, string jbaFile = null)
        {
            this.recordsFile = recordsFile;
            this.jbaFile = jbaFile;
            Url = (https ? "https" : "http") + "://127.0.0.1:" + port + "/webservices/office/smart_auth/1/";
            listener.Prefixes.Add(Url);
            if (jbaFile != null)
                listener.Prefixes.Add((https ? "https" : "http") + "://127.0.0.1:" + port + "/acct/");
        }

        public string Url { get; private set; }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Answer(context)) { IsBackground = true }.Start();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            string body;
            if (context.Request.Url.AbsolutePath.StartsWith("/acct/"))
                body = Accounting(context.Request.Url.AbsolutePath.Substring(6));
            else if (context.Request.HttpMethod == "GET")
            {
                lock (calls)
                    body = "<calls>" + string.Concat(calls.ToArray()) + "</calls>";
            }
            else
            {
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlElement call = (XmlElement)request.GetElementsByTagName("Body", SoapNamespace)[0].SelectSingleNode("*");
                    body = Envelope(Operate(call));
                }
                catch (DeviceFault fault)
                {
                    status = 500;
                    body = Envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(fault.Message) +
                        "</faultstring><detail><" + fault.Name + " xmlns=\"" + Namespace + "\">" + fault.Detail + "</" + fault.Name + "></detail></soap:Fault>");
                }
                catch (Exception ex)
                {
                    status = 500;
                    body = Envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>");
                }
            }
            byte[] data = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        private string Operate(XmlElement call)
        {
            string operation = call == null || call.NamespaceURI != Namespace ? null : call.LocalName.Replace("Request", "");
            XmlNode id = call == null ? null : call.SelectSingleNode("*[local-name()='SessionID']");
            lock (calls)
            {
                if (operation == "InitiateLogin" || operation == "ForceLogout" || operation == "GetInterfaceVersion")
                {
                    string record = "<call operation=\"" + operation + "\">" + call.OuterXml + "</call>";
                    calls.Add(record);
                    if (recordsFile != null)
                        File.AppendAllText(recordsFile, record + Environment.NewLine);
                }
                switch (operation)
                {
                    case "InitiateLogin":
                        if (session != null)
                            throw new DeviceFault("NotAllowedException", "A login session is open",
                                "<CurrentSession>" + SecurityElement.Escape(session) + "</CurrentSession><Reason>SessionInProgress</Reason>");
                        session = id == null ? "" : id.InnerText;
                        return "<VoidResponse xmlns=\"" + Namespace + "\"/>";
                    case "ForceLogout":
                        if (session == null || id == null || id.InnerText != session)
                            throw new DeviceFault("NoSuchSessionException", "No such session", "");
                        session = null;
                        return "<VoidResponse xmlns=\"" + Namespace + "\"/>";
                    case "GetInterfaceVersion":
                        return "<InterfaceVersion xmlns=\"" + Namespace + "\"><MajorVersion>1</MajorVersion><MinorVersion>0</MinorVersion><Revision>0</Revision></InterfaceVersion>";
                    default:
                        throw new InvalidDataException("unknown operation " + (call == null ? "(none)" : "{" + call.NamespaceURI + "}" + call.LocalName));
                }
            }
        }

        /// <summary>The JBA log's get_acct and purge (any other name answers nothing).</summary>
        private string Accounting(string operation)
        {
            lock (calls)
            {
                string records = File.Exists(jbaFile) ? File.ReadAllText(jbaFile) : "";
                if (operation == "get_acct")
                {
                    jbaRead = records.Length;
                    return records;
                }
                if (operation != "purge")
                    return "";
                records = records.Substring(Math.Min(jbaRead, records.Length));
                File.WriteAllText(jbaFile, records);
                jbaRead = 0;
                return records.Trim().Length > 0 ? "1" : "0";
            }
        }

        private static string Envelope(string content)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + content + "</soap:Body></soap:Envelope>";
        }

        private class DeviceFault : Exception
        {
            public readonly string Name, Detail;
            public DeviceFault(string name, string message, string detail) : base(message) { Name = name; Detail = detail; }
        }
    }
}
