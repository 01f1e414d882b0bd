using Abacus.Konica;
using AbacusMFPCommonLib;
using AbacusSharp.Utils;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Konica installers of the AbacusAuth site (KonicaHelper's tp=konica actions) against an
    /// in-memory MFP of the DRADEVIO SDK stand-in.
    /// </summary>
    public class KonicaTests
    {
        private static CMPFDeviceSettings Device(string ip)
        {
            CMPFDeviceSettings settings = new CMPFDeviceSettings();
            settings.IPAddress = ip;
            settings.NodeName = "MFP1";
            settings.ServerAddress = "127.0.0.1";
            settings.Port = 50003;
            return settings;
        }

        [Fact]
        public void CopyTrackingAppInstallsListsAndUninstalls()
        {
            MfpDevice mfp = MfpDevice.Add("127.0.0.21", "secret");
            KonicaSetup setup = new KonicaSetup(Device("127.0.0.21"), "secret", "2.0", false, false, false, string.Empty);

            Assert.True(setup.Install(), setup.ErrorMessage);
            Assert.True(mfp.RelayAuthentication);
            string apps;
            Assert.True(setup.GetAppList("127.0.0.21", out apps));
            Assert.Equal("1. Abacus (v2.0) -  Authentication\r\n", apps);
            Assert.True(setup.RebootMFP(), setup.ErrorMessage);
            Assert.Equal(1, mfp.RebootCount);

            Assert.True(setup.UnInstall(), setup.ErrorMessage);
            Assert.False(mfp.RelayAuthentication);
            Assert.Empty(mfp.Applications);
        }

        [Fact]
        public void WrongAdminPasswordInstallsNothing()
        {
            MfpDevice mfp = MfpDevice.Add("127.0.0.22", "secret");
            KonicaSetup setup = new KonicaSetup(Device("127.0.0.22"), "wrong", "2.0", false, false, false, string.Empty);

            Assert.False(setup.Install());
            Assert.Contains("administrator password", setup.ErrorMessage);
            Assert.Empty(mfp.Applications);
            Assert.False(mfp.RelayAuthentication);
        }

        [Fact]
        public void PullPrintAppInstallsUnderItsNumberAndUninstalls()
        {
            MfpDevice mfp = MfpDevice.Add("127.0.0.23", "secret");
            PullPrintAppSettings settings = new PullPrintAppSettings();
            settings.AdminPassword = "secret";
            settings.DeviceIP = "127.0.0.23";
            settings.DeviceOpenAPIPort = 50001;
            settings.OpenSKDVersion = "2.0";
            settings.ServerIP = "127.0.0.1";
            settings.ServerOpenAPIPort = 50003;

            Assert.True(new KonicaPullPrintSetup(settings).Install());
            MfpApplication app = Assert.Single(mfp.Applications);
            Assert.Equal(13, app.No);
            Assert.Equal("Abacus Print Retrieval", app.Name);
            Assert.False(new KonicaPullPrintBrowserSetup(settings).UnInstall(13));

            Assert.True(new KonicaPullPrintSetup(settings).UnInstall(13));
            Assert.Empty(mfp.Applications);
        }
    }
}
