using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.ChargeSettings;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqAuthenticateNS;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;

// Stand-in for the authentication panel of a DRADEVIO (Konica) MFP (a device that can't be had here): a
// user's login at a device of the MFP stand-in, sent as the MFP sends it to the authentication
// application's receive port (function 5), from the device's address, and what the user does then. Steps:
//   login screen=<id> <control>=<value>...   log in on the application's screen with the values entered
//   login screen=<id> card=<hex>             log in with a card (its bytes in hex) on that screen
//   copy pages=<n> [color=yes] [size=A3|A4|A5] [duplex=yes]   copy as the logged-in user (a job-log record)
//   logout                                   log out (the device notifies the application)
// After a login the panel asks the application, as the MFP does, for the user's limits of the functions,
// credit and the charge settings, and shows them.
namespace DradevioMfp
{
    public class AuthPanel
    {
        private static readonly Dictionary<string, int[]> s_Sizes = new Dictionary<string, int[]> { { "A3", new[] { 297, 420 } }, { "A4", new[] { 210, 297 } }, { "A5", new[] { 148, 210 } } };
        private readonly MfpDevice m_Device;
        private readonly string m_Server;
        private readonly int m_Port;
        private readonly StringBuilder m_Shown = new StringBuilder();
        private UserInfo m_User;

        public AuthPanel(MfpDevice device, string server, int port)
        {
            m_Device = device;
            m_Server = server;
            m_Port = port;
        }

        /// <summary>Sends one request or report (its event data) to the application and returns it with the answer.</summary>
        private T Send<T>(T e, DeviceMessage request) where T : EventArgs
        {
            request.DeviceInformation.DeviceID = m_Device.SerialNumber;
            e.GetType().GetField("FunctionVersion").SetValue(e, new FunctionVersion { ApplicationType = "5", Major = "3", Minor = "5" });
            e.GetType().GetField(e.GetType().GetField("Report") != null ? "Report" : "Request").SetValue(e, request);
            string name = e.GetType().Name.Substring(0, e.GetType().Name.Length - "EventArgs".Length);
            MfpMessage answer = MfpLink.Post(m_Device.IPAddress, m_Server, m_Port, "/5/" + name, new MfpMessage().Write(string.Empty, e), 60000);
            if (answer == null || answer["result"] != "Ack")
                throw new InvalidOperationException("No authentication application answers on " + m_Server + ":" + m_Port + (answer == null ? "." : ": " + answer["description"]));
            answer.ReadInto(string.Empty, e);
            return e;
        }

        private static string Refusal(ResponseMessage response)
        {
            return response == null || response.Result == null ? "no answer" : response.Result.ResultInfo == "Ack" ? null
                : "refused: " + (response.Result.ErrorInfo == null ? response.Result.ResultInfo : response.Result.ErrorInfo.Description);
        }

        /// <summary>Runs the steps and returns what the panel showed, a line or more a step.</summary>
        public string Run(IEnumerable<string> steps)
        {
            foreach (string step in steps)
            {
                try
                {
                    Run(step.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
                catch (Exception ex)
                {
                    m_Shown.AppendFormat("{0}: error: {1}\n", step, ex.Message);
                    break;
                }
            }
            return m_Shown.ToString();
        }

        private void Run(string[] words)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 1; i < words.Length; i++)
            {
                int equals = words[i].IndexOf('=');
                if (equals > 0)
                    values[words[i].Substring(0, equals)] = words[i].Substring(equals + 1);
            }
            switch (words.Length == 0 ? string.Empty : words[0])
            {
                case "login":
                    Login(values);
                    break;
                case "copy":
                    if (m_User == null)
                        throw new InvalidOperationException("Nobody is logged in.");
                    int[] size = s_Sizes[values.ContainsKey("size") ? values["size"] : "A4"];
                    int pages = int.Parse(values.ContainsKey("pages") ? values["pages"] : "1");
                    int no = m_Device.AddJobLog(1, m_User.UserName, pages, values.ContainsKey("color"), size[0], size[1], values.ContainsKey("duplex"));
                    m_Shown.AppendFormat("copy: job {0}, {1} pages\n", no, pages);
                    break;
                case "logout":
                    NotifyLogoutEventArgs logout = Send(new NotifyLogoutEventArgs(), new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyLogoutNS.ReqNotifyLogout());
                    m_Shown.AppendFormat("logout: {0}\n", Refusal(logout.Response) ?? "logged out");
                    m_User = null;
                    break;
                default:
                    m_Shown.AppendFormat("{0}: unknown step\n", string.Join(" ", words));
                    break;
            }
        }

