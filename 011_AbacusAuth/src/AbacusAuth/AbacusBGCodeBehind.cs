/*
 * Wraps two channels for configuring a device: a SOAP client for the device's CUI registration web
 * service, and static SNMP accessors for the ConvenienceAuth settings table. EIPRegistrationHelper
 * sets up its proxy once in the constructor, with the endpoint URL, a hashed username token sent
 * over transport, and no web proxy. Every registration call then goes through that one proxy. All
 * calls except GetInterfaceVersion pass SOAP faults through ParseSoapException, which turns them
 * into exceptions with readable messages. ConvAuthConfig sends every read and write to SNMPHelper,
 * keyed by the table name and a column name. setConvAuthEnabled first checks whether Enabled holds
 * text or an integer and then writes that form.
 */
using System;
using System.Web;
using System.Xml;
using System.Text;

using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;


using Abacus.Security.AbacusProxyServer;
using Mps.Client.Mfp.Obrefen.Deployment.CuiRegistrationServiceProxy;


using System.Collections.Generic;

using Abacus.DataAccess;



using Obrefen.SNMP;
using Lextm.SharpSnmpLib;



using System.Security.Principal;


namespace AbacusAuth
{
    internal class EIPRegistrationHelper
    {
        private const string Fmt_Url =
            "http{1}://{0}/webservices/office/cuiregistration/1/";

        /// <summary>
        /// Created once by the constructor and shared by Url and every request method.
        /// </summary>
        private CUIRegistrationService _proxy;

        /// <summary>
        /// Returns the absolute endpoint URI the proxy was built with, or an empty string when
        /// there is no proxy.
        /// </summary>
        internal string Url
        {
            get
            {
                if (_proxy != null)
                {
                    return _proxy.Destination.Address.Value.AbsoluteUri;
                }
                return "";
            }
        }

        /// <summary>
        /// All configuration happens here, before any call. deviceAddr and useSSL fix the endpoint.
        /// username and password become a UsernameToken whose password is sent hashed. The policy
        /// starts from an empty assertion array and then gets a single
        /// UsernameOverTransportAssertion, so that is the only assertion the proxy applies.
        /// </summary>
        internal EIPRegistrationHelper(string deviceAddr, string username, string password, bool useSSL)
        {
            _proxy = new CUIRegistrationService();
            _proxy.Destination =
                new Microsoft.Web.Services3.Addressing.EndpointReference(
                    new Uri(String.Format(Fmt_Url, deviceAddr, useSSL ? "s" : "")));

            // set security policy        
            Microsoft.Web.Services3.Security.Tokens.UsernameToken token =
                new Microsoft.Web.Services3.Security.Tokens.UsernameToken(username, password,
                Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendHashed);
            Microsoft.Web.Services3.Design.Policy p =
                new Microsoft.Web.Services3.Design.Policy(new Microsoft.Web.Services3.Design.PolicyAssertion[0]);
            p.Assertions.Add(new Microsoft.Web.Services3.Design.UsernameOverTransportAssertion());
            _proxy.SetPolicy(p);

            // set credentials
            _proxy.SetClientCredential<Microsoft.Web.Services3.Security.Tokens.UsernameToken>(token);


            // defeat automatic proxy detection
            System.Net.WebProxy wProxy = new System.Net.WebProxy();
            _proxy.Proxy = wProxy;
        }

        /// <summary>
        /// get device cui registration interface version
        /// </summary>
        internal InterfaceVersion GetInterfaceVersion()
        {
            GetInterfaceVersionRequest request = new GetInterfaceVersionRequest();
            // No catch here, so a fault from this call reaches the caller as the raw
            // SoapException, untranslated.
            return _proxy.GetInterfaceVersion(request);
        }

        /// <summary>
        /// list device registrations
        /// </summary>
        internal ListRegistrationsResponseElement[] ListRegistrations()
        {
            ListRegistrationsRequest request = new ListRegistrationsRequest();
            try
            {
                // A SoapException is rethrown as whatever ParseSoapException returns. regName is
                // null because no single entry is involved, so a name-bearing message would read
                // "Registration  exists.".
                return _proxy.ListRegistrations(request);
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                throw ParseSoapException(sEx, null);
            }
        }


