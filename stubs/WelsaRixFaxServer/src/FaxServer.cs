// Stand-in for the WelsaRix fax server and its companion OpenApi web service, which can't be had here. It answers
// on 127.0.0.1 the operations the WelsaRix OpenApi service calls: the fax API's GetUserDetails and SendMessage
// (SOAP), the dispatcher's XML message post, and the companion's StopAllService, IsServiceRunning and StartService
// for the three OpenAPI browser services, whose running state it keeps in memory. Every fax it accepts gets a
// message ID and is recorded, as received, in <records>/<message ID>.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WelsaRixFaxServer
{
    public class FaxServer : IDisposable
    {
        public static readonly string[] BrowserServices = { "Scan Browser Service", "Pull Print Browser Service", "Native Type-D Service" };

        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";

        readonly HttpListener listener = new HttpListener();
        readonly string recordDirectory;
        readonly List<string> users;
        readonly Dictionary<string, bool> running = BrowserServices.ToDictionary(s => s, s => false);
        long lastMessageId = 1000;

        /// <summary>A fax server on 127.0.0.1:port whose users are the given names (user IDs 1, 2, ... in order).</summary>
        public FaxServer(int port, string recordDirectory, params string[] users)
        {
            this.recordDirectory = recordDirectory;
            this.users = users.ToList();
            Directory.CreateDirectory(recordDirectory);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        public bool IsServiceRunning(string serviceName)
        {
            lock (running)
            {
                return running.TryGetValue(serviceName, out bool isRunning) && isRunning;
            }
        }

        /// <summary>A browser service stops on its own.</summary>
        public void StopService(string serviceName)
        {
            lock (running)
            {
                running[serviceName] = false;
            }
        }

        void Serve()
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
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                int status = 200;
                string answer;
                try
                {
                    XElement request = XElement.Parse(body);
                    answer = request.Name == Soap + "Envelope" ? Call(request.Element(Soap + "Body").Elements().First(), body) : Dispatch(request, body);
                }
                catch (Exception error)
                {
                    status = 500;
                    answer = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Soap + "Fault",
                        new XElement("faultcode", "soap:Server"), new XElement("faultstring", error.Message)))).ToString();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        string Call(XElement operation, string body)
        {
            string name = operation.Name.LocalName;
            object result;
            switch (name)
            {
                case "GetUserDetails":
                    int index = users.IndexOf(Parameter(operation, "userName"));
                    result = index < 0 ? "USER_NOT_FOUND" : new XElement("User", new XElement("UserID", index + 1), new XElement("UserName", users[index])).ToString();
                    break;
                case "SendMessage":
                    result = Record(Parameter(operation, "userID"), body) ?? throw new InvalidOperationException("USER_NOT_FOUND");
                    break;
                case "StopAllService":
                    result = BrowserServices.Select(s => SetRunning(s, false, " stopped")).ToArray();
                    break;
                case "IsServiceRunning":
                    result = IsServiceRunning(Parameter(operation, "serviceName"));
                    break;
                case "StartService":
                    result = SetRunning(Parameter(operation, "serviceName"), true, " started");
                    break;
                default:
                    throw new InvalidOperationException("Unknown operation " + name);
            }
            object value = result is string[] list ? list.Select(s => new XElement(Tempuri + "string", s)) : (object)(result is bool b ? (b ? "true" : "false") : result);
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName), new XElement(Soap + "Body",
                new XElement(Tempuri + (name + "Response"), new XElement(Tempuri + (name + "Result"), value)))).ToString();
        }

        string Dispatch(XElement message, string body)
        {
            return Record((string)message.Element("UserID"), body) ?? "USER_NOT_FOUND";
        }

        static string Parameter(XElement operation, string name)
        {
            return (string)operation.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }

        string SetRunning(string serviceName, bool isRunning, string done)
        {
            lock (running)
            {
                if (!running.ContainsKey(serviceName))
                {
                    throw new InvalidOperationException("No service " + serviceName);
                }
                running[serviceName] = isRunning;
            }
            return serviceName + done;
        }

        /// <summary>Accepts a fax from a known user: records it and returns its message ID; null for an unknown user.</summary>
        string Record(string userId, string body)
        {
            if (!int.TryParse(userId, out int id) || id < 1 || id > users.Count)
            {
                return null;
            }
            string messageId = Interlocked.Increment(ref lastMessageId).ToString();
            File.WriteAllText(Path.Combine(recordDirectory, messageId + ".xml"), body);
            return messageId;
        }
    }
}
