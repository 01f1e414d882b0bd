using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;

// Stand-in for the authentication-mode request of the DRADEVIO OpenAPI SDK's authentication library
// (a device SDK that can't be had here). Send switches the in-memory device
// (CommonLibrary.DeviceModel.MfpDevice) into or out of relay authentication instead of sending
// OpenAPI SOAP. Only the members the callers use.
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
            MfpDevice device = MfpDevice.Find(ipAddress);
            if (device == null)
                return Refuse("No answer from " + ipAddress + ".");
            if (!device.IsAdmin(adminPassword))
                return Refuse("The administrator password is wrong.");
            lock (device)
            {
                if (device.RelayAuthentication == RelayAuthentication)
                    return Refuse("Relay authentication is Already " + (RelayAuthentication ? "on." : "off."));
                if (RelayAuthentication)
                {
                    bool registered = false;
                    string type = ((int)ClientProtocol.FunctionVersion.ApplicationType).ToString();
                    foreach (MfpApplication application in device.Applications)
                        registered |= application.ApplicationType == type;
                    if (!registered)
                        return Refuse("No " + ClientProtocol.FunctionVersion.ApplicationType + " application is registered.");
                }
                device.RelayAuthentication = RelayAuthentication;
                device.AllowBoxAdmin = AllowBoxAdmin;
                device.AllowPublicUser = AllowPublicUser;
            }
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
