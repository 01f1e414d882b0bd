/*
 * Runs the Konica SDK's pull-print and pull-print browser servers inside the agent and routes
 * every panel or browser request to an injected handler interface. Each wrapper's Start reads the
 * port and SSL choice from the Konica module settings, builds the SDK server for any device,
 * subscribes the handler's methods to the matching events, then starts the service and reports
 * whether it is running. Stop acts only once Start has created a server. The browser wrapper also
 * keeps a lock-guarded map from session to PullPrintUser, filled by SetPullPrintUser and cleared
 * per session when the SDK raises SessionEnd.
 */
using System.Collections.Generic;
using AbacusMFPCommonLib;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade;

namespace Abacus.Konica
{
    /// <summary>What the follow-me server does for each request of a Konica panel's pull-print session.</summary>
    public interface IKonicaPullPrintEventHandler
    {
        /// <summary>
        /// AbacusKonicaPullPrintServer.Start subscribes each method of this interface to the
        /// PullPrintServer event of the same name without the On prefix, so the SDK calls an
        /// implementation with that request's event arguments.
        /// </summary>
        void OnSessionBegin(object sender, SessionBeginEventArgs e);
        void OnInitialPanelScreenRequest(object sender, InitialPanelScreenRequestEventArgs e);
        void OnAuthenticationScreenItemsRequest(object sender, AuthenticationScreenItemsRequestEventArgs e);
        void OnApplicationAuthenticate(object sender, ApplicationAuthenticateEventArgs e);
        void OnApplicationAuthenticateWithScreen(object sender, ApplicationAuthenticateWithScreenEventArgs e);
        void OnPrintSettingRequest(object sender, PrintSettingRequestEventArgs e);
        void OnPrintLimitNotify(object sender, PrintLimitNotifyEventArgs e);
        void OnPanelScreenRequest(object sender, PanelScreenRequestEventArgs e);
        void OnDirectoryScreenItemsRequest(object sender, DirectoryScreenItemsRequestEventArgs e);
        void OnPrintObjectScreenItemsRequest(object sender, PrintObjectScreenItemsRequestEventArgs e);
        void OnMessageScreenItemsRequest(object sender, MessageScreenItemsRequestEventArgs e);
        void OnJobStart(object sender, JobStartEventArgs e);
        /// <summary>
        /// Wired to the SendToRawResult event; it is the only member here whose name does not
        /// follow the On-plus-event pattern.
        /// </summary>
        void SendToRawResultEventHandler(object sender, SendToRawResultEventArgs e);
        void OnJobStatusNotify(object sender, JobStatusNotifyEventArgs e);
        void OnBitmapScreenItemsRequest(object sender, BitmapScreenItemsRequestEventArgs e);
        void OnCustomSettingScreenItemsRequest(object sender, CustomSettingScreenItemsRequestEventArgs e);
        void OnInputControlValidate(object sender, InputControlValidateEventArgs e);
        void OnPanelScreenValidate(object sender, PanelScreenValidateEventArgs e);
        void OnPanelDialogRequest(object sender, PanelDialogRequestEventArgs e);
        void OnPanelDialogItemsRequest(object sender, PanelDialogItemsRequestEventArgs e);
        void OnPanelDialogClose(object sender, PanelDialogCloseEventArgs e);
        void OnPrintObjectDelete(object sender, PrintObjectDeleteEventArgs e);
        void OnServerStatusScreenItemsRequest(object sender, ServerStatusScreenItemsRequestEventArgs e);
        void OnSelectionListItemsRequest(object sender, SelectionListItemsRequestEventArgs e);
        void OnSessionEnd(object sender, SessionEndEventArgs e);
    }

