/*
 * Registers one application on a Konica MFP's setup interface, or deletes it there. Subclasses
 * supply the registration number, name, function version and detail settings, and this class
 * builds the requests from them. Install and UnInstall both begin with Connect, which maps the SDK
 * version to the library's version type, configures the connection and checks that the device
 * answers. Every failure sets m_Error, through Fail or directly, and returns false, so a caller
 * checks the bool and then reads Error. No connection is kept between calls; each call builds a
 * new MainControlManagerFacade.
 */
using System;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationInfoNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.RegistrationTypeNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqApplicationRegistrationNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResApplicationRegistrationNS;
using SampleAppCommonLib;
using SdkStatusInfo = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusInfo;

namespace AbacusSharp.Utils
{
    /// <summary>
    /// Installs one Abacus application on a Konica MFP under a fixed registration number, and removes
    /// it again, through the OpenAPI setup library. Error holds why the last call failed.
    /// </summary>
    public abstract class KonicaAppSetup
    {
        /// <summary>
        /// Sent as the registration ID of every application this class installs.
        /// </summary>
        private const string APP_IDENTITY = "ABS";

        private readonly string m_DeviceIP;
        private readonly int m_DevicePort;
        private readonly bool m_UseSSL;
        private readonly string m_SDKVersion;
        private readonly string m_AdminPassword;
        private readonly ApplicationType m_ApplicationType;
        /// <summary>
        /// Starts empty and is written only on a failing path.
        /// </summary>
        private string m_Error = string.Empty;

        /// <summary>
        /// All values come from the subclass's settings object and stay fixed for the object's
        /// life.
        /// </summary>
        protected KonicaAppSetup(string deviceIP, int devicePort, bool useSSL, string sdkVersion, string adminPassword, ApplicationType applicationType)
        {
            m_DeviceIP = deviceIP;
            m_DevicePort = devicePort;
            m_UseSSL = useSSL;
            m_SDKVersion = sdkVersion;
            m_AdminPassword = adminPassword;
            m_ApplicationType = applicationType;
        }

        public string Error
        {
            get { return m_Error; }
        }

        /// <summary>The SDK version the MFP speaks.</summary>
        protected string SDKVersion
        {
            get { return m_SDKVersion; }
        }

        /// <summary>The registration number this application is installed under.</summary>
        protected abstract int ApplicationNo { get; }

        /// <summary>The application's name on the MFP.</summary>
        protected abstract string ApplicationName { get; }

        /// <summary>The version of the application function, as "major.minor".</summary>
        protected abstract string FunctionVersion { get; }

        /// <summary>Where the MFP reaches this server for the application.</summary>
        protected abstract DetailSetting CreateDetailSetting();

        /// <summary>Registers the application on the MFP.</summary>
        public bool Install()
        {
            MainControlManagerFacade setupManager = Connect();
            if (setupManager == null)
                return false;
            // FunctionVersion must contain a dot: "3.5" gives major "3" and minor "5", while a
            // value without a dot makes version[1] throw.
            string[] version = FunctionVersion.Split('.');
            ReqApplicationRegistration request = new ReqApplicationRegistration();
            request.ApplicationRegistration = new ApplicationRegistration();
            request.ApplicationRegistration.ID = APP_IDENTITY;
            request.ApplicationRegistration.Name = ApplicationName;
            request.ApplicationRegistration.Node = string.Empty;
            // The registration number goes as text, so 13 becomes "13".
            request.ApplicationRegistration.No = ApplicationNo.ToString();
            request.ApplicationRegistration.FunctionVersion = new FunctionVersion();
            // The application type travels as its numeric enum value in text; UnInstall compares
            // installed entries in the same form.
            request.ApplicationRegistration.FunctionVersion.ApplicationType = ((int)m_ApplicationType).ToString();
            request.ApplicationRegistration.FunctionVersion.Major = version[0];
            request.ApplicationRegistration.FunctionVersion.Minor = version[1];
            request.ApplicationRegistration.FunctionVersion.Special = string.Empty;
            request.RegistrationType = new RegistrationType();
            request.RegistrationType.Type = "3";
            // Comes from the subclass, so the request carries job-log or pull-print settings
            // according to the concrete class.
            request.DetailSetting = CreateDetailSetting();
            ResApplicationRegistration response = new ResApplicationRegistration();
            // The library fills response; only the returned status is examined here.
            SdkStatusInfo status = setupManager.MainControlManager.SetApplication(request, ref response);
            // Any TotalStatus other than "1" is a failure, and its error list becomes Error.
            if (status.TotalStatus != "1")
                return Fail(status);
            return true;
        }