        private void Login(Dictionary<string, string> values)
        {
            ReqAuthenticate request = new ReqAuthenticate { Screen = new Screen { ID = values["screen"], Type = "1" }, InputControlValues = new List<InputControlValue>() };
            values.Remove("screen");
            if (values.ContainsKey("card"))
            {
                string hex = values["card"];
                request.CardType = "1";
                request.AuthenticationData = new byte[hex.Length / 2];
                for (int i = 0; i < request.AuthenticationData.Length; i++)
                    request.AuthenticationData[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            else
                foreach (KeyValuePair<string, string> value in values)
                    request.InputControlValues.Add(new InputControlValue(value.Key, value.Value));
            AuthenticateEventArgs e = Send(new AuthenticateEventArgs(), request);
            string refusal = Refusal(e.Response);
            if (refusal == null && e.Response.ChangeUserRegistrationScreen)
                m_Shown.Append("login: the registration screen shows\n");
            else if (refusal != null || e.Response.User == null)
                m_Shown.AppendFormat("login: {0}\n", refusal ?? "refused");
            else
            {
                m_User = e.Response.User;
                m_Shown.AppendFormat("login: logged in as {0} (ID {1}, {2})\n", m_User.UserName, m_User.UserID, m_User.HelloMessage);
                ShowLimits();
            }
        }

        /// <summary>Asks for the logged-in user's limits of the functions, credit and the charge settings, and shows them.</summary>
        private void ShowLimits()
        {
            GetFunctionLimitationEventArgs limits = Send(new GetFunctionLimitationEventArgs(),
                new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetFunctionLimitationNS.ReqGetFunctionLimitation { UserID = m_User.UserID });
            FunctionLimitationInfo allowed = limits.Response.FunctionLimitation;
            m_Shown.AppendFormat("functions: {0}\n", Refusal(limits.Response) ?? (allowed == null ? "none" : string.Format(
                "print {0}, colour print {1}, copy {2}, colour copy {3}, scan {4}, fax {5}", Yes(allowed.AllowPrint), Yes(allowed.AllowColorPrint),
                Yes(allowed.AllowCopy), Yes(allowed.ColorLimitation.AllowCopy), Yes(allowed.AllowScan), Yes(allowed.AllowFax))));
            GetCounterTicketEventArgs credit = Send(new GetCounterTicketEventArgs(), new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetCounterTicketNS.ReqGetCounterTicket());
            ChargeInfo charge = credit.Response.Credit == null ? null : credit.Response.Credit.Charge;
            m_Shown.AppendFormat(CultureInfo.InvariantCulture, "credit: {0}\n", Refusal(credit.Response)
                ?? (charge == null || !charge.Enabled ? "none" : string.Format(CultureInfo.InvariantCulture, "{0:0.00} remaining", charge.Remaining)));
            GetAccountMapEventArgs prices = Send(new GetAccountMapEventArgs(), new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetAccountMapNS.ReqGetAccountMap());
            ChargeSettingInfo setting = prices.Response.ChargeSetting;
            List<string> documents = new List<string>();
            if (setting != null)
                foreach (DocumentChargeSetting document in setting.Copy.Documents)
                    documents.Add(string.Format(CultureInfo.InvariantCulture, "{0} black {1:0.00} colour {2:0.00}", document.ID == 0 ? "A4" : "A3",
                        document.Color.Black.Simplex, document.Color.FullColor.Simplex));
            m_Shown.AppendFormat("copy charges: {0}\n", Refusal(prices.Response) ?? string.Join(", ", documents));
        }

        private static string Yes(bool allowed)
        {
            return allowed ? "yes" : "no";
        }
    }
}
