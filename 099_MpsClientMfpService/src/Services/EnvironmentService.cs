/*
 * Builds one settings object from three sources: named settings in a configuration reader, the
 * service endpoints and proxy in the beacon communication settings, and an ObrefenSettings.xml
 * file. Each value falls back to a built-in default when its setting is missing or empty. Most
 * service addresses are composed by appending a relative path to BaseUrl, so BaseUrl is computed
 * first. LogProvider is set before any read, because the shared ConfigOrDefault helpers log
 * through it before rethrowing a conversion error. The XML step also has a side effect: it
 * encrypts plain-text secrets in the file and writes the file back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Xml.Linq;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary;
using Mps.Client.Mfp.SecureJobIndexerProxy.Implementations;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Mps.Client.Mfp.SignalRHost.Interfaces;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Service.Services
{
    /// <summary>
    /// Collects every vendor integration's settings into one object, so each environment interface
    /// reads the same values. All values are read once, in the constructor. A malformed setting or
    /// an unreadable ObrefenSettings.xml makes construction throw.
    /// </summary>
    public class EnvironmentService :
        IDeploymentEnvironment,
        IAccessoriesEnvironment,
        IStatisticsEnvironment,
        IAuthServiceEnvironment,
        Mps.Client.Mfp.Obrefen.Utils.Interface.IObrefenEnvironment,
        IWebServiceEnvironment,
        ISecurePullPrintEnvironment,
        Mps.Client.Mfp.Km.Commons.Interface.IKmEnvironment,
        IProfileEnvironment,
        IBackChannelEnvironment,
        IMetricsEnvironment,
        ILoggingEnvironment,
        ICacheControlEnvironment,
        IGatewayEnvironment,
        IThrottlingEnvironment,
        ITouchlessEnvironment,
        IExecutionEnvironment
    {
        private static readonly int _certificatePort = 4321;
        private readonly int _pullPrintPort;
        private string _pullPrintServiceName;
        /// <summary>
        /// Computed once per process when the type is first used, from the assembly that runs this
        /// code, and copied to AssemblyVersion by each constructor call.
        /// </summary>
        private static readonly string _assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Resolved once per process from the host's network properties. It is used only to build
        /// TestFqdn.
        /// </summary>
        private static readonly string TestDomain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
        /// <summary>
        /// Default for the baseFqdn setting: the lower-cased machine name joined to the domain. For
        /// example, machine HOST1 in domain ad.local gives host1.ad.local.
        /// </summary>
        private static readonly string TestFqdn = $"{Environment.MachineName.ToLower()}.{TestDomain}";
        private static readonly string TestBranding = "insights";
        /// <summary>
        /// The constructor appends this default relative path, and the ones that follow, to BaseUrl
        /// when the matching setting is absent.
        /// </summary>
        private static readonly string TestAccessoriesServiceAddress = "/Mps.Client.Mfp/AccessoriesCallbackHandler/AccessoriesCallbackHandler.svc";
        private static readonly string TestAuthenticationServiceAddress = "/Mps.Client.Mfp/AuthenticationAgentService/AuthenticationAgentService.svc";
        private static readonly string TestAuthorizationServiceAddress = "/Mps.Client.Mfp/AuthorizationAgentService/AuthorizationAgentService.svc";
        private static readonly string TestStatisticsServiceAddress = "/Mps.Client.Mfp/StatisticsAgentService/StatisticsAgentService.svc";
        private static readonly string TestConvAuthServiceAddress = "obrefen/ca/ca.svc";
        private static readonly string TestAccountingServiceAddress = "obrefen/acc/acc.svc";
        private static readonly string TestDeploymentServiceAddress = "/Mps.Client.Mfp/MfpDeployment/MfpDeployment.svc";
        /// <summary>
        /// Folder searched for ObrefenSettings.xml when the ObrefenSettings section has no
        /// configPath.
        /// </summary>
        private static readonly string DefaultObrefenConfigPath = @"C:\ProgramData\HP\HP Secure Print Service";
        /// <summary>
        /// Both paths are relative and are combined with the appdataLocation setting. With
        /// appdataLocation D:\data, KeyDataPath becomes D:\data\Registration\Key.dat.
        /// </summary>
        private const string RegistrationKeyPath = @"Registration\Key.dat";
        private const string CommunicationConfigPath = @"Configuration\Communication.json";


        // ***** IMetricsEnvironment values *****
        public bool EnableMetrics { get; }
        public string StatsdServerName { get; }
        public int StatsdStatsdPort { get; }
        public string StatsdPrefix { get; }
         
        // ***** IAccessoriesEnvironment / IDeploymentEnvironment values *****
        public string DeploymentServiceAddress { get; }
        public string AccessoriesServiceAddress { get; }
        public string StatisticsServiceAddress { get; }

        /// <summary>
        /// The constructor never assigns this, so it stays null until something sets it.
        /// </summary>
        public string AuthenticationWebAddress { get; set; }

        // ***** IAuthServiceEnvironment values *****
        public string AuthenticationServiceAddress { get; }
        public string AuthorizationServiceAddress { get; }
        
        // ***** IWebServiceEnvironment values *****
        public string BaseUrl { get; }
        public string BrandingSkin { get; }
        public string ImfpDataServiceUri { get; }
        public string SecurePrintDashboardUri { get; }

        public string IdentityServiceUri { get; }

        /// <summary>
        /// Null when the setting is absent or only whitespace, otherwise the parsed integer. The
        /// other nullable settings below follow the same rule.
        /// </summary>
        public int? JobRequestLimit { get; }
        public int? NetworkTimeout { get; }
        public Uri ClientInfoUri { get; }
        public bool UseCloudAuthentication { get; }
        /// <summary>
        /// The constructor sets this to true, and no setting changes it.
        /// </summary>
        public bool LoadUserInfo { get; }
        public string KeyDataPath { get; }
        public string CommunicationsConfigPath { get; }
        /// <summary>
        /// Null unless the communication settings enable a proxy.
        /// </summary>
        public WebProxy WebProxy { get; }
        public bool IsCloudBasedSiteService { get; }
        public bool EnableLDAPSupport { get; }
        public bool EnableCommonClientFinishingUI { get; private set; }
        /// <summary>
        /// Null when unset, which is distinct from an explicit false.
        /// </summary>
        public bool? EnableCardRegistration { get; }
        // ***** IKmEnvironment *****
        public LogLevel OpenApiLogLevel { get; }
        public int RemoteDevicePort { get; }
        public int AuthListeningPort { get; }
        public int PullPrintListeningPort { get; }
        public string OpenApiHost { get; }
        public int NetAuthDeviceListeningPort { get; }
        public bool UseSsl { get; }
        public int ServerTimeOut { get; }
        public string ClientCertificateFilePath { get; }
        public string OpenApiCertificateFilePath { get; }
        public string SolutionKeyFilePath { get; }
        /// <summary>
        /// The constructor never assigns this, so it stays null until something sets it.
        /// </summary>
        public string AuthenticationWebApiAddress { get; set; }
        public bool DebugPullPrint { get; }
        public string PullPrintUrl { get; }
        public bool RemoveExistingAuthApps { get; }
        /// <summary>
        /// These three lists always hold at least one entry, because PopulateFunctionVersions adds
        /// a default entry to an empty result.
        /// </summary>
        public List<string> SetupFunctionVersions { get; }
        public List<string> AuthBrowserFunctionVersions { get; }
        public List<string> PullPrintFunctionVersions { get; }
        public string CustomCardReaderMask { get; }
        public int CustomCardReaderShift { get; }
        public bool CustomCardReaderReverse { get; }
        public bool CustomCardReaderForceKeystroking { get; }
        public bool EnableSingleSignOn { get; }
          
        
        // ***** IObrefenEnvironment values *****
        public string ConvAuthServiceAddress { get; private set; }
        public string ConvAuthServicePath { get; private set; }
        public string AccountingServiceAddress { get; private set; }
        public string SnmpV2GetCommunityName { get; private set; }
        public string SnmpV2SetCommunityName { get; private set; }
        public string SnmpV3AdministratorAccountName { get; private set; }
        public string SnmpV3AdministratorAccountPassword { get; private set; }
        public string SnmpV3PrivacyPassword { get; private set; }
        public SnmpAuthType SnmpV3AuthType { get; private set; }
        public SnmpPrivType SnmpV3PrivacyType { get; private set; }
        public bool UseSnmpV3 { get; private set; }
        public string LdapUsername { get; private set; }
        public string LdapPassword { get; private set; }
        public string LdapGroup { get; private set; }
        public string MasterConfigFilePath { get; private set; }
        public string RequireRebootDeviceFilePath { get; private set; }
        public int HttpPort { get; private set; }
        public int HttpsPort { get; private set; }
        public bool UsePasswordDigest { get; private set; }
        public bool? IsProfilingEnabled { get; }
        public bool UseRedisBackplane { get; private set; }
        public string BackplaneEventKey { get; private set; }
        public string BackplaneConnectionString { get; private set; }
        public string SharedSignalrKey { get; private set; }
        public int SiteServiceCacheExpiryInSeconds { get; }
        public bool ShouldUseSlidingCacheExpiration { get; }
        public bool IncludeVerbose { get; }
        public string DebugMFPAssetId { get; }
        public string DebugMFPExpiration { get;  }
        public string Gatewayurl { get;  private set; }
        public int? GatewayLongPollingTimeout { get;  private set; }
        public bool ThrottlingEnabled { get; private set; }
        public int AllowedConnectionsPerMinute { get; private set; }
        public bool? IsTouchlessPrintEnabled { get; private set; }
        public int? TouchlessPrintUIDelaySeconds { get; private set; }

        public string AssemblyVersion { get; private set; }

        /// <summary>
        /// Both ConfigOrDefault overloads use this to log a conversion error before rethrowing it.
        /// </summary>
        private ILogProvider LogProvider { get; set; }

        /// <summary>
        /// The order of the steps matters. BaseUrl must be set before GetObrefenSettings runs,
        /// because the Obrefen addresses are built by prefixing it.
        /// </summary>
        public EnvironmentService(IConfigurationReader configReader, IBeaconCommunicationSettings beaconCommunicationSettings, IFileSystem fileSystem, ILogProvider logProvider)
        {
            // These fixed values are used only to build the default PullPrintUrl.
            _pullPrintPort = 8081;
            _pullPrintServiceName = "MfpPullPrintApp";
            // Assigned before any setting is read, because ConfigOrDefault logs through it when a
            // value fails to convert. If it were assigned later, that error would become a null
            // reference failure.
            LogProvider = logProvider;

            // A non-numeric httpsPort makes ConfigOrDefault log and rethrow, which stops
            // construction.
            var httpsPort = ConfigOrDefault(configReader, "generalSettings", "httpsPort", _certificatePort);
            var baseFqdn = ConfigOrDefault(configReader, "generalSettings", "baseFqdn", TestFqdn);
            BaseUrl = $"https://{baseFqdn}:{httpsPort}/";

            var deploymentServiceAddress = ConfigOrDefault(configReader, "generalSettings", "deploymentSvcAddress", TestDeploymentServiceAddress);
            DeploymentServiceAddress = $"{BaseUrl}{deploymentServiceAddress}";

            BrandingSkin = ConfigOrDefault(configReader, "generalSettings", "customerBranding", TestBranding);

            // Read as a string and parsed separately, because Convert.ChangeType cannot convert to
            // a nullable type such as int?.
            string jobRequestLimit = ConfigOrDefault<string>(configReader, "generalSettings", "jobRequestLimit", null);
            // int.Parse is not guarded here. Text such as "10s" throws FormatException without the
            // log entry that ConfigOrDefault writes, and construction fails.
            JobRequestLimit = string.IsNullOrWhiteSpace(jobRequestLimit) ? (int?)null : int.Parse(jobRequestLimit);

            string networkTimeout = ConfigOrDefault<string>(configReader, "generalSettings", "networkTimeout", null);
            NetworkTimeout = string.IsNullOrWhiteSpace(networkTimeout) ? (int?)null : int.Parse(networkTimeout);

            LoadUserInfo = true;
            
            EnableCommonClientFinishingUI = ConfigOrDefault(configReader, "generalSettings", "enableCommonClientFinishingUI", false);
            // Metrics are off by default. The server name defaults to empty and the port to 8125.
            EnableMetrics = ConfigOrDefault(configReader, "generalSettings", "enableMetrics", false);
            StatsdServerName = ConfigOrDefault(configReader, "generalSettings", "statsdServerName", "");
            StatsdStatsdPort = ConfigOrDefault(configReader, "generalSettings", "statsdPort", 8125);
            StatsdPrefix = ConfigOrDefault(configReader, "generalSettings", "statsdPrefix", "Evritro.Mps");

            var accessoriesServiceAddress = ConfigOrDefault(configReader, "Hewlett-PackardSettings", "accessoriesSvcAddress", TestAccessoriesServiceAddress);
            AccessoriesServiceAddress = $"{BaseUrl}{accessoriesServiceAddress}";

            var authenticationServiceAddress = ConfigOrDefault(configReader, "Hewlett-PackardSettings", "authenticationSvcAddress", TestAuthenticationServiceAddress);
            AuthenticationServiceAddress = $"{BaseUrl}{authenticationServiceAddress}";

            var authorizationServiceAddress = ConfigOrDefault(configReader, "Hewlett-PackardSettings", "authorizationSvcAddress", TestAuthorizationServiceAddress);
            AuthorizationServiceAddress = $"{BaseUrl}{authorizationServiceAddress}";

            var statisticsSvcAddress = ConfigOrDefault(configReader, "Hewlett-PackardSettings", "statisticsSvcAddress", TestStatisticsServiceAddress);
            StatisticsServiceAddress = $"{BaseUrl}{statisticsSvcAddress}";
            
            // Must run after BaseUrl is assigned above. It reads and may rewrite
            // ObrefenSettings.xml, so a missing file stops construction here.
            GetObrefenSettings(configReader);
            // This value is read straight from the reader instead of through ConfigOrDefault, so
            // an unknown value is not logged before it throws.
            var openApiLogLevel = configReader.GetSetting("Konica-MinoltaSettings", "openApiLogLevel");
            var pullPrintUrlDefault = $"https://{baseFqdn}:{_pullPrintPort}/{_pullPrintServiceName}/";

            // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name. A
            // missing or empty setting gives Trace.
            OpenApiLogLevel = !string.IsNullOrEmpty(openApiLogLevel) ? (LogLevel)Enum.Parse(typeof(LogLevel), openApiLogLevel) : LogLevel.Trace;
            RemoteDevicePort = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "remoteDevicePort", 50003);
            AuthListeningPort = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "authListeningPort", 50004);
            PullPrintListeningPort = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "pullPrintListeningPort", 50006);
            NetAuthDeviceListeningPort = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "netAuthDeviceListeningPort", 50005);
            OpenApiHost = baseFqdn; // All DradeVio callbacks have to go through the MiddleWare aka BaseFqdn.
            UseSsl = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "useSsl", true); 
            ServerTimeOut = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "serverTimeOut", 60);
            // All three paths come from AppDataLocator under the same vendor value, each with a
            // fixed file name.
            ClientCertificateFilePath = AppDataLocator.GetFile(Vendor.DradeVio, "clentCert.p12");
            OpenApiCertificateFilePath = AppDataLocator.GetFile(Vendor.DradeVio, "cert.p12");
            SolutionKeyFilePath = AppDataLocator.GetFile(Vendor.DradeVio, "SolutionKey.dat");
            DebugPullPrint = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "debugPullPrint", false);
            // A configured pullPrintUrl replaces the computed default entirely. No part of the
            // default is kept.
            PullPrintUrl = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "pullPrintUrl", pullPrintUrlDefault);
            // An absent setting gives ["4.1"]. The text "4.1,5.0" gives ["4.1","5.0"]. Entries are
            // not trimmed, so "4.1, 5.0" yields " 5.0".
            SetupFunctionVersions = PopulateFunctionVersions(configReader.GetSetting("Konica-MinoltaSettings", "setupFunctionVersions"), "4.1");
            AuthBrowserFunctionVersions = PopulateFunctionVersions(configReader.GetSetting("Konica-MinoltaSettings", "authBrowserFunctionVersions"), "4.1");
            PullPrintFunctionVersions = PopulateFunctionVersions(configReader.GetSetting("Konica-MinoltaSettings", "pullPrintFunctionVersions"), "4.1");
            CustomCardReaderMask = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "customCardReaderMask", "\u202D0x000001FFFE000000");
            CustomCardReaderShift = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "customCardReaderShift", 25);
            CustomCardReaderReverse= ConfigOrDefault(configReader, "Konica-MinoltaSettings", "customCardReaderReverse", false); 
            CustomCardReaderForceKeystroking = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "customCardReaderForceKeystroking", false);
            RemoveExistingAuthApps = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "removeExistingAuthApps", false);
            EnableSingleSignOn = ConfigOrDefault(configReader, "Konica-MinoltaSettings", "enableSingleSignOn", true);
            // SecurePrinterApi, IdentityAuthority and LoginApi are dereferenced directly, so a
            // null entry throws here. Only a missing SecurePrintDashboardApi is tolerated, and it
            // leaves SecurePrintDashboardUri null.
            ImfpDataServiceUri = beaconCommunicationSettings.CommunicationConfig.Services.SecurePrinterApi.Endpoint.ToString();
            SecurePrintDashboardUri = beaconCommunicationSettings.CommunicationConfig.Services.SecurePrintDashboardApi?.Endpoint.ToString();
            IdentityServiceUri = beaconCommunicationSettings.CommunicationConfig.Services.IdentityAuthority.Endpoint.ToString();
            // CombineUri keeps any path in the login endpoint. A base path of /auth or /auth/ both
            // become /auth/connect/userinfo.
            ClientInfoUri = CombineUri(beaconCommunicationSettings.CommunicationConfig.Services.LoginApi.Endpoint, "connect/userinfo");
            // Cloud authentication and LDAP support are on by default. A value that is not "true"
            // or "false" makes ConfigOrDefault throw.
            UseCloudAuthentication = ConfigOrDefault(configReader, "generalSettings", "useCloudAuthentication", true);
            EnableLDAPSupport = ConfigOrDefault(configReader, "generalSettings", "enableLDAPSupport", true);
            var enableCardRegistration = ConfigOrDefault<string>(configReader, "generalSettings", "enableCardRegistration", null);
            // bool.Parse accepts "true" or "false" in any letter case. Text such as "yes" or "1"
            // throws FormatException.
            EnableCardRegistration =  string.IsNullOrWhiteSpace(enableCardRegistration) ? (bool?)null : bool.Parse(enableCardRegistration);
            IsCloudBasedSiteService = ConfigOrDefault(configReader, "generalSettings", "isCloudBasedSiteService", false);

            // Read with no default, so the two paths below depend entirely on this setting.
            var applicationData = configReader.GetSetting("generalSettings", "appdataLocation");
            KeyDataPath = fileSystem.Path.Combine(applicationData, RegistrationKeyPath);
            CommunicationsConfigPath = fileSystem.Path.Combine(applicationData, CommunicationConfigPath);
            var proxy = beaconCommunicationSettings.CommunicationConfig.Proxy;
            // When the proxy is disabled, WebProxy stays null.
            if (proxy.Enabled)
            {
                WebProxy = new WebProxy(proxy.Url);
                // Credentials are attached whenever a username is present, even an empty one. The
                // password is passed as given.
                if (proxy.Username != null)
                {
                    WebProxy.Credentials = new NetworkCredential(proxy.Username, proxy.Password);
                }
            }

            var isProfilingEnabled = ConfigOrDefault<string>(configReader, "generalSettings", "enableProfiling", null);
            IsProfilingEnabled = string.IsNullOrWhiteSpace(isProfilingEnabled) ? (bool?)null : bool.Parse(isProfilingEnabled);

            // The backplane settings default to off and to empty strings when absent.
            UseRedisBackplane = ConfigOrDefault(configReader,"Hewlett-PackardSettings", "useRedisBackplane", false);
            BackplaneEventKey = ConfigOrDefault(configReader,"Hewlett-PackardSettings", "backplaneEventKey", "");
            BackplaneConnectionString = ConfigOrDefault(configReader, "Hewlett-PackardSettings", "backplaneConnectionString", "");
            SharedSignalrKey = ConfigOrDefault(configReader, "Hewlett-PackardSettings", "sharedSignalrKey", "");
            // Cache expiry is in seconds. The default of 600 is ten minutes, and sliding
            // expiration is on unless set to false.
            SiteServiceCacheExpiryInSeconds = ConfigOrDefault(configReader, "generalSettings", "cacheExpiryInSeconds", 600);
            ShouldUseSlidingCacheExpiration = ConfigOrDefault(configReader, "generalSettings", "shouldUseSlidingCacheExpiration", true);
            IncludeVerbose = ConfigOrDefault(configReader, "LoggingSettings", "IncludeVerbose", false);
            // These stay null when absent, because the string overload passes the null default
            // through.
            DebugMFPAssetId = ConfigOrDefault<string>(configReader, "LoggingSettings", "DebugMFPAssetId", null);
            DebugMFPExpiration = ConfigOrDefault<string>(configReader, "LoggingSettings", "DebugMFPExpiration", null);
            Gatewayurl = ConfigOrDefault<string>(configReader, "generalSettings", "apiGatewayUrl", null);
            var gatewayLongPollingTimeout = ConfigOrDefault<string>(configReader, "generalSettings", "apiGatewayLongPollingTimeout", null);
            GatewayLongPollingTimeout = string.IsNullOrWhiteSpace(gatewayLongPollingTimeout) ? (int?)null : int.Parse(gatewayLongPollingTimeout);
            // Throttling is on by default, with 12 connections allowed per minute.
            ThrottlingEnabled = ConfigOrDefault(configReader, "generalSettings", "throttlingEnabled", true);
            AllowedConnectionsPerMinute = ConfigOrDefault<int>(configReader, "generalSettings", "allowedConnectionsPerMinute", 12);
            var touchlessPrintEnabled = ConfigOrDefault<string>(configReader, "generalSettings", "touchlessPrintEnabled", null);
            IsTouchlessPrintEnabled = string.IsNullOrWhiteSpace(touchlessPrintEnabled) ? (bool?)null : bool.Parse(touchlessPrintEnabled);
            var touchlessPrintUIDelaySeconds = ConfigOrDefault<string>(configReader, "generalSettings", "touchlessPrintUIDelaySeconds", null);
            TouchlessPrintUIDelaySeconds = string.IsNullOrWhiteSpace(touchlessPrintUIDelaySeconds) ? (int?)null : int.Parse(touchlessPrintUIDelaySeconds);
            // Copies the value computed once per process, so every instance reports the same
            // version.
            AssemblyVersion = _assemblyVersion;
        }

        private List<string> PopulateFunctionVersions(string functionVersionString, string defaultVersion)
        {
            // Splits on commas and drops empty entries. Null input and input such as ",," both
            // give an empty list, which triggers the default below.
            var functionVersions = functionVersionString?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                ?? new List<string>();
            if (!functionVersions.Any())
                functionVersions.Add(defaultVersion);
            return functionVersions;
        }

        /// <summary>
        /// Returns defaultValue when the setting is null or empty. Otherwise it converts the text
        /// to T. For string T the text is returned as is.
        /// </summary>
        private T ConfigOrDefault<T>(IConfigurationReader configReader, string section, string setting, T defaultValue)
        {
            T result = defaultValue;
            string value = configReader.GetSetting(section, setting);
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    // Convert.ChangeType parses numbers with the current culture. It accepts only
                    // "true" or "false" for bool, so "1" throws FormatException.
                    result = (T)Convert.ChangeType(value, typeof(T));
                }
                catch (Exception e)
                {
                    LogProvider.Runtime.LogError(Vendor.Core,"Error getting setting of " + setting + " from " + section + " section of configuration. Error: " + e.Message);
                    // Rethrowing keeps the original exception and stack. One bad setting therefore
                    // aborts the whole constructor, after a single log line that names the setting
                    // and section.
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Same rules as the reader overload, but reads a child element of the ObrefenSettings.xml
        /// root. A missing element and an empty element both give defaultValue.
        /// </summary>
        private T ConfigOrDefault<T>(XElement config, string element, T defaultValue)
        {
            T result = defaultValue;
            string value = config.Element(element)?.Value;
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    result = (T)Convert.ChangeType(value, typeof(T));
                }
                catch (Exception e)
                {
                    LogProvider.Runtime.LogError(Vendor.Core,"Error getting setting of " + element + " from ObrefenSettings.xml. Error: " + e.Message);
                    throw;
                }
            }
            return result;
        }

        private Uri CombineUri(Uri uri, string path)
        {
            // Trims slashes at the join so exactly one separator remains. For example, a base of
            // /a/ and a path of /b give /a/b.
            return new Uri(uri.AbsoluteUri.TrimEnd('/') + "/" + path.TrimStart('/'));
        }

        /// <summary>
        /// Loads ObrefenSettings.xml from configPath, or from the default folder when configPath is
        /// not set. It exposes the values and decrypts secrets flagged as encrypted. Secrets still
        /// in plain text are encrypted in the XML and the file is saved, so after one start they
        /// are stored encrypted. The properties always hold the plain-text form.
        /// </summary>
        private void GetObrefenSettings(IConfigurationReader configReader)
        {
            // configPath names a folder, and the file name is appended to it. An empty configPath
            // falls back to the default folder.
            var obrefenConfigPath = Path.Combine(ConfigOrDefault(configReader, "ObrefenSettings", "configPath", DefaultObrefenConfigPath), "ObrefenSettings.xml");
            // XDocument.Load throws if the file is missing or is not well-formed XML. The root
            // element holds every setting read below.
            var xdoc = XDocument.Load(obrefenConfigPath);
            var config = xdoc.Root;
            // Records whether any secret was encrypted in memory, so the file is written at most
            // once, at the end.
            var needsSave = false;
            // Only the relative paths come from the XML. They are joined to BaseUrl, which the
            // constructor has already set.
            var convAuthServiceAddress = ConfigOrDefault(config, "ConvAuthServiceAddress", TestConvAuthServiceAddress);
            var accountingServiceAddress = ConfigOrDefault(config, "AccountingServiceAddress", TestAccountingServiceAddress);
            ConvAuthServiceAddress = $"{BaseUrl}{convAuthServiceAddress}";
            ConvAuthServicePath = convAuthServiceAddress ?? "";
            AccountingServiceAddress = $"{BaseUrl}{accountingServiceAddress}";
            SnmpV2GetCommunityName = ConfigOrDefault(config, "SnmpV2GetCommunityName", string.Empty);
            // Each secret below follows the same pattern. If its companion flag element says true,
            // the value is decrypted. Otherwise a non-empty plain value is encrypted in the XML,
            // and the property keeps the plain text read above.
            var getEncrypted = ConfigOrDefault(config, "SnmpV2GetCommunityNameEncrypted", false);
            if (getEncrypted)
            {
                getEncrypted = !SimpleAesEncryptor.Decrypt(SnmpV2GetCommunityName, out string clearGetName);
                SnmpV2GetCommunityName = clearGetName;
            }
            else if (!string.IsNullOrEmpty(SnmpV2GetCommunityName))
            {
                // Element() cannot be null in this branch, because the value was non-empty and so
                // came from that element. SetElementValue creates the flag element when it is
                // absent.
                getEncrypted = SimpleAesEncryptor.Encrypt(SnmpV2GetCommunityName, out var encGetName);
                config.Element("SnmpV2GetCommunityName").SetValue(encGetName);
                // The stored flag is the return value of Encrypt, so the file records true only
                // when encryption reported success.
                config.SetElementValue("SnmpV2GetCommunityNameEncrypted", getEncrypted);
                needsSave = true;
            }
            SnmpV2SetCommunityName = ConfigOrDefault(config, "SnmpV2SetCommunityName", string.Empty);
            var setEncrypted = ConfigOrDefault(config, "SnmpV2SetCommunityNameEncrypted", false);
            if (setEncrypted)
            {
                setEncrypted = !SimpleAesEncryptor.Decrypt(SnmpV2SetCommunityName, out string clearSetName);
                SnmpV2SetCommunityName = clearSetName;
            }
            else if (!string.IsNullOrEmpty(SnmpV2SetCommunityName))
            {
                setEncrypted = SimpleAesEncryptor.Encrypt(SnmpV2SetCommunityName, out var encSetName);
                config.Element("SnmpV2SetCommunityName").SetValue(encSetName);
                config.SetElementValue("SnmpV2SetCommunityNameEncrypted", setEncrypted);
                needsSave = true;
            }
            // Defaults to "Xadmin" when the element is absent or empty.
            SnmpV3AdministratorAccountName = ConfigOrDefault(config, "SnmpV3AdministratorAccountName", "Xadmin");
            SnmpV3AdministratorAccountPassword = ConfigOrDefault(config, "SnmpV3AdministratorAccountPassword", string.Empty);
            var v3Encrypted = ConfigOrDefault(config, "SnmpV3AdministratorAccountPasswordEncrypted", false);
            if (v3Encrypted)
            {
                v3Encrypted = !SimpleAesEncryptor.Decrypt(SnmpV3AdministratorAccountPassword, out string clearV3Password);
                SnmpV3AdministratorAccountPassword = clearV3Password;
            }
            else if (!string.IsNullOrEmpty(SnmpV3AdministratorAccountPassword))
            {
                v3Encrypted = SimpleAesEncryptor.Encrypt(SnmpV3AdministratorAccountPassword, out var encV3Name);
                config.Element("SnmpV3AdministratorAccountPassword").SetValue(encV3Name);
                config.SetElementValue("SnmpV3AdministratorAccountPasswordEncrypted", v3Encrypted);
                needsSave = true;
            }

            // A missing element parses the default SHA. Any text this case-sensitive TryParse does
            // not recognise, such as "sha", falls back to MD5.
            if (!Enum.TryParse(ConfigOrDefault(config, "SnmpV3AuthType", SnmpAuthType.SHA.ToString()), out SnmpAuthType snmpV3Auth))
            {
                snmpV3Auth = SnmpAuthType.MD5;
            }
            SnmpV3AuthType = snmpV3Auth;

            SnmpV3PrivacyPassword = ConfigOrDefault(config, "SnmpV3PrivacyPassword", string.Empty);
            var v3PrivacyEncrypted = ConfigOrDefault(config, "SnmpV3PrivacyPasswordEncrypted", false);
            if (v3PrivacyEncrypted)
            {
                v3PrivacyEncrypted = !SimpleAesEncryptor.Decrypt(SnmpV3PrivacyPassword, out string clearPass);
                SnmpV3PrivacyPassword = clearPass;
            }
            else if (!string.IsNullOrEmpty(SnmpV3PrivacyPassword))
            {
                v3PrivacyEncrypted = SimpleAesEncryptor.Encrypt(SnmpV3PrivacyPassword, out var encPass);
                config.Element("SnmpV3PrivacyPassword").SetValue(encPass);
                config.SetElementValue("SnmpV3PrivacyPasswordEncrypted", v3PrivacyEncrypted);
                needsSave = true;
            }
            // A missing element gives AES. Unrecognised text falls back to DES, using the same
            // rule as the auth type.
            if (!Enum.TryParse(ConfigOrDefault(config, "SnmpV3PrivacyType", SnmpPrivType.AES.ToString()), out SnmpPrivType snmpV3Priv))
            {
                snmpV3Priv = SnmpPrivType.DES;
            }
            SnmpV3PrivacyType = snmpV3Priv;
            // SNMPv3 is used unless the element says false.
            UseSnmpV3 = ConfigOrDefault(config, "UseSnmpV3", true);
            // The LDAP user name and group are plain values. Only the password takes part in the
            // encryption step below.
            LdapUsername = ConfigOrDefault(config, "LdapUsername", "");
            LdapGroup = ConfigOrDefault(config, "LdapGroup", "");
            LdapPassword = ConfigOrDefault(config, "LdapPassword", "");
            var ldapEncrypted = ConfigOrDefault(config, "LdapPasswordEncrypted", false);
            if (ldapEncrypted)
            {
                ldapEncrypted = !SimpleAesEncryptor.Decrypt(LdapPassword, out string clearLdapPassword);
                LdapPassword = clearLdapPassword;
            }
            else if (!string.IsNullOrEmpty(LdapPassword))
            {
                ldapEncrypted = SimpleAesEncryptor.Encrypt(LdapPassword, out var encLdapPassword);
                config.Element("LdapPassword").SetValue(encLdapPassword);
                config.SetElementValue("LdapPasswordEncrypted", ldapEncrypted);
                needsSave = true;
            }
            // These two paths come from AppDataLocator and not from the XML, so they do not depend
            // on configPath.
            MasterConfigFilePath = AppDataLocator.GetFile(Vendor.Obrefen, "MasterConfig.xml");
            RequireRebootDeviceFilePath = AppDataLocator.GetFile(Vendor.Obrefen, "RequireReboot.xml");
            // The ports default to 80 and 443 and password digest to true. A non-numeric port
            // throws through ConfigOrDefault.
            HttpPort = ConfigOrDefault(config, "HttpPort", 80);
            HttpsPort = ConfigOrDefault(config, "HttpsPort", 443);
            UsePasswordDigest = ConfigOrDefault(config, "UsePasswordDigest", true);
            // The file is saved to the same path it was loaded from. When every secret is already
            // flagged as encrypted, or empty, the file is not touched.
            if (needsSave)
            {
                xdoc.Save(obrefenConfigPath);
            }
        }
    }
}