    /// <summary>What the follow-me browser server does for each request of a Konica browser pull-print session.</summary>
    public interface IKonicaPullPrintBrowserEventHandler
    {
        /// <summary>
        /// AbacusKonicaPullPrintBrowserServer.Start subscribes these methods to the
        /// PullPrintBrowserServer events of the same names, a smaller set than the panel server's,
        /// plus browser-only steps such as print-setting close and job-start confirm.
        /// </summary>
        void OnSessionBegin(object sender, SessionBeginEventArgs e);
        void OnApplicationAuthenticate(object sender, ApplicationAuthenticateEventArgs e);
        void OnPrintLimitNotify(object sender, PrintLimitNotifyEventArgs e);
        /// <summary>
        /// Takes the browser variant JobStartWithBrowserEventArgs rather than the JobStartEventArgs
        /// of the panel interface, though the event it is wired to is also named JobStart.
        /// </summary>
        void OnJobStart(object sender, JobStartWithBrowserEventArgs e);
        void SendToRawResultEventHandler(object sender, SendToRawResultEventArgs e);
        void OnJobStatusNotify(object sender, JobStatusNotifyEventArgs e);
        void OnPanelDialogRequest(object sender, PanelDialogRequestEventArgs e);
        void OnPanelDialogItemsRequest(object sender, PanelDialogItemsRequestEventArgs e);
        void OnPanelDialogClose(object sender, PanelDialogCloseEventArgs e);
        void OnPrintSettingScreenClose(object sender, PrintSettingScreenCloseEventArgs e);
        void OnJobStartConfirm(object sender, JobStartConfirmEventArgs e);
        /// <summary>
        /// Wired to the StartJobResponse event.
        /// </summary>
        void OnStartJobResponseEventHandler(object sender, StartJobResponseEventArgs e);
        void OnSessionEnd(object sender, SessionEndEventArgs e);
    }

    /// <summary>
    /// The Konica pull-print server of the agent: the SDK's pull-print server for every MFP, on the
    /// port and SSL choice the Konica installer saved (konicaappport, usesslforkonica), with each
    /// request handed to the handler.
    /// </summary>
    public class AbacusKonicaPullPrintServer
    {
        /// <summary>
        /// Receives every event; it is set once in the constructor and not checked for null, so a
        /// null handler makes Start throw at its first subscription.
        /// </summary>
        private readonly IKonicaPullPrintEventHandler m_Handler;
        /// <summary>
        /// Null until Start runs; Stop tests it, so calling Stop first does nothing.
        /// </summary>
        private PullPrintServer m_Server;

        public AbacusKonicaPullPrintServer(IKonicaPullPrintEventHandler handler)
        {
            m_Handler = handler;
        }

        /// <summary>
        /// Returns IsStarted read after StartService, so false means the SDK service did not come
        /// up even though StartService returned.
        /// </summary>
        public bool Start()
        {
            SettingsReader reader = new SettingsReader(eModuleType.Konica);
            m_Server = new PullPrintServer(PullServerBase.AnyDevice);
            // Reads konicaappport from the Konica module settings, passing 50003 alongside it; the
            // browser server reads the same key, so both wrappers use one configured port.
            m_Server.Port = reader.QueryDWORDvalue("konicaappport", 50003);
            // SSL is on only when usesslforkonica reads back exactly 1: a stored 1 turns it on,
            // while 0 or any other number such as 2 leaves plain connections.
            m_Server.Ssl = reader.QueryDWORDvalue("usesslforkonica", 1) == 1;
            // All subscriptions are made before StartService, so no request that arrives after the
            // service starts finds an event without its handler.
            m_Server.SessionBegin += m_Handler.OnSessionBegin;
            m_Server.InitialPanelScreenRequest += m_Handler.OnInitialPanelScreenRequest;
            m_Server.AuthenticationScreenItemsRequest += m_Handler.OnAuthenticationScreenItemsRequest;
            m_Server.ApplicationAuthenticate += m_Handler.OnApplicationAuthenticate;
            m_Server.ApplicationAuthenticateWithScreen += m_Handler.OnApplicationAuthenticateWithScreen;
            m_Server.PrintSettingRequest += m_Handler.OnPrintSettingRequest;
            m_Server.PrintLimitNotify += m_Handler.OnPrintLimitNotify;
            m_Server.PanelScreenRequest += m_Handler.OnPanelScreenRequest;
            m_Server.DirectoryScreenItemsRequest += m_Handler.OnDirectoryScreenItemsRequest;
            m_Server.PrintObjectScreenItemsRequest += m_Handler.OnPrintObjectScreenItemsRequest;
            m_Server.MessageScreenItemsRequest += m_Handler.OnMessageScreenItemsRequest;
            m_Server.JobStart += m_Handler.OnJobStart;
            m_Server.SendToRawResult += m_Handler.SendToRawResultEventHandler;
            m_Server.JobStatusNotify += m_Handler.OnJobStatusNotify;
            m_Server.BitmapScreenItemsRequest += m_Handler.OnBitmapScreenItemsRequest;
            m_Server.CustomSettingScreenItemsRequest += m_Handler.OnCustomSettingScreenItemsRequest;
            m_Server.InputControlValidate += m_Handler.OnInputControlValidate;
            m_Server.PanelScreenValidate += m_Handler.OnPanelScreenValidate;
            m_Server.PanelDialogRequest += m_Handler.OnPanelDialogRequest;
            m_Server.PanelDialogItemsRequest += m_Handler.OnPanelDialogItemsRequest;
            m_Server.PanelDialogClose += m_Handler.OnPanelDialogClose;
            m_Server.PrintObjectDelete += m_Handler.OnPrintObjectDelete;
            m_Server.ServerStatusScreenItemsRequest += m_Handler.OnServerStatusScreenItemsRequest;
            m_Server.SelectionListItemsRequest += m_Handler.OnSelectionListItemsRequest;
            m_Server.SessionEnd += m_Handler.OnSessionEnd;
            m_Server.StartService();
            return m_Server.IsStarted;
        }

