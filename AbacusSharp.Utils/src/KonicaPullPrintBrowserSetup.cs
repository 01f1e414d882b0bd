using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS;

namespace AbacusSharp.Utils
{
    /// <summary>
    /// Installs and removes the Abacus pull-print browser application on a Konica MFP: the MFP's
    /// browser opens the site's XPRLite.aspx page for the device's serial number.
    /// </summary>
    public class KonicaPullPrintBrowserSetup : KonicaAppSetup
    {
        private readonly PullPrintAppSettings m_Settings;

        public KonicaPullPrintBrowserSetup(PullPrintAppSettings settings)
            : base(settings.DeviceIP, settings.DeviceOpenAPIPort, settings.UseSSL, settings.OpenSKDVersion, settings.AdminPassword, ApplicationType.PullPrintBrowser)
        {
            m_Settings = settings;
        }

        protected override int ApplicationNo { get { return 13; } }

        protected override string ApplicationName { get { return "Abacus Print Retrieval Web"; } }

        /// <summary>The browser function's version for the SDK version: 2.0 gives 1.0, 2.1 gives 1.1, 3.5 gives 3.5.</summary>
        protected override string FunctionVersion
        {
            get
            {
                switch (SDKVersion)
                {
                    case "2.1": return "1.1";
                    case "3.5": return "3.5";
                    default: return "1.0";
                }
            }
        }

        protected override DetailSetting CreateDetailSetting()
        {
            string server = m_Settings.ServerOpenAPIPort > 0 ? m_Settings.ServerIP + ":" + m_Settings.ServerOpenAPIPort : m_Settings.ServerIP;
            DetailSetting detail = new DetailSetting();
            detail.PullPrintBrowser = new PullPrintBrowser();
            detail.PullPrintBrowser.Url = "http://" + server + "/AbacusAuth/XPRLite.aspx?Serial=" + m_Settings.DeviceSerial
                + "&options=" + (m_Settings.EnablePrintOptions ? "true" : "false");
            detail.PullPrintBrowser.AuthenticationType = m_Settings.AuthentacationMode == eAuthMode.KonicaBuiltIn ? "1" : "2";
            return detail;
        }
    }
}
