// Stand-in for an Obrefen device's CUI registration web service (SOAP 1.1 at
// /webservices/office/cuiregistration/1/), the registry of the device's custom applications; no
// device exists here. It keeps the registrations in memory and answers GetInterfaceVersion,
// ListRegistrations, GetRegistration, PutRegistration, UpdateRegistration and DeleteRegistration. The writes
// (Put, Update, Delete) must carry a WS-Security UsernameToken of the device's admin account (a password digest,
// or the password as text); a read that carries one must have it right too. Each registration gets a checksum that
// Update and Delete must quote. Errors are SOAP faults whose detail names the device's exception
// (RegistrationExistsException, RegistrationNotFoundException, InvalidChecksumException, FailedAuthentication).
// A GET of the service's address lists the registrations (their fields). Part of the Obrefen device stand-in
// (stubs/XConfigUI), which shows each registration as an application of its Services pathway.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace CuiRegistration
{
    public class CuiRegistrationServer
    {
        public const string Namespace = "http://www.obrefen.com/webservices/office/cuiregistration/1";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string UtilityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        private readonly HttpListener listener = new HttpListener();
        private readonly string adminUser;
        private readonly string adminPassword;
        // name -> entry fields (the inner XML of <entry>); kept in registration order.
        private readonly List<KeyValuePair<string, string>> registrations = new List<KeyValuePair<string, string>>();

        public CuiRegistrationServer(int port, string adminUser, string adminPassword)
        {
            this.adminUser = adminUser;
            this.adminPassword = adminPassword;
            Url = "http://127.0.0.1:" + port + "/webservices/office/cuiregistration/1/";
            listener.Prefixes.Add(Url);
        }

        public string Url { get; private set; }

        /// <summary>Told the name and vendor of each registration put, and the name of each deleted.</summary>
        public event Action<string, string> Registered;
        public event Action<string> Removed;

        /// <summary>The names registered now, in registration order.</summary>
        public List<string> Names
        {
            get
            {
                lock (registrations)
                    return registrations.ConvertAll(r => r.Key);
            }
        }

        /// <summary>A field of a registration's entry (e.g. "Url"), or null.</summary>
        public string Field(string name, string field)
        {
            lock (registrations)
            {
                int i = Find(name);
                if (i < 0)
                    return null;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<entry xmlns=\"" + Namespace + "\">" + registrations[i].Value + "</entry>");
                XmlNode node = doc.DocumentElement.SelectSingleNode("*[local-name()='" + field + "']");
                return node == null ? null : node.InnerText;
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
                    Answer(context, 200, "application/xml", Listing());
                    continue;
                }
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    reply = Handle(request);
                }
                catch (DeviceFault fault)
                {
                    status = 500;
                    reply = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                        + SecurityElement(fault.Message) + "</faultstring><detail><c:" + fault.Name + " xmlns:c=\"" + Namespace + "\">"
                        + fault.Detail + "</c:" + fault.Name + "></detail></soap:Fault>";
                }
                catch (Exception e)
                {
                    status = 500;
                    reply = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement(e.Message) + "</faultstring></soap:Fault>";
                }
                Answer(context, status, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace
                    + "\"><soap:Body>" + reply + "</soap:Body></soap:Envelope>");
            }
        }

        public static void Answer(HttpListenerContext context, int status, string type, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private string Listing()
        {
            StringBuilder list = new StringBuilder("<Registrations xmlns=\"" + Namespace + "\">");
            lock (registrations)
                foreach (KeyValuePair<string, string> r in registrations)
                    list.Append("<Registration>" + r.Value + "</Registration>");
            return list.Append("</Registrations>").ToString();
        }

        private string Handle(XmlDocument request)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("wsse", SecurityNamespace);
            ns.AddNamespace("wsu", UtilityNamespace);
            XmlNode token = request.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security/wsse:UsernameToken", ns);
            XmlElement operation = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            if ((token != null || !operation.LocalName.StartsWith("Get") && operation.LocalName != "ListRegistrationsRequest")
                && !UsernameToken.Matches(token, adminUser, adminPassword))
                throw new DeviceFault("FailedAuthentication", "The security token could not be authenticated or authorized.", "");

            string name = Text(operation, "name");
            lock (registrations)
            {
                switch (operation.LocalName)
                {
                    case "GetInterfaceVersionRequest":
                        return Element("GetInterfaceVersionResponse", "<MajorVersion>1</MajorVersion><MinorVersion>0</MinorVersion><Revision>0</Revision>");

                    case "ListRegistrationsRequest":
                        StringBuilder list = new StringBuilder();
                        foreach (KeyValuePair<string, string> r in registrations)
                            list.Append("<Registration><name>" + SecurityElement(r.Key) + "</name><checksum>" + Checksum(r.Value) + "</checksum></Registration>");
                        return Element("ListRegistrationsResponse", list.ToString());

                    case "GetRegistrationRequest":
                        int found = Existing(name);
                        return Element("GetRegistrationResponse", "<entry>" + registrations[found].Value + "</entry><Checksum>" + Checksum(registrations[found].Value) + "</Checksum>");

                    case "PutRegistrationRequest":
                        string entry = Entry(operation);
                        name = Text((XmlElement)Child(operation, "entry"), "Name");
                        if (string.IsNullOrEmpty(name))
                            throw new DeviceFault("InvalidArgumentException", "The registration has no Name.", "");
                        if (Find(name) >= 0)
                            throw new DeviceFault("RegistrationExistsException", "Registration " + name + " exists.", "");
                        registrations.Add(new KeyValuePair<string, string>(name, entry));
                        if (Registered != null)
                            Registered(name, Text((XmlElement)Child(operation, "entry"), "VendorName"));
                        return Element("PutRegistrationResponse", "<Checksum>" + Checksum(entry) + "</Checksum>");

                    case "UpdateRegistrationRequest":
                        entry = Entry(operation);
                        name = Text((XmlElement)Child(operation, "entry"), "Name");
                        int updated = Checked(name, Text(operation, "checksum"));
                        registrations[updated] = new KeyValuePair<string, string>(name, entry);
                        return Element("UpdateRegistrationResponse", "<Checksum>" + Checksum(entry) + "</Checksum>");

                    case "DeleteRegistrationRequest":
                        registrations.RemoveAt(Checked(name, Text(operation, "checksum")));
                        if (Removed != null)
                            Removed(name);
                        return Element("DeleteRegistrationResponse", "");

                    default:
                        throw new DeviceFault("InvalidArgumentException", "Unknown operation " + operation.LocalName + ".", "");
                }
            }
        }

        private int Find(string name)
        {
            return registrations.FindIndex(r => r.Key == name);
        }

        private int Existing(string name)
        {
            int i = Find(name);
            if (i < 0)
                throw new DeviceFault("RegistrationNotFoundException", "Registration " + name + " not found.", "");
            return i;
        }

        private int Checked(string name, string checksum)
        {
            int i = Existing(name);
            int current = Checksum(registrations[i].Value);
            if (checksum != current.ToString())
                throw new DeviceFault("InvalidChecksumException", "Invalid checksum.", "<Checksum>" + current + "</Checksum>");
            return i;
        }

        /// <summary>The registration's checksum: FNV-1a of its entry fields, kept positive.</summary>
        private static int Checksum(string entry)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(entry))
                hash = (hash ^ b) * 16777619;
            return (int)(hash & 0x7fffffff);
        }

        private static XmlNode Child(XmlElement parent, string localName)
        {
            foreach (XmlNode child in parent.ChildNodes)
                if (child.LocalName == localName)
                    return child;
            return null;
        }

        private static string Text(XmlElement parent, string localName)
        {
            XmlNode child = parent == null ? null : Child(parent, localName);
            return child == null ? null : child.InnerText;
        }

        /// <summary>The entry's fields, re-written in the service namespace.</summary>
        private static string Entry(XmlElement operation)
        {
            XmlNode entry = Child(operation, "entry");
            if (entry == null)
                throw new DeviceFault("InvalidArgumentException", "The request has no entry.", "");
            StringBuilder fields = new StringBuilder();
            foreach (XmlNode field in entry.ChildNodes)
                if (field.NodeType == XmlNodeType.Element)
                    fields.Append("<" + field.LocalName + ">" + SecurityElement(field.InnerText) + "</" + field.LocalName + ">");
            return fields.ToString();
        }

        private static string Element(string name, string content)
        {
            return "<" + name + " xmlns=\"" + Namespace + "\">" + content + "</" + name + ">";
        }

        private static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private class DeviceFault : Exception
        {
            public DeviceFault(string name, string message, string detail)
                : base(message)
            {
                Name = name;
                Detail = detail;
            }

            public string Name { get; private set; }
            public string Detail { get; private set; }
        }
    }
}