        /// <summary>
        /// Removes this application from registration number applicationNo. Nothing registered there
        /// counts as removed; another kind of application there is left alone and reported.
        /// </summary>
        public bool UnInstall(int applicationNo)
        {
            // Removes the number passed in, which need not equal ApplicationNo.
            MainControlManagerFacade setupManager = Connect();
            if (setupManager == null)
                return false;
            ApplicationInfoCollection applications;
            if (setupManager.GetApplicationList(out applications) != ConnectionResult.Success)
                return Fail(setupManager.LastConnectionError);
            // Every listed application is examined; when none has the number, nothing is deleted
            // and the result is true.
            foreach (ApplicationInfo application in applications)
            {
                if (application.No != applicationNo)
                    continue;
                // Keeps an application of another type registered under the same number from being
                // deleted; Error then names what is installed there.
                if (application.FunctionVersion.ApplicationType != ((int)m_ApplicationType).ToString())
                {
                    m_Error = "Registration No " + applicationNo + " holds " + application.Name + ", not " + ApplicationName + ".";
                    return false;
                }
                if (setupManager.DeleteApplication(applicationNo) != ConnectionResult.Success)
                    return Fail(setupManager.LastConnectionError);
            }
            return true;
        }

        /// <summary>A setup manager for the MFP once it answers, else null with Error set.</summary>
        private MainControlManagerFacade Connect()
        {
            SetupFunctionVersionType setupVersion;
            // Only "2.0", "2.1", "3.5" and "3.6" map to a supported setup version; any other text,
            // such as "1.0", goes in as NoSupport and the connection attempt still proceeds.
            switch (m_SDKVersion)
            {
                case "2.0": setupVersion = SetupFunctionVersionType.VersionE; break;
                case "2.1": setupVersion = SetupFunctionVersionType.VersionF; break;
                case "3.5": setupVersion = SetupFunctionVersionType.VersionH; break;
                case "3.6": setupVersion = SetupFunctionVersionType.VersionI; break;
                default: setupVersion = SetupFunctionVersionType.NoSupport; break;
            }
            MainControlManagerFacade setupManager = new MainControlManagerFacade(m_DeviceIP);
            setupManager.InitCommonLibrarySetting(LogLevel.Info, AppDomain.CurrentDomain.BaseDirectory);
            setupManager.InitDeviceCommunicationSetting(setupVersion, m_DevicePort, 10000, m_UseSSL, null, null, "Admin", m_AdminPassword);
            // The device is checked before any request, so both public calls stop early with Error
            // set when the MFP does not answer.
            if (setupManager.IsDeviceAlive() != ConnectionResult.Success)
            {
                Fail(setupManager.LastConnectionError);
                return null;
            }
            return setupManager;
        }

        private bool Fail(SdkStatusInfo status)
        {
            // SetupCommonManager, built for this application type and SDK version, turns the
            // status's error list into the text stored in Error.
            m_Error = new SetupCommonManager(m_ApplicationType, m_SDKVersion).ToErrorString(status.ErrorInfoList.StatusErrorInfo);
            return false;
        }

        /// <summary>The server end point the MFP calls, with SSL off as the Abacus servers listen.</summary>
        protected static OpenAPIProtocolSetting ServerSetting(string address, int port)
        {
            OpenAPIProtocolSetting setting = new OpenAPIProtocolSetting();
            setting.PrimarySetting = new PrimarySetting();
            setting.PrimarySetting.Address = address;
            // The library takes the port as text, so 8080 becomes "8080".
            setting.PrimarySetting.PortNo = Convert.ToString(port);
            setting.PrimarySetting.SslSetting = new SslSetting();
            setting.PrimarySetting.SslSetting.Enable = "2";
            return setting;
        }
    }
}
