/*
 * Drives the site's Konica installer handler end to end. It registers the MFP as a device row,
 * posts install requests for three apps, and checks the installed-apps listing and the status the
 * MFP reports. It then removes the apps and checks both again. Every call goes through Konica,
 * which parses the handler's XML reply.
 */
using System;
using System.Xml;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The AbacusAuth site's Konica installer (AJAXHandler.aspx?tp=konica, KonicaHelper) against an MFP of
    /// the DRADEVIO MFP stand-in process that scripts/start-abacusauth starts.
    /// </summary>
    public partial class AbacusAuthSiteTests
    {
        /// <summary>
        /// Posts the form body to the handler and returns the reply's root element, whose status
        /// and error attributes carry the outcome. A reply that is not well-formed XML makes
        /// LoadXml throw and fails the test.
        /// </summary>
        XmlElement Konica(string body)
        {
            var reply = new XmlDocument();
            reply.LoadXml(site.Post("AJAXHandler.aspx?tp=konica", body));
            return reply.DocumentElement;
        }

        [Fact]
        public void KonicaInstallerInstallsListsAndUninstallsThePullPrintCopyTrackingAndLogApps()
        {
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress) values (@p0, @p1, 0, 2, @p1, @p2)",
                Guid.NewGuid(), Unique("SN"), site.Mfp);
            // The same device parameters go with every call, so install, listing and removal all
            // address the one MFP and port 50003 that the status check below expects.
            string device = "&pip=" + site.Mfp + "&password=secret&svrport=50003";
            foreach (string app in new[] { "pr", "cpt", "log" })
            {
                XmlElement installed = Konica("app=" + app + device);
                Assert.True(installed.GetAttribute("status") == "Success", app + ": " + installed.GetAttribute("error"));
            }
            // The listing of installed apps comes back in the error attribute, one numbered line
            // per app.
            Assert.Equal("1. Abacus (v2.0) -  Authentication\r\n13. Abacus Print Retrieval (v2.0) -  PullPrint\r\n14. AbacusLogger (v3.5) -  JobManagement\r\n",
                Konica("app=getapps" + device).GetAttribute("error"));
            string status = DradevioMfpStandIn.Status(site.Mfp);
            Assert.Contains("\nrelay authentication on ", status);
            Assert.Contains("\n    DetailSetting.PullPrint.OpenAPIProtocolSetting.PrimarySetting.PortNo = 50003\n", status);

            foreach (string app in new[] { "removepr", "removecpt", "removelog" })
                Assert.Equal("Success", Konica("app=" + app + device).GetAttribute("status"));
            Assert.Equal("No Apps found", Konica("app=getapps" + device).GetAttribute("error"));
            Assert.Contains("\nrelay authentication off ", DradevioMfpStandIn.Status(site.Mfp));
        }
    }
}
