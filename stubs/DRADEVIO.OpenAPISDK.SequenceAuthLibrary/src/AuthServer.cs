/*
 * Routes three kinds of device request to the application's own events. A login whose Screen is
 * null, a screen request whose EventInfo.Type is neither "1" nor "2", and a data request whose
 * Screen.Type is not "1", "2" or "3" all go to the base handler. Each routed request builds event
 * args with the settings GetApplicationSettingInfo gives for the sender's address, raises the
 * event, and replies with the handler's BaseObject if it set one, else with the response converted
 * by its ToRes. When no handler is registered, the reply is a Nack ApplicationError naming the
 * event. The other types hold the user, the function limits, the credit and the charge prices
 * these answers carry; ToUserInfo passes on only the address string of the mail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqAuthenticateNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetDataNS;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;

// Stand-in for the authentication server of the DRADEVIO OpenAPI SDK's authentication library (a device
// SDK that can't be had here), on 061's AuthServerBase: besides the base's events it raises the login on
// the application's own authentication screen (UserAuthenticate: a name and password, or a card) and the
// screens around it (a pressed control's screen, a message or custom screen's items, the user
// registration screen and its items), and its answers carry the user, the limits of the functions, the
// credit and the charge settings. The requests come from the authentication panel of an MFP of the MFP
// stand-in (stubs/DradevioMfp/AuthPanel.cs). Also the facade's user, limitation and credit types and its
// charge settings. Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade
{
    public enum AuthenticationServerType { Device, Server }

    /// <summary>Which server authenticated the user, as the panel shows it.</summary>
    public class AuthenticationServerInfo
    {
        public string ServerName;
        public AuthenticationServerType ServerType;
    }

    /// <summary>The colour functions a user may use.</summary>
    public class ColorLimitationInfo
    {
        public bool AllowPrint, AllowPrintSend, AllowCopy, AllowScan, AllowFax;
    }

    /// <summary>The functions a user may use.</summary>
    public class FunctionLimitationInfo
    {
        public bool AllowPrint, AllowPrintSend, AllowColorPrint, AllowCopy, AllowScan, AllowScanToUsb, AllowFax, AllowColorSend, AllowBox,
            AllowAddressManualInput, AllowUsbMemoryReading, AllowWebBrowser;
        public ColorLimitationInfo ColorLimitation = new ColorLimitationInfo();
    }

    /// <summary>The money a user may spend: Enabled, what remains of it and what was lent.</summary>
    public class ChargeInfo
    {
        public bool Enabled;
        public decimal Remaining;
        public decimal Rental;
    }

    public class CreditInfo
    {
        public ChargeInfo Charge = new ChargeInfo();
    }

    public class CounterTicketTotalInfo
    {
        public decimal Remaining;
    }

    /// <summary>A counter ticket (a count of pages a user may print).</summary>
    public class CounterTicketInfo
    {
        public CounterTicketTotalInfo Total = new CounterTicketTotalInfo();
    }

    /// <summary>The user a login answers with, as the device gets it.</summary>
    public class UserInfo
    {
        public string UserID, UserName, TrackID, TrackName, EmailAddress, HelloMessage;
        public FunctionLimitationInfo FunctionLimitation;
        public CreditInfo Credit;
    }

    /// <summary>An authenticated user: account, track, mail, limits of the functions, credit and counter ticket.</summary>
    public class AuthenticateUser
    {
        public string UserID, UserName, UserPassword, TrackID, TrackName, HelloMessage, ScanToHomeDirectory;
        public MailAddress EmailAddress;
        public FunctionLimitationInfo FunctionLimitation = new FunctionLimitationInfo();
        public CreditInfo Credit = new CreditInfo();
        public CounterTicketInfo CounterTicket = new CounterTicketInfo();

        public UserInfo ToUserInfo()
        {
            return new UserInfo
            {
                UserID = UserID, UserName = UserName, TrackID = TrackID, TrackName = TrackName, HelloMessage = HelloMessage,
                EmailAddress = EmailAddress == null ? null : EmailAddress.Address, FunctionLimitation = FunctionLimitation, Credit = Credit
            };
        }
    }

    public class PanelScreenResponse : GetScreenResponse
    {
        public PanelScreen PanelScreen;
        protected override ResGetScreen ToRes() { ResGetScreen response = base.ToRes(); response.PanelScreen = PanelScreen; return response; }
    }

    public class UserRegistrationScreenResponse : GetScreenResponse
    {
        public UserRegistrationScreen UserRegistrationScreen;
        protected override ResGetScreen ToRes() { ResGetScreen response = base.ToRes(); response.PanelScreen = UserRegistrationScreen; return response; }
    }

    public class MessageScreenItemsResponse : GetDataResponse
    {
        public string Text;
        protected override ResGetData ToRes() { ResGetData response = base.ToRes(); response.Text = Text; return response; }
    }

    public class InputControlsResponse : GetDataResponse
    {
        public List<InputControl> InputControls = new List<InputControl>();
        protected override ResGetData ToRes() { ResGetData response = base.ToRes(); response.InputControls = InputControls; return response; }
    }

    /// <summary>The application's authentication screen as the user submitted it.</summary>
    public class AuthenticationScreenRequest
    {
        public string ScreenID;
        public InputControlValueCollection InputControlValues = new InputControlValueCollection();
    }

    /// <summary>A login on the application's authentication screen: the values entered, or a card (CardType not 0) and its data.</summary>
    public class UserAuthenticateRequest
    {
        public ReqAuthenticate BaseObject;
        public AuthenticationScreenRequest AuthenticationScreen = new AuthenticationScreenRequest();
        public int CardType;
        public Stream AuthenticationData;
        public PanelLanguage Language;

        public UserAuthenticateRequest(ReqAuthenticate request)
        {
            BaseObject = request;
            AuthenticationScreen.ScreenID = request.Screen.ID;
            foreach (InputControlValue value in request.InputControlValues ?? new List<InputControlValue>())
                AuthenticationScreen.InputControlValues.Add(value);
            CardType = Convert.ToInt32(request.CardType);
            AuthenticationData = new MemoryStream(request.AuthenticationData ?? new byte[0]);
            Language = request.Language;
        }
    }

    public class UserAuthenticateEventArgs : AuthDevRequestEventArgs<ReqAuthenticate, AuthenticateResponse>
    {
        public new UserAuthenticateRequest Request;
        public UserAuthenticateEventArgs(string ip, string id, FunctionVersion v, ReqAuthenticate r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { Request = new UserAuthenticateRequest(r); }
    }

    public class PanelScreenRequestEventArgs : AuthDevRequestEventArgs<ReqGetScreen, PanelScreenResponse>
    { public PanelScreenRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetScreen r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class UserRegistrationScreenRequestEventArgs : AuthDevRequestEventArgs<ReqGetScreen, UserRegistrationScreenResponse>
    { public UserRegistrationScreenRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetScreen r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class MessageScreenItemsRequestEventArgs : AuthDevRequestEventArgs<ReqGetData, MessageScreenItemsResponse>
    { public MessageScreenItemsRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetData r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CustomAuthenticationScreenItemsRequestEventArgs : AuthDevRequestEventArgs<ReqGetData, InputControlsResponse>
    { public CustomAuthenticationScreenItemsRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetData r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class UserRegistrationScreenItemsRequestEventArgs : AuthDevRequestEventArgs<ReqGetData, InputControlsResponse>
    { public UserRegistrationScreenItemsRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetData r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }

    public delegate void UserAuthenticateEventHandler(object sender, UserAuthenticateEventArgs e);
    public delegate void PanelScreenRequestEventHandler(object sender, PanelScreenRequestEventArgs e);
    public delegate void UserRegistrationScreenRequestEventHandler(object sender, UserRegistrationScreenRequestEventArgs e);
    public delegate void MessageScreenItemsRequestEventHandler(object sender, MessageScreenItemsRequestEventArgs e);
    public delegate void CustomAuthenticationScreenItemsRequestEventHandler(object sender, CustomAuthenticationScreenItemsRequestEventArgs e);
    public delegate void UserRegistrationScreenItemsRequestEventHandler(object sender, UserRegistrationScreenItemsRequestEventArgs e);

    /// <summary>The authentication server of an application with its own authentication screen, for the MFP at the address ("_@_ANY_DEVICE_@_" for every one).</summary>
    public class AuthServer : AuthServerBase
    {
        public event UserAuthenticateEventHandler UserAuthenticate;
        public event PanelScreenRequestEventHandler PanelScreenRequest;
        public event UserRegistrationScreenRequestEventHandler UserRegistrationScreenRequest;
        public event MessageScreenItemsRequestEventHandler MessageScreenItemsRequest;
        public event CustomAuthenticationScreenItemsRequestEventHandler CustomAuthenticationScreenItemsRequest;
        public event UserRegistrationScreenItemsRequestEventHandler UserRegistrationScreenItemsRequest;

        public AuthServer(string ipAddress) : base(ipAddress, ApplicationType.AuthenticationServer) { }

        private static TRes Refusal<TRes>(string eventName) where TRes : IF.Common.ResponseMessage, new()
        {
            return new TRes { Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:" + eventName + " event") };
        }

        /// <summary>A login on a screen is the application's; other logins go as the base routes them.</summary>
        protected override void OnEventAuthenticate(object sender, AuthenticateEventArgs e)
        {
            if (e.Request.Screen == null)
            {
                base.OnEventAuthenticate(sender, e);
                return;
            }
            if (UserAuthenticate == null)
            {
                e.Response = Refusal<ResAuthenticate>("UserAuthenticate");
                return;
            }
            UserAuthenticateEventArgs args = new UserAuthenticateEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, GetApplicationSettingInfo(e.IPAddress));
            UserAuthenticate(this, args);
            e.Response = args.Response.BaseObject ?? args.Response.ToResAuthenticate();
        }

        protected override void OnEventGetScreen(object sender, GetScreenEventArgs e)
        {
            AuthApplicationSettingInfo setting = GetApplicationSettingInfo(e.IPAddress);
            if (e.Request.EventInfo.Type == "1")
            {
                if (UserRegistrationScreenRequest == null)
                {
                    e.Response = Refusal<ResGetScreen>("UserRegistrationScreenRequest");
                    return;
                }
                UserRegistrationScreenRequestEventArgs args = new UserRegistrationScreenRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, setting);
                UserRegistrationScreenRequest(this, args);
                e.Response = args.Response.BaseObject ?? args.Response.ToResGetScreen();
            }
            else if (e.Request.EventInfo.Type == "2")
            {
                if (PanelScreenRequest == null)
                {
                    e.Response = Refusal<ResGetScreen>("PanelScreenRequest");
                    return;
                }
                PanelScreenRequestEventArgs args = new PanelScreenRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, setting);
                PanelScreenRequest(this, args);
                e.Response = args.Response.BaseObject ?? args.Response.ToResGetScreen();
            }
            else
                base.OnEventGetScreen(sender, e);
        }

        protected override void OnEventGetData(object sender, GetDataEventArgs e)
        {
            AuthApplicationSettingInfo setting = GetApplicationSettingInfo(e.IPAddress);
            string device = e.Request.DeviceInformation.DeviceID;
            switch (e.Request.Screen.Type)
            {
                case "1":
                    MessageScreenItemsRequestEventArgs message = new MessageScreenItemsRequestEventArgs(e.IPAddress, device, e.FunctionVersion, e.Request, setting);
                    if (MessageScreenItemsRequest != null)
                        MessageScreenItemsRequest(this, message);
                    e.Response = MessageScreenItemsRequest == null ? Refusal<ResGetData>("MessageScreenItemsRequest") : message.Response.BaseObject ?? message.Response.ToResGetData();
                    break;
                case "2":
                    CustomAuthenticationScreenItemsRequestEventArgs custom = new CustomAuthenticationScreenItemsRequestEventArgs(e.IPAddress, device, e.FunctionVersion, e.Request, setting);
                    if (CustomAuthenticationScreenItemsRequest != null)
                        CustomAuthenticationScreenItemsRequest(this, custom);
                    e.Response = CustomAuthenticationScreenItemsRequest == null ? Refusal<ResGetData>("CustomAuthenticationScreenItemsRequest") : custom.Response.BaseObject ?? custom.Response.ToResGetData();
                    break;
                case "3":
                    UserRegistrationScreenItemsRequestEventArgs items = new UserRegistrationScreenItemsRequestEventArgs(e.IPAddress, device, e.FunctionVersion, e.Request, setting);
                    if (UserRegistrationScreenItemsRequest != null)
                        UserRegistrationScreenItemsRequest(this, items);
                    e.Response = UserRegistrationScreenItemsRequest == null ? Refusal<ResGetData>("UserRegistrationScreenItemsRequest") : items.Response.BaseObject ?? items.Response.ToResGetData();
                    break;
                default:
                    base.OnEventGetData(sender, e);
                    break;
            }
        }
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.ChargeSettings
{
    public enum PaperType { Plain }

    public class SimplexDuplexCharge { public decimal Simplex, Duplex; }

    /// <summary>The price of a page by its colour, simplex and duplex.</summary>
    public class ColorCharge
    {
        public SimplexDuplexCharge Black = new SimplexDuplexCharge(), FullColor = new SimplexDuplexCharge(),
            MonoColor = new SimplexDuplexCharge(), NoImage = new SimplexDuplexCharge();
    }

    /// <summary>The prices of a document size (its ID) on the papers listed.</summary>
    public class DocumentChargeSetting
    {
        public int ID;
        public ColorCharge Color = new ColorCharge();
        public List<PaperType> Papers = new List<PaperType>();

        public DocumentChargeSetting() { }
        public DocumentChargeSetting(int id) { ID = id; }
    }

    /// <summary>The prices of any other document size.</summary>
    public class GeneralDocumentChargeSetting
    {
        public int ID;
        public ColorCharge Color = new ColorCharge();

        public GeneralDocumentChargeSetting() { }
        public GeneralDocumentChargeSetting(int id) { ID = id; }
    }

    public class ScanCharge { public decimal NetworkFax, Pull, Push; }

    public class ScanColorCharge { public ScanCharge Black = new ScanCharge(), FullColor = new ScanCharge(), GrayScale = new ScanCharge(); }

    public class ScanDocumentChargeSetting
    {
        public int ID;
        public ScanColorCharge ColorType = new ScanColorCharge();
    }

    public class FaxDocumentChargeSetting
    {
        public int ID;
        public decimal Standard, Fine, SuperFine, UltraFine;
    }

    public class FunctionChargeSetting
    {
        public bool Enabled;
        public List<DocumentChargeSetting> Documents = new List<DocumentChargeSetting>();
        public List<GeneralDocumentChargeSetting> GeneralDocuments = new List<GeneralDocumentChargeSetting>();
    }

    public class ScanChargeSetting
    {
        public bool Enabled;
        public List<ScanDocumentChargeSetting> Documents = new List<ScanDocumentChargeSetting>();
    }

    public class FaxChargeSetting
    {
        public bool Enabled;
        public List<FaxDocumentChargeSetting> Documents = new List<FaxDocumentChargeSetting>();
        public decimal Communication;
        public decimal Connect;
    }

    /// <summary>What the device charges for each function, as the authentication application sets it.</summary>
    public class ChargeSettingInfo
    {
        public FunctionChargeSetting Copy = new FunctionChargeSetting(), Print = new FunctionChargeSetting();
        public ScanChargeSetting Scan = new ScanChargeSetting();
        public FaxChargeSetting FaxLine1 = new FaxChargeSetting(), FaxLine2 = new FaxChargeSetting(), FaxLine3 = new FaxChargeSetting(), FaxLine4 = new FaxChargeSetting();
    }
}
