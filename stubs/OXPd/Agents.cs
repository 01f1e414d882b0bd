using System.ServiceModel;
using System.Xml.Serialization;
using OXPd.Common;
using OXPd.Domain.Security;

// Stand-in for the HP OXPd device SDK: the agent services a server hosts and the device calls (SOAP over
// HTTP, the SDK's records as XML), with their results.
namespace OXPd.Domain.Security
{
    public enum AuthenticationType
    {
        Custom,
        NetworkAuthentication
    }

    public class AuthenticatedUserInfo
    {
        public AuthenticationType authenticationType;
        public string displayName;
        public string emailAddress;
        public string exchangeMailboxUri;
        public string fullyQualifiedUserName;
        public string homeFolderPath;
        public KeyValuePair[] keyValuePairs;
        public string ldapBindUser;
        public string ndsContext;
        public string ndsTreeName;
        public string sAMAccountName;
        public string sidString;
        public string userDomain;
        public string userName;
        public string userPrincipalName;
    }

    public class UserOverrides
    {
        public string faxBillingCode;
    }

    public class UserPreferences
    {
        /// <summary>The application the device opens once the user is signed in.</summary>
        public string autoLaunchAppAccessPointId;
        public string languageCode;
    }

    /// <summary>Who signed in, as the authentication agent tells the device.</summary>
    public class AuthenticationInfo
    {
        public AuthenticatedUserInfo authenticatedUserInfo;
        public string password;
        public string opaqueAuthenticationToken;
        public string browserCookie;
        public UserOverrides userOverrides;
        public UserPreferences userPreferences;
    }
}

namespace OXPd.Service.AuthenticationAgent
{
    /// <summary>The agent's answer before the device prompts; each code has two names that mean the same.</summary>
    public enum PrePromptResultCode
    {
        /// <summary>The user is signed in with the result's authentication info.</summary>
        Success,
        [XmlIgnore] OK = Success,
        /// <summary>The device shows the agent's prompt page.</summary>
        ProceedToPrompt,
        [XmlIgnore] Continue = ProceedToPrompt,
        Error,
        ReleaseAllPrintJobs
    }

    /// <summary>The agent's answer once the prompt page is done; each code but Error has two names that mean the same.</summary>
    public enum PostPromptResultCode
    {
        Success,
        [XmlIgnore] OK = Success,
        Failure,
        [XmlIgnore] Cancel = Failure,
        Error
    }

    public class PrePromptResult
    {
        public PrePromptResultCode resultCode;
        public AuthenticationInfo authenticationInfo;
        public string failureMessage;
    }

    public class PostPromptResult
    {
        public PostPromptResultCode resultCode;
        public AuthenticationInfo authenticationInfo;
        public string failureMessage;
    }

    /// <summary>Signs users in at the device: before its prompt, after it, and hears of each sign-out.</summary>
    [ServiceContract(Namespace = "urn:oxpd:1.7:service:authenticationAgent")]
    [XmlSerializerFormat]
    public interface IAuthenticationAgentService
    {
        [OperationContract]
        PrePromptResult GetPrePromptResult(string authenticationContextId, string languageCode, string serverContextId);

        [OperationContract]
        PostPromptResult GetPostPromptResult(string authenticationContextId, string languageCode, string serverContextId);

        [OperationContract]
        void SignOutNotification(string authenticationContextId, string serverContextId);
    }
}

namespace OXPd.Service.AuthorizationAgent
{
    /// <summary>The signed-in user the device asks permissions for.</summary>
    public class UserAuthorizationData
    {
        public AuthenticatedUserInfo authenticatedUserInfo;
    }

    public class UserAuthorizationResult
    {
        /// <summary>The ids of the device's permissions the user has.</summary>
        public string[] userPermissionSet;
        public UserOverrides authorizedUserOverrides;
    }

    public class ChangeNotificationEventData
    {
    }

    [ServiceContract(Namespace = "urn:oxpd:1.7:service:authorizationAgent")]
    [XmlSerializerFormat]
    public interface IAuthorizationAgentService
    {
        [OperationContract]
        UserAuthorizationResult AuthorizeUser(UserAuthorizationData userAuthorizationData, string serverContextId);

        [OperationContract]
        void ChangeNotification(ChangeNotificationEventData changeNotificationEventData, string serverContextId);
    }
}

namespace OXPd.Service.StatisticsAgent
{
    public enum Ack
    {
        ACK_COMPLETE,
        ACK_RETRY
    }

    /// <summary>Takes the statistics of the device's jobs; the payloads are the Domain.Statistics data as XML.</summary>
    [ServiceContract(Namespace = "urn:oxpd:1.7:service:statisticsAgent")]
    [XmlSerializerFormat]
    public interface IStatisticsAgentService
    {
        [OperationContract]
        Ack EndJobNotification(string deviceId, string jobId, uint ordinal, XMLElementContainer payload, string serverContextId);

        [OperationContract]
        void PrintedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId);

        [OperationContract]
        void ScannedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId);
    }
}

namespace OXPd.Service.AccessoriesCallback
{
    /// <summary>Takes what an owned accessory (a card reader) read at the device.</summary>
    [ServiceContract(Namespace = "urn:oxpd:1.7:service:accessoriesCallback")]
    [XmlSerializerFormat]
    public interface IAccessoriesCallbackService
    {
        [OperationContract]
        void AccessoryDataNotification(int vendorId, int productId, string data, string serverContextId);
    }
}
