/*
 * Supplies the job-log application's registration to KonicaAppSetup: number 14, name AbacusLogger,
 * type JobManagement. Its detail setting points the MFP's job log at the Abacus server. One
 * settings object provides both the device connection passed to the base class and the server end
 * point used in CreateDetailSetting.
 */
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS;

namespace AbacusSharp.Utils
{
    /// <summary>Installs and removes the Abacus job-log application, which sends the MFP's job log to the server.</summary>
    public class KonicaLogAppSetup : KonicaAppSetup
    {
        private readonly KonicaLogApplicationSettings m_Settings;

        public KonicaLogAppSetup(KonicaLogApplicationSettings settings)
            : base(settings.DeviceIPAddress, settings.DeviceOpenAPIPort, settings.UseSSL, settings.OpenSDKVersion, settings.AdminPassword, ApplicationType.JobManagement)
        {
            m_Settings = settings;
        }

        protected override int ApplicationNo { get { return 14; } }

        protected override string ApplicationName { get { return "AbacusLogger"; } }

        /// <summary>As KonicaSetup registers it: 1.0 for SDK 1.0, else 3.5.</summary>
        protected override string FunctionVersion { get { return SDKVersion == "1.0" ? "1.0" : "3.5"; } }

        protected override DetailSetting CreateDetailSetting()
        {
            DetailSetting detail = new DetailSetting();
            detail.JobLog = new JobLog();
            // The server address and port to which the MFP sends its job log.
            detail.JobLog.OpenAPIProtocolSetting = ServerSetting(m_Settings.ServerAddress, m_Settings.ServerPort);
            detail.JobLog.NearFullSetting = new NearFullSetting();
            // The notification flag is sent as "1" when set and "2" otherwise.
            detail.JobLog.NearFullSetting.Enable = m_Settings.NearFullSettingsNotification ? "1" : "2";
            return detail;
        }
    }
}