        /// <summary>
        /// get a specific device registration
        /// </summary>
        internal GetRegistrationResponse GetRegistration(string regName)
        {
            GetRegistrationRequest request = new GetRegistrationRequest();
            request.name = regName;

            try
            {
                return _proxy.GetRegistration(request);
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                throw ParseSoapException(sEx, regName);
            }
        }


        /// <summary>
        /// Delete a specific device registration
        /// </summary>
        internal void DeleteRegistration(string regName, int checksum)
        {
            // The checksum is sent together with the name. If the device rejects it, the
            // InvalidChecksumException case in ParseSoapException reports it.
            DeleteRegistrationRequest request = new DeleteRegistrationRequest();
            request.checksum = checksum;
            request.name = regName;

            try
            {
                _proxy.DeleteRegistration(request);
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                throw ParseSoapException(sEx, regName);
            }
        }


        /// <summary>
        /// add a new registration
        /// </summary>
        internal int PutRegistration(Registration regEntry)
        {
            PutRegistrationRequest request = new PutRegistrationRequest();
            request.entry = regEntry;

            try
            {
                ChecksumResponse response = _proxy.PutRegistration(request);
                // Returns the int checksum from the device's response, not a value computed
                // locally.
                return response.Checksum;
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                // regEntry.Name is passed so that the "exists" and "not found" messages can name
                // the entry being stored.
                throw ParseSoapException(sEx, regEntry.Name);
            }
        }


        /// <summary>
        /// update a device registration
        /// </summary>
        internal int UpdateRegistration(Registration regEntry, int checksum)
        {
            UpdateRegistrationRequest request = new UpdateRegistrationRequest();
            request.entry = regEntry;
            request.checksum = checksum;

            try
            {
                ChecksumResponse response = _proxy.UpdateRegistration(request);
                // The result is the checksum in the device's response, not the checksum argument
                // sent in.
                return response.Checksum;
            }
            catch (System.Web.Services.Protocols.SoapException sEx)
            {
                throw ParseSoapException(sEx, regEntry.Name);
            }
        }

        #region error parsing

        /// <summary>
        /// parse device registration web service exceptions
        /// </summary>
        private static System.Exception ParseSoapException(System.Web.Services.Protocols.SoapException soapExc, string regName)
        {
            // Builds an exception for the caller to throw. With no Detail element, or no inner
            // XML, there is nothing to inspect, so the original SoapException is returned
            // unchanged.
            if (soapExc.Detail == null ||
                soapExc.Detail.InnerXml == null)
            {
                // can't parse, just return it
                return soapExc;
            }

            XmlDocument xmlDoc;
            try
            {
                xmlDoc = new XmlDocument();
                // LoadXml needs exactly one root element in the detail content. Bare text or
                // several sibling elements fail, and that yields the XmlException below, which
                // wraps the original fault.
                xmlDoc.LoadXml(soapExc.Detail.InnerXml);
            }
            catch (Exception)
            {
                return new System.Xml.XmlException("Unable to parse soap exception detail!", soapExc);
            }

            // Only the root element's local name picks the case; its namespace prefix is ignored.
            // For example, <ns:RegistryFullException> matches "RegistryFullException".
            string eName = xmlDoc.DocumentElement.LocalName;
            switch (eName)
            {
                case "RegistrationExistsException":
                    // The exists and not-found cases build their own text from regName. The
                    // remaining known cases copy soapExc.Message, so callers lose the
                    // SoapException type and its detail.
                    return new Exception(string.Format("Registration {0} exists.", regName));

                case "RegistryFullException":
                    return new Exception(soapExc.Message);

                case "RegistrationNotFoundException":
                    return new Exception(string.Format("Registration {0} not found.", regName));

                case "UnsupportedArgumentException":
                    // The message is this fixed prefix plus the inner text of each selected
                    // ApplicationType element, each followed by a space.
                    StringBuilder msg = new StringBuilder("Unsupported App Type(s): ");

                    foreach (System.Xml.XmlElement typeElem in xmlDoc.SelectNodes("ApplicationType"))
                    {
                        msg.Append(typeElem.InnerText + " ");
                    }

                    return new Exception(msg.ToString());

                case "InvalidArgumentException":
                    return new Exception(soapExc.Message);

                case "InvalidChecksumException":
                    try
                    {
                        // "//Checksum" searches the whole detail document for the first Checksum
                        // element. If none exists, the null reference lands in the catch.
                        // Non-integer text also lands there. Text "42" gives "Invalid checksum:
                        // 42".
                        string csText = xmlDoc.SelectSingleNode("//Checksum").InnerText;
                        int checksum = int.Parse(csText);
                        return new Exception("Invalid checksum: " + checksum);
                    }
                    catch (Exception)
                    {
                        return new Exception("Invalid checksum (unable to parse).");
                    }

                case "FailedAuthentication":
                    return new Exception(soapExc.Message);

                case "InvalidStateException":
                    return new Exception(soapExc.Message);

                default:
                    // can't parse, just return it
                    return soapExc;
            }
        }

