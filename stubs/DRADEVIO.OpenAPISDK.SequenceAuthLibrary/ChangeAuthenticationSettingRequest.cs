using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using SDKServicePointManager = DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;

// Stand-in for the authentication-mode request of the DRADEVIO OpenAPI SDK's authentication library
// (a device SDK that can't be had here). Send switches the device, an MFP of the MFP stand-in
// (stubs/DradevioMfp) on the SDK's client port (CommonLibrary SDKServicePointManager.Client), into or
// out of relay authentication instead of sending OpenAPI SOAP. Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests
{
    /// <summary>Switches the device's user authentication to an external application, or back.</summary>
    public class ChangeAuthenticationSettingRequest
    {
        public bool RelayAuthentication;
        public bool AllowBoxAdmin;
        public bool AllowPublicUser;
        public ClientProtocolSetting ClientProtocol = new ClientProtocolSetting();
        /// <summary>Why the device refused the last Send.</summary>
        public string NackError = string.Empty;

        public class ClientProtocolSetting
        {
            public OpenAPIAuthenticationSetting OpenAPIAuthentication = new OpenAPIAuthenticationSetting();
            public FunctionVersionSetting FunctionVersion = new FunctionVersionSetting();
        }

        public class OpenAPIAuthenticationSetting
        {
            public string LoginName;
            public string Password;
        }

        /// <summary>The authentication application the device relays to.</summary>
        public class FunctionVersionSetting
        {
            public ApplicationType ApplicationType;
            public int Major;
            public int Minor;
        }

        /// <summary>
        /// Sends the request as the administrator. Relay authentication needs a registered application
        /// of the named type; asking for the mode the device is already in is refused.
        /// </summary>
        public bool Send(string ipAddress, string adminPassword)
        {
            MfpConnection connection = new MfpConnection(ipAddress, SDKServicePointManager.Client.Port, SDKServicePointManager.Client.Ssl);
            connection.Timeout = SDKServicePointManager.Client.RequestTimeout;
            connection.UserName = "Admin";
            connection.Password = adminPassword;
            MfpMessage request = new MfpMessage();
            request["relay"] = RelayAuthentication.ToString();
            request["allowBoxAdmin"] = AllowBoxAdmin.ToString();
            request["allowPublicUser"] = AllowPublicUser.ToString();
            request["type"] = ((int)ClientProtocol.FunctionVersion.ApplicationType).ToString();
            MfpMessage answer = connection.Call("SetAuthentication", request);
            if (answer["result"] != "Ack")
                return Refuse(answer["description"]);
            NackError = string.Empty;
            return true;
        }

        private bool Refuse(string error)
        {
            NackError = error;
            return false;
        }
    }
}
