// Stand-in for two more web services of an Obrefen device (SOAP 1.1): its device configuration service
// (/webservices/office/device_configuration/1/: GetInterfaceVersion, GetDeviceInformation, the device's model and
// the interface versions of its XConfig-UI and access configuration services) and its access configuration
// service (/webservices/office/accessconfig/1/: GetInterfaceVersion, Get/SetAccountingMethodConfiguration,
// Get/SetAccessConfiguration). No device exists here. The accounting method and access configurations are XML
// documents in a string; the device keeps the last one it was given of each (it must be XML, else an InvalidXML
// fault) and tells it back, the accounting one with the device's own read-only part (JBA supports job limits).
// The sets must carry a WS-Security UsernameToken of the device's admin account (FailedAuthentication fault).
// A GET of either address shows both configurations.
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using CuiRegistration;

namespace XConfigUI
{
    public class DeviceServices
    {
        public const string DeviceConfigurationNamespace = "http://www.obrefen.com/webservices/office/device_configuration/1";
        public const string AccessConfigNamespace = "http://www.obrefen.com/webservices/office/accessconfig/1";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string adminUser;
        private readonly string adminPassword;
        private readonly string model;
        private readonly XConfigUIServer ui;
        private readonly object state = new object();

        public DeviceServices(int port, string adminUser, string adminPassword, string model, XConfigUIServer ui)
        {
            this.adminUser = adminUser;
            this.adminPassword = adminPassword;
            this.model = model;
            this.ui = ui;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/webservices/office/device_configuration/1/");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/webservices/office/accessconfig/1/");
            AccountingMethodConfiguration = "<AccountingMethodConfigurationPayload xmlns=\"" + AccessConfigNamespace
                + "\"><AccountingMethods><JBA><AccountingMethodEnabled>false</AccountingMethodEnabled></JBA></AccountingMethods></AccountingMethodConfigurationPayload>";
            AccessConfiguration = "<AccessConfigurationPayload xmlns=\"" + AccessConfigNamespace + "\"><Pathways><Pathway><PathwayName>Services</PathwayName>"
                + "<AccessType>Open</AccessType></Pathway></Pathways><Scanning><RemoteStartEnabled>false</RemoteStartEnabled></Scanning>"
                + "<Timers><JobHoldTimeout>30</JobHoldTimeout></Timers><Weblets><InstallAndUpdateAllowed>AllUsers</InstallAndUpdateAllowed></Weblets>"
                + "<RemoteUI><RemoteUIEnabled>AllUsers</RemoteUIEnabled></RemoteUI></AccessConfigurationPayload>";
        }