        public void Stop()
        {
            // Guards against Stop before Start; after a Start whose service did not come up
            // m_Server is still set, so StopService is called on it anyway.
            if (m_Server != null)
                m_Server.StopService();
        }
    }

    /// <summary>
    /// The Konica pull-print browser server of the agent, on the same saved port and SSL choice. It
    /// keeps the user of each browser session that the MFP authenticated until the session ends.
    /// </summary>
    public class AbacusKonicaPullPrintBrowserServer
    {
        private readonly IKonicaPullPrintBrowserEventHandler m_Handler;
        /// <summary>
        /// Pull-print users keyed by browser session ID, or by client IP address when the session
        /// ID is null; guarded by locking the dictionary itself, because SetPullPrintUser and the
        /// SessionEnd lambda both change it.
        /// </summary>
        private readonly Dictionary<string, PullPrintUser> m_Users = new Dictionary<string, PullPrintUser>();
        private PullPrintBrowserServer m_Server;

        public AbacusKonicaPullPrintBrowserServer(IKonicaPullPrintBrowserEventHandler handler)
        {
            m_Handler = handler;
        }

        /// <summary>
        /// Same steps as the panel server's Start, against the browser SDK server and its own event
        /// set, plus one extra SessionEnd subscriber that drops the session's stored user.
        /// </summary>
        public bool Start()
        {
            SettingsReader reader = new SettingsReader(eModuleType.Konica);
            m_Server = new PullPrintBrowserServer(PullServerBase.AnyDevice);
            m_Server.Port = reader.QueryDWORDvalue("konicaappport", 50003);
            m_Server.Ssl = reader.QueryDWORDvalue("usesslforkonica", 1) == 1;
            m_Server.SessionBegin += m_Handler.OnSessionBegin;
            m_Server.ApplicationAuthenticate += m_Handler.OnApplicationAuthenticate;
            m_Server.PrintLimitNotify += m_Handler.OnPrintLimitNotify;
            m_Server.JobStart += m_Handler.OnJobStart;
            m_Server.SendToRawResult += m_Handler.SendToRawResultEventHandler;
            m_Server.JobStatusNotify += m_Handler.OnJobStatusNotify;
            m_Server.PanelDialogRequest += m_Handler.OnPanelDialogRequest;
            m_Server.PanelDialogItemsRequest += m_Handler.OnPanelDialogItemsRequest;
            m_Server.PanelDialogClose += m_Handler.OnPanelDialogClose;
            m_Server.PrintSettingScreenClose += m_Handler.OnPrintSettingScreenClose;
            m_Server.JobStartConfirm += m_Handler.OnJobStartConfirm;
            m_Server.StartJobResponse += m_Handler.OnStartJobResponseEventHandler;
            m_Server.SessionEnd += m_Handler.OnSessionEnd;
            // Added after the handler's OnSessionEnd, so with plain multicast events the handler
            // runs before the entry goes; a null SessionID becomes string.Empty because
            // Dictionary.Remove throws on a null key, and removing a key that is not present just
            // returns false.
            m_Server.SessionEnd += (sender, e) => { lock (m_Users) m_Users.Remove(e.Request.SessionID ?? string.Empty); };
            m_Server.StartService();
            return m_Server.IsStarted;
        }

        public void Stop()
        {
            if (m_Server != null)
                m_Server.StopService();
        }

        /// <summary>Keeps the user the MFP authenticated for the browser session.</summary>
        public void SetPullPrintUser(string sessionID, string ipAddress, PullPrintUser user)
        {
            // Indexer assignment adds or overwrites, so a second call for the same key keeps only
            // the newest user; if sessionID and ipAddress are both null the key is null and
            // Dictionary throws ArgumentNullException.
            lock (m_Users)
                m_Users[sessionID ?? ipAddress] = user;
        }
    }
}
