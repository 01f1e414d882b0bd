using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using SDKServicePointManager = DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager;
using SetupApplicationType = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType;

// Stand-in for the application requests of the DRADEVIO OpenAPI SDK's authentication library (a device
// SDK that can't be had here). Send switches the device, an MFP of the MFP stand-in (stubs/DradevioMfp)
// on the SDK's client port (CommonLibrary SDKServicePointManager.Client), into or out of relay
// authentication, or logs a user in at its panel, instead of sending OpenAPI SOAP. Only the members the
// callers use.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests
{
    /// <summary>
    /// The function a request names: callers give the common library's ApplicationType or the setup
    /// library's (the same device function codes).
    /// </summary>
    public struct RequestApplicationType
    {
        private readonly int m_Code;

        private RequestApplicationType(int code)
        {
            m_Code = code;
        }

        public static implicit operator RequestApplicationType(ApplicationType type) { return new RequestApplicationType((int)type); }
        public static implicit operator RequestApplicationType(SetupApplicationType type) { return new RequestApplicationType((int)type); }
        public static explicit operator int(RequestApplicationType type) { return type.m_Code; }
    }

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

    /// <summary>The function version a request speaks.</summary>
    public class FunctionVersionSetting
    {
        public RequestApplicationType ApplicationType = CommonLibrary.Facade.ApplicationType.Authentication;
        public int Major;
        public int Minor;
    }

    /// <summary>A request of the authentication library to an MFP; a refusal is kept in NackError.</summary>
    public abstract class AuthAppRequest
    {
        public ClientProtocolSetting ClientProtocol = new ClientProtocolSetting();
        public NackError NackError;

        public bool HasNackError { get { return NackError != null; } }

        /// <summary>Sends the operation on the SDK's client port, as the administrator when a password is given; false when refused.</summary>
        protected bool Call(string ipAddress, string operation, MfpMessage request, string adminPassword)
        {
            MfpConnection connection = new MfpConnection(ipAddress, SDKServicePointManager.Client.Port, SDKServicePointManager.Client.Ssl);
            connection.Timeout = SDKServicePointManager.Client.RequestTimeout;
            if (adminPassword != null)
            {
                connection.UserName = "Admin";
                connection.Password = adminPassword;
            }
            MfpMessage answer = connection.Call(operation, request);
            NackError = answer["result"] == "Ack" ? null : new NackError { ErrorCode = answer["code"], Description = answer["description"] };
            return NackError == null;
        }
    }

    /// <summary>Switches the device's user authentication to an external application, or back.</summary>
    public class ChangeAuthenticationSettingRequest : AuthAppRequest
    {
        public bool RelayAuthentication;
        public bool AllowBoxAdmin;
        public bool AllowPublicUser;
        public bool AllowChangePublicUserSetting;
        public bool LoginPublicUserAfterLogout;

        /// <summary>
        /// Sends the request as the administrator. Relay authentication needs a registered application
        /// of the named type; asking for the mode the device is already in is refused.
        /// </summary>
        public bool Send(string ipAddress, string adminPassword)
        {
            MfpMessage request = new MfpMessage();
            request["relay"] = RelayAuthentication.ToString();
            request["allowBoxAdmin"] = AllowBoxAdmin.ToString();
            request["allowPublicUser"] = AllowPublicUser.ToString();
            request["type"] = ((int)ClientProtocol.FunctionVersion.ApplicationType).ToString();
            return Call(ipAddress, "SetAuthentication", request, adminPassword);
        }
    }

    /// <summary>
    /// A network authentication device (card reader) logs a user in at the MFP's panel through the
    /// registered authentication application (number and ID), or with Completion false and
    /// ChangeBiometricRegistrationScreen opens the panel's registration screen for the card.
    /// </summary>
    public class AuthenticateUserWithNetworkDeviceRequest : AuthAppRequest
    {
        public AuthenticateUser User = new AuthenticateUser();
        public bool Completion;
        public bool ChangeBiometricRegistrationScreen;
        public bool EnableAuthenticationParameters;
        public CommonLibrary.Facade.DeviceInfos.AuthenticationDeviceInfo AuthenticationDevice;
        private readonly int m_ApplicationNo;
        private readonly string m_ApplicationID;

        public AuthenticateUserWithNetworkDeviceRequest(int applicationNo, string applicationID)
        {
            m_ApplicationNo = applicationNo;
            m_ApplicationID = applicationID;
        }

        public bool Send(string ipAddress)
        {
            MfpMessage request = new MfpMessage();
            request["no"] = m_ApplicationNo.ToString();
            request["id"] = m_ApplicationID;
            if (Completion)
                request["panelUser"] = User.UserName ?? string.Empty;
            if (AuthenticationDevice != null && ChangeBiometricRegistrationScreen)
                request["card"] = AuthenticationDevice.SerialNo ?? string.Empty;
            return Call(ipAddress, "NetworkLogin", request, null);
        }
    }
}
