using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using SDKServicePointManager = DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager;

// Stand-in for the panel requests of the DRADEVIO OpenAPI SDK's authentication library (a device SDK that
// can't be had here): an authentication application that signed a user in logs the user in at the device's
// panel (unlocking it), logs the user out (locking it) and shows the device's menu in the panel's browser
// session. Send goes to the MFP stand-in (stubs/DradevioMfp) on the SDK's client port as the administrator,
// instead of OpenAPI SOAP.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests
{
    public abstract class PanelRequest
    {
        /// <summary>Why the device refused the last Send.</summary>
        public string NackError = string.Empty;

        protected abstract string Operation { get; }

        protected virtual void Fill(MfpMessage request)
        {
        }

        public bool Send(string ipAddress, string adminPassword)
        {
            MfpConnection connection = new MfpConnection(ipAddress, SDKServicePointManager.Client.Port, SDKServicePointManager.Client.Ssl);
            connection.Timeout = SDKServicePointManager.Client.RequestTimeout;
            connection.UserName = "Admin";
            connection.Password = adminPassword ?? string.Empty;
            MfpMessage request = new MfpMessage();
            Fill(request);
            MfpMessage answer = connection.Call(Operation, request);
            NackError = answer["result"] == "Ack" ? string.Empty : answer["description"];
            return answer["result"] == "Ack";
        }
    }

    /// <summary>Logs the user the application authenticated in at the panel, which unlocks for the user.</summary>
    public class PanelLoginRequest : PanelRequest
    {
        public string UserName;
        public string DisplayName;

        protected override string Operation => "PanelLogin";

        protected override void Fill(MfpMessage request)
        {
            request["userName"] = UserName;
            request["displayName"] = DisplayName;
        }
    }

    /// <summary>Logs the panel's user out, which locks the panel.</summary>
    public class PanelLogoutRequest : PanelRequest
    {
        protected override string Operation => "PanelLogout";
    }

    /// <summary>Shows the device's menu in the panel's browser session.</summary>
    public class ShowMenuRequest : PanelRequest
    {
        public string BrowserSessionId;

        protected override string Operation => "ShowMenu";

        protected override void Fill(MfpMessage request)
        {
            request["session"] = BrowserSessionId;
        }
    }
}
