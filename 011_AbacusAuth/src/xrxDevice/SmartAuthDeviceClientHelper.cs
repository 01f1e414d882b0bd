/*
 * Wraps the SOAP proxy with a device-specific endpoint and turns device SOAP faults into simpler
 * exceptions. The constructor builds the URL from address, port and scheme. InitiateLogin and
 * ForceLogout pass each fault through ParseSoapException, which reads the fault detail XML and
 * picks an exception by the name of its root element. GetInterfaceVersion calls the proxy
 * directly.
 */
using System;
using System.Xml;
using System.Web.Services.Protocols;

namespace xrxDevice
{
    public class SmartAuthDeviceClientHelper
    {
        private SmartAuthDeviceService proxy;

        private string fmt_url = "http{0}://{1}{2}/webservices/office/smart_auth/1";

        public SmartAuthDeviceClientHelper(String deviceAddr, int port, bool useSSL)
        {
            proxy = new SmartAuthDeviceService();
            proxy.Url = String.Format(
                fmt_url,
                useSSL ? "s" : "",
                deviceAddr,
                port > 0 ? ":" + port : "");
        }

        public string Url
        {
            get
            {
                if (this.proxy != null)
                {
                    return this.proxy.Url;
                }
                else
                {
                    return "";
                }
            }
        }

        public VoidResponse InitiateLogin(InitiateLoginRequest InitiateLoginRequest)
        {
            try
            {
                return proxy.InitiateLogin(InitiateLoginRequest);
            }
            catch (SoapException soapExc)
            {
                // Recognized device faults are thrown from inside ParseSoapException itself; this
                // throw only fires for a missing or unparsable detail, which comes back as a
                // return value.
                throw ParseSoapException(soapExc);
            }
        }
        public VoidResponse ForceLogout(ForceLogoutRequest ForceLogoutRequest)
        {
            try
            {
                return proxy.ForceLogout(ForceLogoutRequest);
            }
            catch (SoapException soapExc)
            {
                throw ParseSoapException(soapExc);
            }
        }

        public InterfaceVersion GetInterfaceVersion(GetInterfaceVersionRequest GetInterfaceVersionRequest)
        {
            // No translation here, so a fault from this call reaches the caller as the raw
            // SoapException.
            return proxy.GetInterfaceVersion(GetInterfaceVersionRequest);
        }

        private Exception ParseSoapException(SoapException soapExc)
        {
            if (soapExc.Detail == null || soapExc.Detail.InnerXml == null)
            {
                return soapExc;
            }

            XmlDocument doc;
            try
            {
                doc = new XmlDocument();
                // An empty detail or one without a single root element makes LoadXml throw, which
                // becomes an XmlException wrapping the original fault.
                doc.LoadXml(soapExc.Detail.InnerXml);
            }
            catch (Exception)
            {
                return new XmlException("Unable to parse soap exception detail!", soapExc);
            }

            // Matches on the local name only, so a namespace prefix on the detail's root element
            // does not affect the choice.
            switch (doc.DocumentElement.LocalName)
            {
                case "NotAllowedException":
                    // parse into a bucket
                    {
                        string session = "";
                        string reason = "";

                        // Only direct children are scanned; a repeated element overwrites the
                        // earlier value and a missing one stays empty. For example, a detail with
                        // only Reason "busy" yields "NotAllowedException: reason=busy, session=".
                        XmlNode ele = doc.DocumentElement.FirstChild;
                        while (ele != null)
                        {
                            if (ele.LocalName.CompareTo("CurrentSession") == 0)
                            {
                                session = ele.InnerText;
                            }
                            else if (ele.LocalName.CompareTo("Reason") == 0)
                            {
                                reason = ele.InnerText;
                            }
                            ele = ele.NextSibling;
                        }

                        throw new Exception("NotAllowedException: reason=" + reason + ", session=" + session);
                    }
                case "UnauthorizedException":
                    throw new Exception("Unauthorized");
                case "NoSuchSessionException":
                    throw new Exception("NoSuchSessionException");
                case "CannotAbortStartedJobsException":
                    throw new Exception("CannotAbortStartedJobsException");
                default:
                    // throw the original all incompasing soap exception if we don't understand it
                    throw soapExc;
            }
        }
    }
}
