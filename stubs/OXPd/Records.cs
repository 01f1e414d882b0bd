using OXPd.Common;

// Stand-in for the HP OXPd device SDK: the records a server registers at a device (see Proxies.cs).
namespace OXPd.Service.Accessories
{
    /// <summary>A USB accessory (card reader) whose data the device sends to the callback.</summary>
    public class OwnedAccessoryRecord
    {
        public int vendorId;
        public int productId;
        public string serialNumber;
        public string serverContextId;
        public WebResourceWithTimeout callback;
    }
}

namespace OXPd.Service.Statistics
{
    public enum PersistenceFrequency
    {
        session,
        job
    }

    /// <summary>An agent the device sends each finished job's statistics to.</summary>
    public class StatisticsAgentRecord
    {
        public string id;
        public string name;
        public LocalizedString[] localizedName;
        public LocalizedString[] localizedDescription;
        public string serverContextId;
        public PersistenceFrequency dataPersistenceFrequency;
        public bool enablePrintedSheetDeliveredNotification;
        public bool enableScannedSheetDeliveredNotification;
        public bool ackRequiredForDelete;
        public WebResourceWithTimeoutAndRetry statisticsAgent;
    }
}

namespace OXPd.Service.Authorization
{
    /// <summary>The device's authorization: the agent that gives a signed-in user's permissions, and the guest's.</summary>
    public class ProxyConfiguration
    {
        public string id;
        public string name;
        public LocalizedString[] localizedName;
        public LocalizedString[] localizedDescription;
        public string serverContextId;
        public WebResourceWithTimeout authorizationAgent;
        public bool addNewPermissionToGuestPermissionSet;
        public bool enableSignInChoice;
        public string[] guestPermissionSet;
        public OXPd.Domain.Security.UserOverrides guestUserOverrides;
        public bool enableChangeNotification;
        public int changeNotificationMaxRetries;
        public int changeNotificationRetryInterval;
        /// <summary>The id of the authentication agent the device signs in with.</summary>
        public string defaultSignInMethod;
    }
}

namespace OXPd.Service.Authentication
{
    /// <summary>An agent the device asks to sign a user in, with the page it shows when the agent wants a prompt.</summary>
    public class AuthenticationAgentRecord
    {
        public string id;
        public string name;
        public LocalizedString[] localizedName;
        public LocalizedString[] localizedDescription;
        public string serverContextId;
        public WebResourceWithTimeout authenticationAgent;
        public bool enablePrePromptCheck;
        public BrowserTargetCommon userPromptTarget;
        public bool enableSignoutNotification;
        public int signoutNotificationMaxRetries;
        public int signoutNotificationRetryInterval;
    }
}
