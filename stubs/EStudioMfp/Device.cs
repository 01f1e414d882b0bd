// Stand-in for an e-STUDIO MFP's OutputManagementService (the device's SOAP service that the Solvimex
// MDS site drives): `EStudioMfp.exe <dataFolder> [port] [admin] [password] [domain]` answers at
// http://127.0.0.1:<port>/OutputManagementService/ (port 49629, admin "admin"/"123456" by default) the
// operations the site calls, with the message types of 118's generated client:
// - getAuthenticationInfo: the device's domain (none unless given);
// - login: the TopAccess administrator's name and password give a session token, else a fault;
// - loginMDS: logs the MDS user in at the panel with its permissions and quota (a fault "Login user
//   already exists" when that user is logged in already);
// - changeEWBURL, selectScreen, setApplicationEnvironmentSetting, setQuotaManagementSetting (with a
//   session token in the request's header): the browser's page, the panel's screen, the browser's home page and shortcuts,
//   and the unit prices of copies.
// It keeps what it is told in <dataFolder>/state.txt (name=value lines, rewritten on each change).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using VelveTia.SolvimexSDK4._0._1.Proxy;

namespace EStudioMfp
{
    [ServiceContract(Namespace = "http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService")]
    public interface IOutputManagementService
    {
        [XmlSerializerFormat(SupportFaults = true), FaultContract(typeof(eBridgeServiceExceptionType))]
        [OperationContract(Action = Service.Actions + "getAuthenticationInfo", ReplyAction = "*")]
        getAuthenticationInfoResponse1 getAuthenticationInfo(getAuthenticationInfoRequest request);

        [XmlSerializerFormat(SupportFaults = true), FaultContract(typeof(eBridgeServiceExceptionType))]
        [OperationContract(Action = Service.Actions + "login", ReplyAction = "*")]
        loginResponse1 login(loginRequest request);

        [XmlSerializerFormat(SupportFaults = true), FaultContract(typeof(eBridgeServiceExceptionType))]
        [OperationContract(Action = Service.Actions + "loginMDS", ReplyAction = "*")]
        loginMDSResponse1 loginMDS(loginMDSRequest request);

        [XmlSerializerFormat(SupportFaults = true), FaultContract(typeof(eBridgeServiceExceptionType))]
        [OperationContract(Action = Service.Actions + "changeEWBURL", ReplyAction = "*")]
        changeEWBURLResponse1 changeEWBURL(changeEWBURLRequest request);

        [XmlSerializerFormat(SupportFaults = true), FaultContract(typeof(eBridgeServiceExceptionType))]
        [OperationContract(Action = Service.Actions + "selectScreen", ReplyAction = "*")]
        selectScreenResponse1 selectScreen(selectScreenRequest request);

        [XmlSerializerFormat(SupportFaults = true), FaultContract(typeof(eBridgeServiceExceptionType))]
        [OperationContract(Action = Service.Actions + "setApplicationEnvironmentSetting", ReplyAction = "*")]
        setApplicationEnvironmentSettingResponse1 setApplicationEnvironmentSetting(setApplicationEnvironmentSettingRequest request);

        [XmlSerializerFormat(SupportFaults = true), FaultContract(typeof(eBridgeServiceExceptionType))]
        [OperationContract(Action = Service.Actions + "setQuotaManagementSetting", ReplyAction = "*")]
        setQuotaManagementSettingResponse1 setQuotaManagementSetting(setQuotaManagementSettingRequest request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = false)]
    public class Service : IOutputManagementService
    {
        public const string Actions = "http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/";
        private readonly string folder, admin, password, domain;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly SortedDictionary<string, string> state = new SortedDictionary<string, string>();

        public Service(string folder, string admin, string password, string domain)
        {
            this.folder = folder;
            this.admin = admin;
            this.password = password;
            this.domain = domain;
        }

        private void Keep(string name, string value)
        {
            state[name] = value ?? string.Empty;
            File.WriteAllLines(Path.Combine(folder, "state.txt"), state.Select(s => s.Key + "=" + s.Value));
        }

        /// <summary>A fault of the device's e-BridgeServiceException kind.</summary>
        private static FaultException Fault(string message)
        {
            return new FaultException<eBridgeServiceExceptionType>(new eBridgeServiceExceptionType(), new FaultReason(message));
        }

        /// <summary>
        /// Checks the session token of the request's sessionHeader: the text of the header's token
        /// element, however the client serialized the header's type.
        /// </summary>
        private void CheckSession()
        {
            MessageHeaders headers = OperationContext.Current.IncomingMessageHeaders;
            int index = headers.FindHeader("sessionHeader", "http://www.solvimextec.co.jp/e-STUDIO/Common");
            string token = null;
            if (index >= 0)
                using (XmlReader reader = headers.GetReaderAtHeader(index))
                    while (reader.Read())
                        if (reader.NodeType == XmlNodeType.Text)
                            token = reader.Value;
            if (token == null || !tokens.Contains(token))
                throw Fault("Invalid session token");
        }