        #endregion
    }
}



namespace Obrefen.SNMP
{
    /// <summary>
    /// Static accessors for one SNMP table. Each getter returns SNMPHelper's success flag and
    /// passes the column value back as text through res.
    /// </summary>
    public class ConvAuthConfig
    {
        /// <summary>
        /// Table name used in every SNMPHelper lookup; each column name below is resolved inside
        /// this table.
        /// </summary>
        private const string TAB = "ConvenienceAuth";
        
        public static bool getConvAuthEnabled(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "Enabled", out res);
        }

        /// <summary>
        /// Enabled can hold text or an integer. If the current value does not parse as an integer,
        /// the text "secure" (enable) or "none" (disable) is written. Otherwise Integer32 1
        /// (enable) or 2 (disable) is written. If that write fails, a last attempt writes the text
        /// "local". So a disable request can end with "local" stored and still return true, and
        /// false means even that attempt failed.
        /// </summary>
        public static bool setConvAuthEnabled(bool enabled)
        {
            bool success = false;
            Variable v;
            List<Variable> vars;
            if (enabled)
            {
                v = SNMPHelper.GetLocation(TAB, "Enabled");
                if (isEnabledString())
                {
                    vars = new List<Variable>();
                    vars.Add(new Variable(v.Id, new OctetString("secure")));
                    success = SNMPHelper.setOID(vars);

                }
                else
                {
                    vars = new List<Variable>();
                    vars.Add(new Variable(v.Id, new Integer32(1)));
                    success = SNMPHelper.setOID(vars);
                }
            }
            else
            {
                v = SNMPHelper.GetLocation(TAB, "Enabled");
                if (isEnabledString())
                {
                    vars = new List<Variable>();
                    vars.Add(new Variable(v.Id, new OctetString("none")));
                    success = SNMPHelper.setOID(vars);
                }
                else
                {
                    vars = new List<Variable>();
                    vars.Add(new Variable(v.Id, new Integer32(2)));
                    success = SNMPHelper.setOID(vars);
                }
            }
            // Fallback after a failed write from either branch above.
            if(!success)
            {
                v = SNMPHelper.GetLocation(TAB, "Enabled");
                vars = new List<Variable>();
                vars.Add(new Variable(v.Id, new OctetString("local")));
                success = SNMPHelper.setOID(vars);
            }
            return success;
        }

