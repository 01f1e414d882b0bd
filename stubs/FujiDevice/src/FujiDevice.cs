// Stand-in for a Fuji device's management web services (SOAP 1.1 at http://127.0.0.1:<port>/ssm/Management/),
// which the device-management SDK (stubs/DeviceStatusManager) calls for the site's Fuji installer; no device
// exists here. StatusConfig's SetAttribute stores the objects' attributes and answers what the device now
// holds, status needReboot when a value changed (success otherwise); ServiceState's OperateService records
// the operation (a restart clears needReboot). Each request must carry the device's administrator account as
// HTTP basic authentication, else 401. A GET of the address lists the device's objects and recorded operations.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace FujiDevice
{
    public class FujiDevice
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener listener = new HttpListener();
        private readonly string admin, password;
        private readonly SortedDictionary<string, SortedDictionary<string, string>> objects = new SortedDictionary<string, SortedDictionary<string, string>>();
        private readonly List<string> operations = new List<string>();
        private bool needReboot;

        public FujiDevice(int port, string admin, string password)
        {
            this.admin = admin;
            this.password = password;
            Url = "http://127.0.0.1:" + port + "/ssm/Management/";
            listener.Prefixes.Add(Url);
            listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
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
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerBasicIdentity identity = context.User == null ? null : context.User.Identity as HttpListenerBasicIdentity;
            int status = 200;
            string body;
            if (identity == null || identity.Name != admin || identity.Password != password)
            {
                status = 401;
                body = "";
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"device\"");
            }
            else if (context.Request.HttpMethod == "GET")
                lock (objects)
                    body = State();
            else
            {
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    body = Envelope(Operate((XmlElement)request.GetElementsByTagName("Body", SoapNamespace)[0].SelectSingleNode("*")));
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
            lock (objects)
            {
                switch (call == null ? null : call.LocalName)
                {
                    case "SetAttribute":
                        StringBuilder reply = new StringBuilder();
                        foreach (XmlElement o in call.SelectNodes("*[local-name()='Object']"))
                        {
                            SortedDictionary<string, string> stored;
                            if (!objects.TryGetValue(o.GetAttribute("name"), out stored))
                                objects[o.GetAttribute("name")] = stored = new SortedDictionary<string, string>();
                            foreach (XmlElement a in o.SelectNodes("*[local-name()='Attribute']"))
                            {
                                string old;
                                needReboot |= !stored.TryGetValue(a.GetAttribute("name"), out old) || old != a.InnerText;
                                stored[a.GetAttribute("name")] = a.InnerText;
                            }
                            reply.Append(Object(o.GetAttribute("name"), stored));
                        }
                        return "<SetAttributeResponse xmlns=\"" + call.NamespaceURI + "\" status=\"" + (needReboot ? "needReboot" : "success") + "\">" + reply + "</SetAttributeResponse>";
                    case "OperateService":
                        // A real device restarts the named target after the delay. Here the
                        // operation is only added to the list that a GET shows, and needReboot is
                        // cleared at once, whatever the delay.
                        operations.Add(call.GetAttribute("target") + " restart in " + call.GetAttribute("delay") + " s");
                        needReboot = false;
                        return "<OperateServiceResponse xmlns=\"" + call.NamespaceURI + "\"/>";
                    default:
                        throw new InvalidDataException("unknown operation " + (call == null ? "(none)" : call.LocalName));
                }
            }
        }

        private string State()
        {
            StringBuilder state = new StringBuilder("<device status=\"" + (needReboot ? "needReboot" : "success") + "\">");
            foreach (KeyValuePair<string, SortedDictionary<string, string>> o in objects)
                state.Append(Object(o.Key, o.Value));
            foreach (string operation in operations)
                state.Append("<Operation>" + SecurityElement.Escape(operation) + "</Operation>");
            return state.Append("</device>").ToString();
        }

        private static string Object(string name, SortedDictionary<string, string> attributes)
        {
            StringBuilder o = new StringBuilder("<Object name=\"" + SecurityElement.Escape(name) + "\">");
            foreach (KeyValuePair<string, string> a in attributes)
                o.Append("<Attribute name=\"" + SecurityElement.Escape(a.Key) + "\">" + SecurityElement.Escape(a.Value) + "</Attribute>");
            return o.Append("</Object>").ToString();
        }

        private static string Envelope(string content)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + content + "</soap:Body></soap:Envelope>";
        }
    }
}