        public getAuthenticationInfoResponse1 getAuthenticationInfo(getAuthenticationInfoRequest request)
        {
            return new getAuthenticationInfoResponse1
            {
                getAuthenticationInfoResponse = new getAuthenticationInfoResponse
                {
                    AuthenticationInfo = new authenticationInfoType { DomainName = string.IsNullOrEmpty(domain) ? new string[0] : new[] { domain } }
                }
            };
        }

        public loginResponse1 login(loginRequest request)
        {
            userAuthenticationType user = request.login == null ? null : request.login.Authentication;
            if (user == null || user.LoginName != admin || user.Password != password || (user.Domain ?? string.Empty) != (domain ?? string.Empty))
                throw Fault("Authentication failed");
            string token = Guid.NewGuid().ToString("N");
            tokens.Add(token);
            return new loginResponse1 { loginResponse = new loginResponse { Token = new sessionTokenType { Token = token } } };
        }

        public loginMDSResponse1 loginMDS(loginMDSRequest request)
        {
            mDSUserInfoType user = request.loginMDS == null ? null : request.loginMDS.MDSUserInfo;
            operationResultType result = operationResultType.failure;
            if (user != null && !string.IsNullOrEmpty(user.Name))
            {
                string current;
                if (state.TryGetValue("MDSUser", out current) && current == user.Name)
                    throw Fault("Login user already exists");
                Keep("MDSUser", user.Name);
                Keep("MDSEMail", user.EMailId);
                Keep("MDSPermissions", string.Join(",", user.PermissionList ?? new string[0]));
                Keep("MDSBalance", user.Quota != null && user.Quota.Total != null && user.Quota.Total.Enable ? user.Quota.Total.Balance : string.Empty);
                result = operationResultType.success;
            }
            return new loginMDSResponse1 { loginMDSResponse = new loginMDSResponse { Response = new responseType { Result = result } } };
        }

        public changeEWBURLResponse1 changeEWBURL(changeEWBURLRequest request)
        {
            CheckSession();
            // A real device's browser would go to this URL. Here the URL is only written to
            // state.txt.
            Keep("EWBURL", request.changeEWBURL.URL);
            return new changeEWBURLResponse1 { changeEWBURLResponse = new changeEWBURLResponse() };
        }

        public selectScreenResponse1 selectScreen(selectScreenRequest request)
        {
            CheckSession();
            if (!state.ContainsKey("MDSUser"))
                throw Fault("No user is logged in");
            Keep("Screen", request.selectScreen.ScreenType);
            return new selectScreenResponse1 { selectScreenResponse = new selectScreenResponse() };
        }

        public setApplicationEnvironmentSettingResponse1 setApplicationEnvironmentSetting(setApplicationEnvironmentSettingRequest request)
        {
            CheckSession();
            eWBEnvironmentSettingType ewb = request.setApplicationEnvironmentSetting.ApplicationEnvironmentSetting as eWBEnvironmentSettingType;
            if (ewb == null)
                throw Fault("Unsupported application environment setting");
            Keep("EWBHomePage", ewb.HomePage);
            Keep("EWBTrustedServers", string.Join(",", ewb.TrustedServerList ?? new string[0]));
            Keep("EWBShortcuts", string.Join(",", (ewb.URLList ?? new uRLSettingType[0]).Select(u => u.ID + ":" + u.Name + ":" + u.HardKey + ":" + u.Address)));
            return new setApplicationEnvironmentSettingResponse1 { setApplicationEnvironmentSettingResponse = new setApplicationEnvironmentSettingResponse() };
        }

        public setQuotaManagementSettingResponse1 setQuotaManagementSetting(setQuotaManagementSettingRequest request)
        {
            CheckSession();
            jobQuotaType quota = request.setQuotaManagementSetting.QuotaManagementSetting.Item;
            Keep("QuotaEnabled", quota.Enable.ToString());
            Keep("QuotaType", quota.Print.Type);
            Keep("QuotaBlack", quota.Print.Black.Small + "/" + quota.Print.Black.Large);
            Keep("QuotaTwinColor", quota.Print.TwinColor.Small + "/" + quota.Print.TwinColor.Large);
            Keep("QuotaFullColor", quota.Print.FullColor.Small + "/" + quota.Print.FullColor.Large);
            return new setQuotaManagementSettingResponse1
            {
                setQuotaManagementSettingResponse = new setQuotaManagementSettingResponse { Result = operationResultType.success }
            };
        }

        public static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";
            int port = args.Length > 1 ? int.Parse(args[1]) : 49629;
            Directory.CreateDirectory(folder);
            Service service = new Service(folder, args.Length > 2 ? args[2] : "admin", args.Length > 3 ? args[3] : "123456", args.Length > 4 ? args[4] : null);
            using (ServiceHost host = new ServiceHost(service, new Uri("http://127.0.0.1:" + port + "/OutputManagementService/")))
            {
                host.AddServiceEndpoint(typeof(IOutputManagementService), new BasicHttpBinding(), "");
                host.Open();
                Console.WriteLine("e-STUDIO MFP stand-in at http://127.0.0.1:" + port + "/OutputManagementService/");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
