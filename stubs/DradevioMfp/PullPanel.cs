using System;
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings;

// Stand-in for the pull-print panel of a DRADEVIO (Konica) MFP (a device that can't be had here): one
// user session at a device of the MFP stand-in, sending the requests the MFP sends to the pull-print
// application's receive port, from the device's address, in the order the panel needs them, and
// keeping what the application answered (the screen shown, the logged-in user, the print settings
// offered). PanelSteps drives it.
namespace DradevioMfp
{
    public class PullPanel
    {
        private readonly MfpDevice m_Device;
        private readonly string m_Server;
        private readonly int m_Port;
        private readonly int m_FunctionType;

        public string SessionID = Guid.NewGuid().ToString("N");
        /// <summary>The user the MFP knows: set by its own login (relay authentication) or by the application's.</summary>
        public string UserID;
        public string UserName;
        /// <summary>The screen the panel shows now.</summary>
        public PanelScreen Screen;
        /// <summary>The print settings the application offered last.</summary>
        public PrintSetting PrintSetting;

        /// <summary>A panel of the device that calls the application at server:port; browser for the PullPrint Browser function.</summary>
        public PullPanel(MfpDevice device, string server, int port, bool browser)
        {
            m_Device = device;
            m_Server = server;
            m_Port = port;
            m_FunctionType = browser ? 9 : 3;
        }

        /// <summary>Sends one request to the application and returns it with the application's answer.</summary>
        public T Send<T>(T e) where T : EventArgs
        {
            foreach (System.Reflection.FieldInfo field in e.GetType().GetFields())
            {
                if (field.Name == "IPAddress")
                    field.SetValue(e, m_Device.IPAddress);
                else if (field.Name == "ApplicationSettingInfo")
                    field.SetValue(e, new PullApplicationSettingInfo
                    {
                        MFPIPAddress = m_Device.IPAddress,
                        AuthenticationType = m_Device.RelayAuthentication ? ApplicationAuthenticationType.Device : ApplicationAuthenticationType.Application
                    });
                else if (field.Name == "Request")
                {
                    PullDevRequest request = (PullDevRequest)field.GetValue(e);
                    request.SessionID = SessionID;
                    request.UserID = UserID;
                    request.UserName = UserName;
                }
            }
            string name = e.GetType().Name.Substring(0, e.GetType().Name.Length - "EventArgs".Length);
            MfpMessage answer = MfpLink.Post(m_Device.IPAddress, m_Server, m_Port, "/" + m_FunctionType + "/" + name, new MfpMessage().Write(string.Empty, e), 60000);
            if (answer == null || answer["result"] != "Ack")
                throw new InvalidOperationException("No pull-print application answers on " + m_Server + ":" + m_Port
                    + (answer == null ? "." : ": " + answer["description"]));
            answer.ReadInto(string.Empty, e);
            return e;
        }

        /// <summary>Opens the session and shows the application's first screen.</summary>
        public PanelScreenResponse Begin()
        {
            if (!Send(new SessionBeginEventArgs()).Response.Result)
                throw new InvalidOperationException("The application refused the session.");
            InitialPanelScreenRequestEventArgs e = Send(new InitialPanelScreenRequestEventArgs());
            if (e.Response.Result)
                Screen = e.Response.PanelScreen;
            return e.Response;
        }

        /// <summary>The input controls of the application's login screen.</summary>
        public List<InputControl> AuthenticationItems()
        {
            AuthenticationScreenItemsRequestEventArgs e = new AuthenticationScreenItemsRequestEventArgs();
            e.Request.ScreenID = Screen.ID;
            return Send(e).Response.Result ? e.Response.InputControls : null;
        }

        /// <summary>Submits the login screen with the values by control ID; on success the user is known and the next screen shows.</summary>
        public ApplicationAuthenticateResponse Login(IDictionary<string, string> values)
        {
            ApplicationAuthenticateWithScreenEventArgs e = new ApplicationAuthenticateWithScreenEventArgs();
            e.Request.AuthenticationScreen = new AuthenticationScreenValues { ID = Screen.ID };
            foreach (KeyValuePair<string, string> value in values)
                e.Request.AuthenticationScreen.InputControlValues.Add(new InputControlValue(value.Key, value.Value));
            Send(e);
            if (e.Response.Result)
            {
                UserID = e.Response.UserID;
                UserName = e.Response.UserName;
                Press(string.Empty);
            }
            return e.Response;
        }

