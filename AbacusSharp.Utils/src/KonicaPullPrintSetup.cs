/*
 * Supplies the pull-print registration to KonicaAppSetup: number 13, type PullPrint, and a detail
 * setting with the server's OpenAPI end point and the authentication type. FunctionVersion is the
 * SDK version itself, so Install splits that text: SDK "3.6" registers major "3" and minor "6".
 */
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS;

namespace AbacusSharp.Utils
{
    /// <summary>Installs and removes the Abacus pull-print (print retrieval) application on a Konica MFP.</summary>
    public class KonicaPullPrintSetup : KonicaAppSetup
    {
        private readonly PullPrintAppSettings m_Settings;

        public KonicaPullPrintSetup(PullPrintAppSettings settings)
            : base(settings.DeviceIP, settings.DeviceOpenAPIPort, settings.UseSSL, settings.OpenSKDVersion, settings.AdminPassword, ApplicationType.PullPrint)
        {
            m_Settings = settings;
        }

        protected override int ApplicationNo { get { return 13; } }

        protected override string ApplicationName { get { return "Abacus Print Retrieval"; } }

        /// <summary>Pull print speaks the SDK's own version (2.0, 2.1, 3.5).</summary>
        protected override string FunctionVersion { get { return SDKVersion; } }

        protected override DetailSetting CreateDetailSetting()
        {
            DetailSetting detail = new DetailSetting();
            detail.PullPrint = new PullPrint();
            detail.PullPrint.OpenAPIProtocolSetting = ServerSetting(m_Settings.ServerIP, m_Settings.ServerOpenAPIPort);
            // Only KonicaBuiltIn gives "1"; every other eAuthMode value gives "2".
            detail.PullPrint.AuthenticationType = m_Settings.AuthentacationMode == eAuthMode.KonicaBuiltIn ? "1" : "2";
            return detail;
        }
    }
}