        public static bool getHostname(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "Hostname", out res);
        }

        /// <summary>
        /// Writes Hostname first, then sets IP to "0.0.0.0." plus the port. For example, port
        /// "8080" gives "0.0.0.0.8080", the same ip.port layout setIP uses. Because &amp;&amp;
        /// short-circuits, IP is written only if the Hostname write succeeded. If either column
        /// cannot be located, nothing is written and false is returned.
        /// </summary>
        public static bool setHostname(string host, string port)
        {
            Variable vHost = SNMPHelper.GetLocation(TAB, "Hostname");
            Variable vIP = SNMPHelper.GetLocation(TAB, "IP");
            bool success = false;
            if (vHost != null && vIP != null)
            {
                List<Variable> vars = new List<Variable>();
                vars.Add(new Variable(vHost.Id, new OctetString(host)));
                success = SNMPHelper.setOID(vars);
                // The same list is reused, so it is cleared to make the second set carry only the
                // IP variable.
                vars.Clear();
                vars.Add(new Variable(vIP.Id, new OctetString("0.0.0.0." + port)));
                success = success && SNMPHelper.setOID(vars);
            }
            return success;
        }
        

        public static bool getIPAddress(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "IP", out res);
        }

        public static bool setIP(string ip, string port)
        {
            // Address and port are stored as one dotted string, ip + "." + port, so the port
            // appears as one more dotted part after the address.
            return SNMPHelper.setConfigValueString(TAB, "IP", ip + "." + port);
        }

        public static bool getServerPath(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "ServerPath", out res);
        }

        public static bool setServerPath(string path)
        {
            return SNMPHelper.setConfigValueString(TAB, "ServerPath", path);
        }

        public static bool getTitle(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "Title", out res);
        }

        public static bool setTitle(string title)
        {
            return SNMPHelper.setConfigValueString(TAB, "Title", title);
        }

        public static bool getPrompt(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "Prompt", out res);
        }

        public static bool setPrompt(string prompt)
        {
            return SNMPHelper.setConfigValueString(TAB, "Prompt", prompt);
        }

        /// <summary>
        /// Returns false only when the Enabled variable exists and its text parses as an integer.
        /// For example, "secure" gives true, "1" gives false, and no variable gives true.
        /// setConvAuthEnabled uses this to choose between the text and Integer32 forms.
        /// </summary>
        private static bool isEnabledString()
        {
            int s;
            Variable v = SNMPHelper.getOID(TAB, "Enabled");
            return !(v!=null && int.TryParse(v.Data.ToString(), out s));
        }

        public static bool getLocalLogin(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "LocalLogin", out res);
        }

        /// <summary>
        /// From here to the end, the class has only getters, each reading one access-control
        /// column; none of these columns has a setter.
        /// </summary>
        public static bool getAllowAuthCodeSetting(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "AllowAuthCodeSetting", out res);
        }

        public static bool getFeatureAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "FeatureAccess", out res);
        }

        public static bool getJobStatusAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "JobStatusAccess", out res);
        }

        public static bool getMachineStatusAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "MachineStatusAccess", out res);
        }


        public static bool getCopyServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "CopyServiceAccess", out res);
        }

        public static bool getScanToFileServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "ScanToFileServiceAccess", out res);
        }

        public static bool getScanToEmailServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "ScanToEmailServiceAccess", out res);
        }

        public static bool getServerFaxServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "ServerFaxServiceAccess", out res);

        }

        public static bool getInternetFaxServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "InternetFaxServiceAccess", out res);

        }

        public static bool getEmbeddedFaxServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "EmbeddedFaxServiceAccess", out res);
        }

        public static bool getScanToHomeServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "ScanToHomeServiceAccess", out res);
        }

        public static bool getSaveJobReprintServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "SaveJobReprintServiceAccess", out res);
        }

        public static bool getReprintSavedJobServiceAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "ReprintSavedJobServiceAccess", out res);
        }

        public static bool getCustomServicesAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "CustomServicesAccess", out res);
        }

        public static bool getStoredProgrammingAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "StoredProgrammingAccess", out res);
        }

        public static bool getJobFlowSheetsAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "JobFlowSheetsAccess", out res);
        }

        public static bool getIDCardCopyAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "IDCardCopyAccess", out res);
        }

        public static bool getColorCopyAccess(out string res)
        {
            return SNMPHelper.getConfigValueString(TAB, "ColorCopyAccess", out res);
        }


    }
}
