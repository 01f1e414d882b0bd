/*
 * Static helpers for talking to a device's web service. They read appSettings, build the MFPCoreWS
 * URL for a device and a proxy with a filled-in security header, load the limits XML kept in the
 * application's data folder, and turn fixed XML text into credentials, ACL and limits objects
 * through the Torvalix parsers. ComputeLimit holds the allowance arithmetic that SetLimitByName
 * applies. GetMFPURL has a process-wide side effect when SSL is on, so any call to
 * GetConfiguredMfpCoreWs can change certificate handling for later requests.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Net;

namespace AbacusAuth
{
    public class Helper
    {
        public Helper()
        {
        }

        /// <summary>
        /// get wsdl build number
        /// </summary>
        /// <returns></returns>
        public static string GetWsdlBuildNumber()
        {
            // A missing key and an empty value both fall back to the fixed default below, so
            // callers never get null or an empty string.
            string buildNumber = ConfigurationSettings.AppSettings.Get("WsdlBuildNumber");
            if (buildNumber == null || buildNumber.Length == 0)
                buildNumber = "1.0.0.22";
            return buildNumber;
        }

        /// <summary>
        /// Get credentials for HP MFP
        /// </summary>
        /// <param name="deviceinfo_uuid"></param>
        /// <returns></returns>
        public static MFPWebService.CREDENTIALS_TYPE GetCredentialsForMfp(HttpApplicationState app, string deviceinfo_uuid)
        {
            MFPWebService.CREDENTIALS_TYPE Credentials = null;
            try
            {
                string strCredentials = "";

                // strCredentials starts empty, so this branch always runs. The built-in
                // CREDENTIALS_TYPE XML is what gets parsed: an account-id element and a metadata
                // element holding a password element, both in the
                // urn:schemas-sc-jp:mfp:torvalix-1-1 namespace.
                if (strCredentials == string.Empty)
                {
                    strCredentials = "<?xml version=\"1.0\"?>";
                    strCredentials += "<CREDENTIALS_TYPE xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">";
                    strCredentials += "<account-id xmlns=\"urn:schemas-sc-jp:mfp:torvalix-1-1\">ACCOUNT_ID_PLACEHOLDER</account-id>";
                    strCredentials += "<metadata xmlns=\"urn:schemas-sc-jp:mfp:torvalix-1-1\">";
                    strCredentials += "<password>PASSWORD_PLACEHOLDER</password>";
                    strCredentials += "</metadata>";
                    strCredentials += "</CREDENTIALS_TYPE>";
                }

                // A parse failure is rethrown by the catch below, so it reaches the caller as an
                // exception rather than as a null return.
                Credentials = TorvalixCredentials.credentialsFromString(strCredentials);
            }
            catch (Exception e)
            {
                throw e;
            }

            return Credentials;
        }

        public static MFPWebService.ACL_DOC_TYPE GetAclDocFormForMfp(HttpApplicationState app, string deviceinfo_uuid)
        {
            MFPWebService.ACL_DOC_TYPE Acl_Doc = null;
            try
            {
                string strAcl = "";

                // The result comes only from TorvalixAcl.aclFromString applied to an empty string,
                // and any exception it raises is passed on to the caller.
                Acl_Doc = TorvalixAcl.aclFromString(strAcl);
            }
            catch (Exception e)
            {
                throw e;
            }

            return Acl_Doc;
        }

        /// <summary>
        /// Returns the whole text of data\device_limits.xml beside the application. Every exception
        /// is swallowed, so a missing request context, a missing file or malformed XML all yield an
        /// empty string.
        /// </summary>
        public static string GetDefaultLimits()
        {
            string strLimits = string.Empty;

            try
            {
                string strCurrPath = HttpContext.Current.Request.PhysicalApplicationPath.ToString();

                // When PhysicalApplicationPath ends with a separator, as an application root does,
                // GetDirectoryName only drops that trailing separator instead of moving to the
                // parent. So C:\site\ becomes C:\site, and the next two lines give
                // C:\site\data\device_limits.xml.
                strCurrPath = System.IO.Path.GetDirectoryName(strCurrPath);
                strCurrPath = System.IO.Path.Combine(strCurrPath, "data");
                strCurrPath = System.IO.Path.Combine(strCurrPath, "device_limits.xml");

                // Passing the path through Uri.LocalPath hands Load a normalised local file path.
                Uri oUri = new Uri(strCurrPath);
                strCurrPath = oUri.LocalPath;

                System.Xml.XmlDocument oXMLDoc = new System.Xml.XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                oXMLDoc.XmlResolver = null;

                oXMLDoc.Load(strCurrPath);
                // The parsed document is re-serialised, so text is returned only when the file is
                // well-formed XML.
                strLimits = oXMLDoc.InnerXml;
            }
            catch (Exception)
            {

            }

            return strLimits;
        }
        /// <summary>
        /// Get limits for HP MFP (specify some functions limit)
        /// </summary>
        /// <param name="deviceinfo_uuid"></param>
        /// <returns></returns>
        public static MFPWebService.LIMITS_TYPE[] GetLimitsFormForMfp(HttpApplicationState app, string deviceinfo_uuid)
        {
            MFPWebService.LIMITS_TYPE[] Limits = null;
            try
            {
                string strLimits = "";
                // strLimits starts empty, so the limits always come from the data file. If that
                // file could not be read, GetDefaultLimits has already turned the failure into an
                // empty string, which is handed to limitsFromString unchanged.
                if (strLimits == string.Empty)
                {
                    strLimits = GetDefaultLimits();
                }
                Limits = TorvalixLimits.limitsFromString(strLimits);
            }
            catch (Exception e)
            {
                throw e;
            }

            return Limits;
        }

        /// <summary>
        /// Get MFP Service webservice URL
        /// </summary>
        /// <param name="sIP"></param>
        /// <returns></returns>
        public static string GetMFPURL(string sIP)
        {
            // The port of the devices' web services when they don't answer on the scheme's own.
            string strPort = System.Configuration.ConfigurationSettings.AppSettings.Get("MfpWebServicesPort");
            if (!String.IsNullOrEmpty(strPort))
                sIP += ":" + strPort;
             string strDevice = "http://"+sIP+"/MfpWebServices/MFPCoreWS.asmx";
            // UseSSL matches "true" in any letter case; any other value, or none, keeps the http
            // URL built above.
            if (String.Compare(System.Configuration.ConfigurationSettings.AppSettings.Get("UseSSL"), "true", true) == 0)
            {
                 strDevice = "https://" + sIP + "/MfpWebServices/MFPCoreWS.asmx";
                 // ServicePointManager.CertificatePolicy is process-wide, so from here on every
                 // HTTPS request in the application goes through TORVALIXScanOverrideSSLPolicy,
                 // not just calls to this device.
                 System.Net.ServicePointManager.CertificatePolicy = new TORVALIXScanOverrideSSLPolicy();
            }
            return strDevice;
        }

        /// <summary>
        /// Get configured MFPCoreWS for specified MFP
        /// </summary>
        /// <param name="mfpIP"></param>
        /// <param name="credentials"></param>
        /// <returns></returns>
        public static MFPWebService.MFPCoreWS GetConfiguredMfpCoreWs(string mfpIP, MFPWebService.CREDENTIALS_TYPE credentials)
        {
            string strDevice = GetMFPURL(mfpIP);

            MFPWebService.MFPCoreWS ws = new MFPWebService.MFPCoreWS();

            ws.Url = strDevice;
            // The SOAP security header has to exist before its Credentials and licensekey members
            // can be set below.
            ws.Security = new MFPWebService.SECURITY_SOAPHEADER_TYPE();
            ws.Security.Credentials = new MFPWebService.CREDENTIALS_TYPE();
            ws.Security.Credentials = credentials;

            // set the license key

            WelvaVex.TORVALIXDirectLicensedClass digumsLicense = new WelvaVex.TORVALIXDirectLicensedClass();
            // A new licensing object is created on each call and its key copied into the header,
            // so each proxy carries the key that was current when it was built.
            ws.Security.licensekey = digumsLicense.GetLicenseKey().LicenseKey;

            return ws;
        }

        /// <summary>
        /// get this webservice URL
        /// </summary>
        /// <returns></returns>
        public static string GetThisWebServiceUrl()
        {
            string strRet = "";
            string strPathInfo = "";
            string strUri = "";
            int iPathlen = 0;

            strPathInfo = HttpContext.Current.Request.PathInfo;
            strUri = HttpContext.Current.Request.Url.AbsoluteUri;
            iPathlen = strUri.Length - strPathInfo.Length;

            strRet = strUri.Substring(0, iPathlen); ;

            return strRet;
        }

        /// <summary>
        /// get URL for page (should put "aspx" file to root)
        /// </summary>
        /// <param name="strPageName"></param>
        /// <returns></returns>
        public static string GetUrlForPage(string strPageName)
        {
            string strRet = "http://";
            strRet += System.Net.Dns.GetHostByName(System.Net.Dns.GetHostName()).AddressList.GetValue(0).ToString();
            strRet += "/AbacusAuth/";
            strRet += strPageName;
            return strRet;
        }

        /// <summary>
        /// Set limit by name
        /// </summary>
        /// <param name="strLimitName"></param>
        /// <param name="plt"></param>
        /// <param name="lCount"></param>
        /// <param name="lLimit"></param>
        /// <returns></returns>
        private static long SetLimitByName(string strLimitName, ref MFPWebService.PROPERTY_LIMIT_TYPE plt, long lCount, long lLimit)
        {
            StringConverter sc = new StringConverter();
            // -1 is returned when no entry in plt.limit has a sysname equal to strLimitName.
            // Otherwise the first match is updated and the loop stops.
            long lRet = -1;
            // do lookup
            for (int i = 0; i < plt.limit.Length; i++)
            {
                if (strLimitName == plt.limit[i].sysname)
                {
                    // set the limit
                    plt.limit[i].Value = sc.ConvertToString(Helper.ComputeLimit(lCount, lLimit));
                    // With lCount 30 and lLimit 100, the entry's Value becomes "70" and 70 is
                    // returned. With lCount 120, the entry gets "0".
                    lRet = Helper.ComputeLimit(lCount, lLimit);
                    break;
                }
            }

            return lRet;
        }

        public static MFPWebService.ACL_DOC_TYPE GetAclForMfpAcct(HttpApplicationState app, MFPWebService.DEVICE_INFO_TYPE deviceinfo, uint uintAccountNb)
        {
            // Both overloads build the ACL from the same empty string, so a device object and a
            // uuid yield the same result for any account number.
            string strAcl = "";

            return TorvalixAcl.aclFromString(strAcl);
        }

        public static MFPWebService.ACL_DOC_TYPE GetAclForMfpAcct(HttpApplicationState app, string uuid, uint uintAccountNb)
        {
            string strAcl ="";
            return TorvalixAcl.aclFromString(strAcl);
        }

        /// <summary>
        /// Check feature
        /// </summary>
        /// <param name="lBalance"></param>
        /// <param name="lLimit"></param>
        /// <returns></returns>
        public static bool FeatureCheck(long lBalance, long lLimit)
        {
            // The comparison is strict: a balance equal to the limit, such as 100 and 100, returns
            // false, so reaching the limit already counts as out of allowance.
            if (lBalance < lLimit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void AddContentTypeHeaderForTorvalixMFP(HttpResponse response, HttpRequest request)
        {
        }

        /// <summary>
        /// Compute Limit
        /// </summary>
        /// <param name="lBalance"></param>
        /// <param name="lMax"></param>
        /// <returns></returns>
        private static long ComputeLimit(long lBalance, long lMax)
        {
            long lRet = 0;
            // The remaining allowance is clamped at zero. Balance 120 with max 100 gives 0 and
            // balance 30 gives 70; equal values reach the subtraction and also give 0.
            if (lBalance > lMax)
            {
                lRet = 0;
            }
            else
            {
                lRet = lMax - lBalance;
            }

            return lRet;
        }
    }
}