        /// <summary>Hands the user the MFP authenticated itself (relay authentication) to the application.</summary>
        public ApplicationAuthenticateResponse LoginExternal(string userID, string userName)
        {
            ApplicationAuthenticateEventArgs e = new ApplicationAuthenticateEventArgs();
            UserID = userID;
            UserName = userName;
            e.Request.IsAlreadyExternalAuthenticate = m_Device.RelayAuthentication;
            return Send(e).Response;
        }

        /// <summary>Presses a control of the current screen; the application's next screen shows.</summary>
        public PanelScreenResponse Press(string controlID)
        {
            PanelScreenRequestEventArgs e = new PanelScreenRequestEventArgs();
            e.Request.EventSource.ScreenID = Screen.ID;
            e.Request.EventSource.ControlID = controlID;
            if (Send(e).Response.Result && e.Response.PanelScreen != null)
                Screen = e.Response.PanelScreen;
            return e.Response;
        }

        /// <summary>Every document of the list screen, fetched a page of pageLength at a time.</summary>
        public List<PrintObject> Documents(int pageLength)
        {
            List<PrintObject> documents = new List<PrintObject>();
            while (true)
            {
                PrintObjectScreenItemsRequestEventArgs e = new PrintObjectScreenItemsRequestEventArgs();
                e.Request.ScreenID = Screen.ID;
                e.Request.StartIndex = documents.Count;
                e.Request.Length = pageLength;
                if (!Send(e).Response.Result)
                    return null;
                documents.AddRange(e.Response.PrintObjects);
                if (e.Response.Ended || e.Response.PrintObjects.Count == 0)
                    return documents;
            }
        }

        /// <summary>Presses a document's information button and returns the text the message screen shows; closing it goes back to the list.</summary>
        public string Information(PrintObject document)
        {
            PanelScreen list = Screen;
            Press(document.InfoButton.ID);
            MessageScreenItemsRequestEventArgs e = new MessageScreenItemsRequestEventArgs();
            e.Request.ScreenID = Screen.ID;
            Send(e);
            Screen = list;
            return e.Response.Result ? e.Response.Text : null;
        }

        /// <summary>Opens the print-setting screen: the settings the application offers this user.</summary>
        public PrintSettingResponse PrintSettings()
        {
            PrintSettingRequestEventArgs e = Send(new PrintSettingRequestEventArgs());
            PrintSetting = e.Response.Result ? e.Response.PrintSetting : null;
            return e.Response;
        }

        /// <summary>
        /// Presses Start for the documents with the chosen settings. Like the MFP, the panel starts
        /// nothing unless the application offered print settings that are enabled, and it keeps the
        /// offered default for an item the user may not edit.
        /// </summary>
        public JobStartResponse Start(IEnumerable<PrintObject> documents, SelectedPrintSetting chosen)
        {
            if (PrintSetting == null || !PrintSetting.Enabled)
                return new JobStartResponse { Result = false, ErrorMessage = "Printing is not allowed." };
            if (!PrintSetting.Copies.AllowEdit) chosen.Copies = PrintSetting.Copies.Count;
            if (!PrintSetting.Duplex.AllowEdit) chosen.Duplex.Value = PrintSetting.Duplex.Default;
            if (!PrintSetting.Color.AllowEdit) chosen.Color.Value = PrintSetting.Color.Default;
            if (!PrintSetting.Staple.AllowEdit) chosen.Staple.Value = PrintSetting.Staple.Default;
            JobStartEventArgs e = new JobStartEventArgs();
            foreach (PrintObject document in documents)
                e.Request.SelectedPrintObjects.Add(new SelectedPrintObject(document.ID));
            e.Request.PrintSetting = chosen;
            return Send(e).Response;
        }

        /// <summary>Presses Delete for the documents.</summary>
        public PullDevResponse Delete(IEnumerable<PrintObject> documents)
        {
            PrintObjectDeleteEventArgs e = new PrintObjectDeleteEventArgs();
            foreach (PrintObject document in documents)
                e.Request.SelectedPrintObjects.Add(new SelectedPrintObject(document.ID));
            return Send(e).Response;
        }

        /// <summary>Ends the session: the user logs out at the panel.</summary>
        public void End()
        {
            Send(new SessionEndEventArgs());
            UserID = UserName = null;
            Screen = null;
        }
    }
}
