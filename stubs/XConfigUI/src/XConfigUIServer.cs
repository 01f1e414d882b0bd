// Stand-in for an Obrefen device's XConfig-UI web service (SOAP 1.1 at /XConfig-UI/), which sets what
// the device's panel opens: its pathways, each with the applications installed for it and a default
// one, the default pathway, and the DADH default application. No device exists here. It keeps that
// state in memory and answers GetInterfaceVersion, EnumeratePathwayList, EnumerateApplicationList,
// Get/SetDefaultPathway, Get/SetPathwayDefaultApplication and Get/SetDADHDefaultApplication. Each request but
// GetInterfaceVersion must carry a WS-Security UsernameToken of the device's admin account (CuiRegistration's
// UsernameToken). An application is named by its name and, when several have it, its vendor. Errors are SOAP
// faults. A GET of the service's address shows the pathways, their applications and defaults.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace XConfigUI
{
    public class XConfigUIServer
    {
        public const string Namespace = "http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string UtilityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        public class Application
        {
            public string Name;
            public string Vendor;
            public bool IsNative;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string adminUser;
        private readonly string adminPassword;
        private readonly object state = new object();
        // pathway -> its applications, in installation order.
        private readonly Dictionary<string, List<Application>> pathways = new Dictionary<string, List<Application>>();
        private readonly List<string> pathwayOrder = new List<string>();
        private readonly Dictionary<string, Application> pathwayDefaults = new Dictionary<string, Application>();

        /// <summary>
        /// Over https Mono's HttpListener takes the certificate of the port from
        /// ~/.config/.mono/httplistener/&lt;port&gt;.cer and .pvk.
        /// </summary>
        public XConfigUIServer(int port, string adminUser, string adminPassword, bool https = false)
        {
            this.adminUser = adminUser;
            this.adminPassword = adminPassword;
            Url = (https ? "https" : "http") + "://127.0.0.1:" + port + "/XConfig-UI/";
            listener.Prefixes.Add(Url);
            MajorVersion = 1;
            MinorVersion = 2;
        }

        public string Url { get; private set; }

        /// <summary>The interface version the device reports.</summary>
        public short MajorVersion { get; set; }
        public short MinorVersion { get; set; }

        public string DefaultPathway { get; private set; }

        public Application DADHDefault { get; private set; }

        /// <summary>The pathway's default application, or null.</summary>
        public Application PathwayDefault(string pathway)
        {
            lock (state)
            {
                Application app;
                return pathwayDefaults.TryGetValue(pathway, out app) ? app : null;
            }
        }

        /// <summary>
        /// Installs an application for a pathway. The first pathway becomes the default one, and a
        /// pathway's first application its default.
        /// </summary>
        public void AddApplication(string pathway, string name, string vendor, bool isNative)
        {
            lock (state)
            {
                if (!pathways.ContainsKey(pathway))
                {
                    pathways[pathway] = new List<Application>();
                    pathwayOrder.Add(pathway);
                    if (DefaultPathway == null)
                        DefaultPathway = pathway;
                }
                Application app = new Application { Name = name, Vendor = vendor, IsNative = isNative };
                pathways[pathway].Add(app);
                if (!pathwayDefaults.ContainsKey(pathway))
                    pathwayDefaults[pathway] = app;
            }
        }

        /// <summary>Uninstalls the application of the pathway, and with it the defaults it was.</summary>
        public void RemoveApplication(string pathway, string name)
        {
            lock (state)
            {
                List<Application> apps;
                if (!pathways.TryGetValue(pathway, out apps))
                    return;
                apps.RemoveAll(a => a.Name == name);
                if (pathwayDefaults.ContainsKey(pathway) && pathwayDefaults[pathway].Name == name)
                    pathwayDefaults.Remove(pathway);
                if (DADHDefault != null && DADHDefault.Name == name)
                    DADHDefault = null;
            }
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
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
                string reply;
                int status = 200;
                if (context.Request.HttpMethod == "GET")
                {
                    CuiRegistration.CuiRegistrationServer.Answer(context, 200, "application/xml", Listing());
                    continue;
                }
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    reply = Handle(request);
                }
                catch (Exception e)
                {
                    status = 500;
                    reply = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
                }
                byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace
                    + "\"><soap:Body>" + reply + "</soap:Body></soap:Envelope>");
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string Handle(XmlDocument request)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("wsse", SecurityNamespace);
            ns.AddNamespace("wsu", UtilityNamespace);
            ns.AddNamespace("x", Namespace);
            XmlElement operation = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            if (operation.LocalName != "GetInterfaceVersionRequest"
                && !CuiRegistration.UsernameToken.Matches(request.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security/wsse:UsernameToken", ns), adminUser, adminPassword))
                throw new UnauthorizedAccessException("The security token could not be authenticated or authorized.");

            XmlNode pathwayName = operation.SelectSingleNode("x:Pathway/x:Name", ns);
            XmlElement application = (XmlElement)operation.SelectSingleNode("x:Application", ns);
            lock (state)
            {
                switch (operation.LocalName)
                {
                    case "GetInterfaceVersionRequest":
                        return Element("GetInterfaceVersionResponse", "<Version><MajorVersion>" + MajorVersion + "</MajorVersion><MinorVersion>"
                            + MinorVersion + "</MinorVersion><Revision>0</Revision></Version>");

                    case "EnumeratePathwayListRequest":
                        StringBuilder list = new StringBuilder();
                        foreach (string pathway in pathwayOrder)
                            list.Append("<Pathway><Name>" + SecurityElement.Escape(pathway) + "</Name></Pathway>");
                        return Element("EnumeratePathwayListResponse", list.ToString());

                    case "GetDefaultPathwayRequest":
                        return Element("GetDefaultPathwayResponse", DefaultPathway == null ? "" : "<Pathway><Name>" + SecurityElement.Escape(DefaultPathway) + "</Name></Pathway>");

                    case "SetDefaultPathwayRequest":
                        DefaultPathway = Existing(pathwayName);
                        return Element("SetDefaultPathwayResponse", "");

                    case "EnumerateApplicationListRequest":
                        list = new StringBuilder();
                        foreach (Application app in pathways[Existing(pathwayName)])
                            list.Append(Xml(app));
                        return Element("EnumerateApplicationListResponse", list.ToString());

                    case "GetPathwayDefaultApplicationRequest":
                        Application current = PathwayDefault(Existing(pathwayName));
                        return Element("GetPathwayDefaultApplicationResponse", current == null ? "" : Xml(current));

                    case "SetPathwayDefaultApplicationRequest":
                        string name = Existing(pathwayName);
                        pathwayDefaults[name] = Installed(pathways[name], application, ns);
                        return Element("SetPathwayDefaultApplicationResponse", "");

                    case "GetDADHDefaultApplicationRequest":
                        return Element("GetDADHDefaultApplicationResponse", DADHDefault == null ? "" : Xml(DADHDefault));

                    case "SetDADHDefaultApplicationRequest":
                        if (application == null)
                        {
                            DADHDefault = null;
                        }
                        else
                        {
                            List<Application> all = new List<Application>();
                            foreach (List<Application> apps in pathways.Values)
                                all.AddRange(apps);
                            DADHDefault = Installed(all, application, ns);
                        }
                        return Element("SetDADHDefaultApplicationResponse", "");

                    default:
                        throw new InvalidOperationException("Unknown operation " + operation.LocalName + ".");
                }
            }
        }

        private string Existing(XmlNode pathwayName)
        {
            if (pathwayName == null || !pathways.ContainsKey(pathwayName.InnerText))
                throw new ArgumentException("No such pathway: " + (pathwayName == null ? "" : pathwayName.InnerText) + ".");
            return pathwayName.InnerText;
        }

        private static Application Installed(List<Application> apps, XmlElement application, XmlNamespaceManager ns)
        {
            XmlNode name = application == null ? null : application.SelectSingleNode("x:Name", ns);
            XmlNode vendor = application == null ? null : application.SelectSingleNode("x:Vendor", ns);
            Application found = name == null ? null : apps.Find(a => a.Name == name.InnerText && (vendor == null || a.Vendor == vendor.InnerText))
                ?? apps.Find(a => a.Name == name.InnerText);
            if (found == null)
                throw new ArgumentException("No such application: " + (name == null ? "" : name.InnerText) + ".");
            return found;
        }

        private static string Xml(Application app)
        {
            return "<Application><Name>" + SecurityElement.Escape(app.Name) + "</Name><Vendor>" + SecurityElement.Escape(app.Vendor)
                + "</Vendor><IsNative>" + (app.IsNative ? "true" : "false") + "</IsNative></Application>";
        }

        private static string Element(string name, string content)
        {
            return "<" + name + " xmlns=\"" + Namespace + "\">" + content + "</" + name + ">";
        }

        private string Listing()
        {
            StringBuilder list = new StringBuilder("<XConfigUI xmlns=\"" + Namespace + "\"><DefaultPathway>" + SecurityElement.Escape(DefaultPathway ?? "") + "</DefaultPathway>");
            lock (state)
                foreach (string pathway in pathwayOrder)
                {
                    Application current = PathwayDefault(pathway);
                    list.Append("<Pathway><Name>" + SecurityElement.Escape(pathway) + "</Name><Default>" + (current == null ? "" : SecurityElement.Escape(current.Name)) + "</Default>");
                    foreach (Application app in pathways[pathway])
                        list.Append(Xml(app));
                    list.Append("</Pathway>");
                }
            return list.Append("</XConfigUI>").ToString();
        }
    }
}
