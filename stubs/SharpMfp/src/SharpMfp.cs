// Stand-in for a Sharp MFP's core web service (SOAP 1.1 at http://127.0.0.1:<port>/MfpWebServices/MFPCoreWS.asmx),
// which the AbacusAuth site's MFPCoreWS client (054) calls; no device exists here. EnableDevice unlocks the panel
// with the ACL and limits it is sent (the logged-in user's rights), GetDeviceSettings answers the device's settings
// and its screens, ShowScreen shows a screen, Subscribe registers the site for an event. Every call is recorded as
// one line of the records file: the operation, then the call's XML. A GET of the address lists the records.
// Usage: SharpMfp.exe <port> <records file>
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace SharpMfp
{
    public static class SharpMfp
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Torvalix = "urn:schemas-sc-jp:mfp:torvalix-1-1";

        public static void Main(string[] args)
        {
            string records = args[1];
            File.AppendAllText(records, "");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/MfpWebServices/MFPCoreWS.asmx/");
            listener.Start();
            Console.WriteLine("Sharp MFP core web service at http://127.0.0.1:" + args[0] + "/MfpWebServices/MFPCoreWS.asmx");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                string body;
                try
                {
                    if (context.Request.HttpMethod == "GET")
                        body = File.ReadAllText(records);
                    else
                    {
                        XmlDocument request = new XmlDocument();
                        request.Load(context.Request.InputStream);
                        XmlElement call = (XmlElement)request.GetElementsByTagName("Body", SoapNamespace)[0].SelectSingleNode("*");
                        body = Envelope(Answer(call));
                        File.AppendAllText(records, call.LocalName + " " + call.OuterXml.Replace("\r", "").Replace("\n", "") + "\n");
                    }
                }
                catch (Exception ex)
                {
                    status = 500;
                    body = Envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>");
                }
                byte[] data = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        // The response of an operation; the generic attribute (the WSDL build number) goes back as it came.
        private static string Answer(XmlElement call)
        {
            string head = "<" + call.LocalName + "Response xmlns=\"" + Torvalix + "\" generic=\"" + SecurityElement.Escape(call.GetAttribute("generic")) + "\">";
            switch (call.LocalName)
            {
                case "EnableDevice":
                case "ShowScreen":
                case "Subscribe":
                    return head + "</" + call.LocalName + "Response>";
                case "GetDeviceSettings":
                    return head + "<device-setting><torvalix-info><property sys-name=\"serial-number\">SharpMfp</property></torvalix-info></device-setting>"
                        + "<configuration><hardware/><software/></configuration>"
                        + "<screens><screen-info><main-mode>COPY</main-mode><sub-mode>COPY</sub-mode></screen-info></screens></GetDeviceSettingsResponse>";
                default:
                    throw new InvalidDataException("unknown operation " + call.LocalName);
            }
        }

        private static string Envelope(string content)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + content + "</soap:Body></soap:Envelope>";
        }
    }
}