        public string AccountingMethodConfiguration { get; private set; }
        public string AccessConfiguration { get; private set; }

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
                if (context.Request.HttpMethod == "GET")
                {
                    lock (state)
                        CuiRegistrationServer.Answer(context, 200, "application/xml", "<Configuration>" + AccountingMethodConfiguration + AccessConfiguration + "</Configuration>");
                    continue;
                }
                string reply;
                int status = 200;
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    reply = Handle(request);
                }
                catch (Fault fault)
                {
                    status = 500;
                    reply = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(fault.Message)
                        + "</faultstring><detail><" + fault.Name + " xmlns=\"" + AccessConfigNamespace + "\"/></detail></soap:Fault>";
                }
                catch (Exception e)
                {
                    status = 500;
                    reply = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
                }
                CuiRegistrationServer.Answer(context, status, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\""
                    + SoapNamespace + "\"><soap:Body>" + reply + "</soap:Body></soap:Envelope>");
            }
        }

        private string Handle(XmlDocument request)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("wsse", UsernameToken.SecurityNamespace);
            XmlElement operation = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            bool device = operation.NamespaceURI == DeviceConfigurationNamespace;
            if (operation.LocalName.StartsWith("Set")
                && !UsernameToken.Matches(request.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security/wsse:UsernameToken", ns), adminUser, adminPassword))
                throw new Fault("FailedAuthentication", "The security token could not be authenticated or authorized.");
            lock (state)
            {
                switch (operation.LocalName)
                {
                    case "GetInterfaceVersionRequest":
                        return Element(device ? DeviceConfigurationNamespace : AccessConfigNamespace, "InterfaceVersionResponse",
                            "<MajorVersion>1</MajorVersion><MinorVersion>" + (device ? 0 : 1) + "</MinorVersion><Revision>0</Revision>");

                    case "GetDeviceInformationRequest":
                        string information = "<DeviceInformation xmlns=\"http://schemas.obrefen.com/office/cui/deviceinformation/1\"><device><model>"
                            + SecurityElement.Escape(model) + "</model></device><version>" + Version("accessConfigWS", 1, 1)
                            + Version("uiConfigWS", ui.MajorVersion, ui.MinorVersion) + "</version></DeviceInformation>";
                        return Element(DeviceConfigurationNamespace, "DeviceInformationResponse", "<Information>" + SecurityElement.Escape(information) + "</Information>");

                    case "GetAccountingMethodConfigurationRequest":
                        XmlDocument accounting = new XmlDocument();
                        accounting.LoadXml(AccountingMethodConfiguration);
                        XmlElement jba = (XmlElement)accounting.DocumentElement.SelectSingleNode("*[local-name()='AccountingMethods']/*[local-name()='JBA']");
                        if (jba != null)
                        {
                            XmlElement info = accounting.CreateElement("AccountingMethodInfoReadOnly", AccessConfigNamespace);
                            info.InnerXml = "<supportsJobLimits xmlns=\"" + AccessConfigNamespace + "\">true</supportsJobLimits>";
                            jba.InsertAfter(info, jba.FirstChild);
                        }
                        return Element(AccessConfigNamespace, "GetAccountingMethodConfigurationResponse",
                            "<AccessConfigSchema_AccountingMethodConfigurationPayload>" + SecurityElement.Escape(accounting.OuterXml) + "</AccessConfigSchema_AccountingMethodConfigurationPayload>");

                    case "SetAccountingMethodConfigurationRequest":
                        AccountingMethodConfiguration = Payload(operation);
                        return Element(AccessConfigNamespace, "SetAccountingMethodConfigurationResponse", "");

                    case "GetAccessConfigurationRequest":
                        return Element(AccessConfigNamespace, "GetAccessConfigurationResponse",
                            "<AccessConfigSchema_AccessConfigurationPayload>" + SecurityElement.Escape(AccessConfiguration) + "</AccessConfigSchema_AccessConfigurationPayload>");

                    case "SetAccessConfigurationRequest":
                        AccessConfiguration = Payload(operation);
                        return Element(AccessConfigNamespace, "SetAccessConfigurationResponse", "");

                    default:
                        throw new Fault("InvalidArgumentException", "Unknown operation " + operation.LocalName + ".");
                }
            }
        }

        /// <summary>The configuration document that the request's only field holds, without its XML declaration.</summary>
        private static string Payload(XmlElement operation)
        {
            XmlDocument payload = new XmlDocument();
            try
            {
                payload.LoadXml(operation.FirstChild.InnerText);
            }
            catch (Exception)
            {
                throw new Fault("InvalidXML", "The configuration is not XML.");
            }
            return payload.DocumentElement.OuterXml;
        }

        private static string Version(string service, int major, int minor)
        {
            return "<" + service + "><majorVersion>" + major + "</majorVersion><minorVersion>" + minor + "</minorVersion><revision>0</revision></" + service + ">";
        }

        private static string Element(string ns, string name, string content)
        {
            return "<" + name + " xmlns=\"" + ns + "\">" + content + "</" + name + ">";
        }

        private class Fault : Exception
        {
            public Fault(string name, string message)
                : base(message)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }
    }
}
