/*
 * Handles pull-print browser events from Konica devices and keeps per-device login state.
 * StartServer creates the pull-print browser server with this object as its event handler, and
 * StopServer discards it. Most events are answered only by setting Result on the response, and
 * authentication succeeds only for users the device reports as already externally authenticated.
 * Two hashtables hold the shared state: one maps numeric screen IDs back to their string IDs, the
 * other maps a device IP address to the user logged in from it. ProcessLogin checks credentials
 * through a login processor built from the service manager and records the user against the IP on
 * success.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Collections;
using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.JobProcessing;
using AbacusKonica;

using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade;

using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.AppRequests;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Exceptions;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Exceptions;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Utility;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppResults;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Utility;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices;
using Abacus.Konica;


namespace AbacusMFPAgent
{
    class AbacusKonicaFollowmeBrowserServer : IKonicaPullPrintBrowserEventHandler
    {
        /// <summary>
        /// Keys are the decimal text of the numbers returned by AddToMap, and values are the
        /// original string IDs; entries are removed only by ResetMap.
        /// </summary>
        private Hashtable _screenIDMap = new Hashtable();
        /// <summary>
        /// Keyed by device IP string with a LoggedonUser value, so each IP holds at most one user
        /// and a later login replaces the earlier one.
        /// </summary>
        private Hashtable _userdevicemap = new Hashtable();

        /// <summary>
        /// Used only by ProcessLogin, to get the argument for the login processor.
        /// </summary>
        ServiceManager _SM;
        /// <summary>
        /// Null means no server is running; StartServer and StopServer both use it as the running
        /// flag.
        /// </summary>
        private AbacusKonicaPullPrintBrowserServer m_oServer = null;

        void ResetMap()
        {
            _screenIDMap.Clear();
        }

        /// <summary>
        /// Builds a number by adding each character code multiplied by its 1-based position, e.g.
        /// "AB" gives 65*1 + 66*2 = 197; an empty string gives 0. Different strings can give the
        /// same number, so AddToMap must resolve clashes.
        /// </summary>
        int ConvartToID(string strID)
        {
            int nID = 0;
            for (int nCount = 0; nCount < strID.Length; nCount++)
            {
                nID += Convert.ToChar(strID[nCount]) * (nCount + 1);
            }
            return nID;            
        }

        /// <summary>
        /// Starts from the computed number and counts upward until the key is free, so adding "AB"
        /// twice stores it under 197 and then 198; every call adds a new entry, even for a repeated
        /// string.
        /// </summary>
        int AddToMap(string strID)
        {
            int nID = ConvartToID(strID);
            while (_screenIDMap.ContainsKey(nID.ToString()))
            {
                nID++;
            }
            _screenIDMap.Add(nID.ToString(),strID);
            return nID;
        }
        
        /// <summary>
        /// Returns an empty string when the number is not mapped; any exception is logged and also
        /// yields an empty string.
        /// </summary>
        string GetIDFrommap(int nID)
        {
            string strID = string.Empty;
            try
            {
                if (_screenIDMap.Contains(nID.ToString()))
                {
                    strID = _screenIDMap[nID.ToString()].ToString();
                }
            }
            catch (Exception x)
            {
                LogManager.Trace("GetID", x);
            }
            return strID;
        }

        /// <summary>
        /// Error is cleared first so it is empty unless the processor sets it. The user is recorded
        /// against the IP only when the login succeeds and a user is returned; otherwise the
        /// processor's user value is returned unchanged, or null if an exception was logged.
        /// </summary>
        LoggedonUser ProcessLogin(string type,string username,string password,string pin,string strIP,out string Error)
        {
            Error = string.Empty;
            LoggedonUser user = null;
            try
            {
                
                LoginProcessor processor = new LoginProcessor(_SM.GetCS());
                bool bLogin = processor.ProcessUserLogin(type, username, password, pin, out user, out Error);
                if (bLogin && user != null)
                    AddUser(strIP,user);
            }
            catch (Exception x)
            {
                LogManager.Trace("ProcessLogin", x);
            }
            return user;
        }

        /// <summary>
        /// Overwrites any user already stored for this IP.
        /// </summary>
        void AddUser(string strIP,LoggedonUser oUser)
        {
            _userdevicemap[strIP] = oUser;
        }

        /// <summary>
        /// Does nothing when the IP has no stored user.
        /// </summary>
        void ResetUser(string strIP)
        {
            if (_userdevicemap.ContainsKey(strIP))
            {
                _userdevicemap.Remove(strIP);
            }
        }

        /// <summary>
        /// Returns null when no user is stored for the IP.
        /// </summary>
        LoggedonUser Getuser(string strIP)
        {
            LoggedonUser user = null;
            if (_userdevicemap.ContainsKey(strIP))
            {
                user = (LoggedonUser)_userdevicemap[strIP];
            }
            return user;
        }

        public AbacusKonicaFollowmeBrowserServer(ServiceManager oMgr)
        {
            _SM = oMgr;
        }
        /// <summary>
        /// Returns the result of the new server's Start. If a server already exists, it returns
        /// false without restarting it, and it also returns false when an exception is logged.
        /// </summary>
        public bool StartServer()
        {
            try
            {
                if (m_oServer == null)
                {
                    m_oServer = new AbacusKonicaPullPrintBrowserServer(this);
                    return m_oServer.Start();
                }
                return false;
            }
            catch (Exception x)
            {
                LogManager.Trace("AbacusKonicaFollowMeBrowserServer.StartServer", x);
                return false;
            }
        }
        /// <summary>
        /// Clearing the field after Stop lets a later StartServer create a fresh server.
        /// </summary>
        public void StopServer()
        {
            try
            {
                if (m_oServer != null)
                {
                    m_oServer.Stop();
                    m_oServer = null;
                }
            }
            catch (Exception x)
            {
                LogManager.Trace("AbacusKonicaFollowMeBrowserServer.StopServer", x);
            }
        }        

        public void OnPrintSettingScreenClose(Object sender, PrintSettingScreenCloseEventArgs e)
        {            
        }

        public void OnJobStartConfirm(Object sender, JobStartConfirmEventArgs e)
        {
        }

        public void OnStartJobResponseEventHandler(Object sender, StartJobResponseEventArgs e)
        {
        }

        public void OnSendToRawResultEventHandler(Object sender, SendToRawResultEventArgs e){
        }

        /// <summary>
        /// Always accepts a new session.
        /// </summary>
        public void OnSessionBegin(Object sender, SessionBeginEventArgs e){


            ((PullDevResponse)e.Response).Result = true;

        }

        /// <summary>
        /// For an externally authenticated user, the user is registered with the server under the
        /// session ID and device IP, and the request's ID and name are echoed in the response. Any
        /// other request is rejected.
        /// </summary>
        public void OnApplicationAuthenticate(Object sender, ApplicationAuthenticateEventArgs e)
        {
            if (e.Request.IsAlreadyExternalAuthenticate)
            {
                PullPrintUser oPPUser = new PullPrintUser(e.Request.UserID);
                oPPUser.UserName = e.Request.UserName;
                m_oServer.SetPullPrintUser(e.Request.SessionID, e.IPAddress, oPPUser);

                e.Response.UserID = e.Request.UserID;
                e.Response.UserName = e.Request.UserName;
                ((PullDevResponse)e.Response).Result = true;
            }
            else
            {
                ((PullDevResponse)e.Response).Result = false;
            }

        }

        /// <summary>
        /// Always accepts the print limit notification.
        /// </summary>
        public void OnPrintLimitNotify(Object sender, PrintLimitNotifyEventArgs e)
        {
            ((PullDevResponse)e.Response).Result = true;
		}

        /// <summary>
        /// Always answers false, so a job start from the browser is never accepted here.
        /// </summary>
        public void OnJobStart(Object sender, JobStartWithBrowserEventArgs e)
        {
            ((PullDevResponse)e.Response).Result = false;
        }
                
        /// <summary>
        /// Only writes a trace entry; the response is left untouched.
        /// </summary>
        public void SendToRawResultEventHandler(Object sender, SendToRawResultEventArgs e)
        {            
            LogManager.Trace("PullPrintSVR", TraceCategoryType.Trace_General, "evt_SendToRawResultEventHandler");
        }

        public void OnJobStatusNotify(Object sender, JobStatusNotifyEventArgs e)
        {
        }

        /// <summary>
        /// Always accepts the dialog request.
        /// </summary>
        public void OnPanelDialogRequest(Object sender, PanelDialogRequestEventArgs e)
        {
            ((PullDevResponse)e.Response).Result = true;
		}

        /// <summary>
        /// Always accepts the dialog items request.
        /// </summary>
        public void OnPanelDialogItemsRequest(Object sender, PanelDialogItemsRequestEventArgs e)
        {
            ((PullDevResponse)e.Response).Result = true;
		}

        public void OnPanelDialogClose(Object sender, PanelDialogCloseEventArgs e)
        {
		}

        public void OnSessionEnd(Object sender, SessionEndEventArgs e)
        {           
		}


        
                
    }
}
