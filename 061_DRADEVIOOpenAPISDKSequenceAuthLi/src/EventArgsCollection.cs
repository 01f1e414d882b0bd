using System;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqSetMyPanelInfoNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResSetMyPanelInfoNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyLogoutNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyLogoutNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetAccountMapNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetAccountMapNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyScreenDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyScreenDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptAuthenticationStatusNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptLogoutNotificationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptNotifySMBFBInfoNS;

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary
{
    /// <summary>
    /// Define event data of method set the management information.
    /// </summary>
    public class SetMyPanelInfoEventArgs : EventArgs
    {
        #region declaration
        /// <summary>
        /// Function version.<br/>
        /// Function version indicating the version of a specified MFP. 
        /// </summary> 
        public FunctionVersion FunctionVersion;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// The management information request(set the management information)  
        /// </summary> 
        public ReqSetMyPanelInfo Request;
        /// <summary>
        /// The management information response(set the management information) 
        /// </summary>
        public ResSetMyPanelInfo Response;
        #endregion
    }

    /// <summary>
    /// Define event data of method log out from the target MFP.
    /// </summary>
    public class NotifyLogoutEventArgs : EventArgs
    {
        #region declaration
        /// <summary>
        /// Function version.
        /// </summary> 
        public FunctionVersion FunctionVersion;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// The user information request(log out from the target MFP) 
        /// </summary>
        public ReqNotifyLogout Request;
        /// <summary>
        /// The user information response(log out from the target MFP) 
        /// </summary>
        public ResNotifyLogout Response;
        #endregion
    }

    /// <summary>
    /// Define event data of method to get account mapping information.
    /// </summary>
    public class GetAccountMapEventArgs : EventArgs
    {
        #region declaration
        /// <summary>
        /// Function version.
        /// </summary> 
        public FunctionVersion FunctionVersion;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// The account map request(Get account mapping information) 
        /// </summary>
        public ReqGetAccountMap Request;
        /// <summary>
        /// The account map response(Get account mapping information) 
        /// </summary>
        public ResGetAccountMap Response;
        #endregion
    }

    /// <summary>
    /// Define event data of method Provide screen data
    /// </summary>
    public class NotifyScreenDataEventArgs : EventArgs
    {
        #region declaration
        /// <summary>
        /// Function version.
        /// </summary> 
        public FunctionVersion FunctionVersion;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// The screen data request(Provide screen data) 
        /// </summary>
        public ReqNotifyScreenData Request;
        /// <summary>
        /// The screen data response(Provide screen data) 
        /// </summary>
        public ResNotifyScreenData Response;
        #endregion
    }

    /// <summary>
    /// Define event data of Status of the authentication process
    /// </summary>
    public class AuthenticationStatusEventArgs : EventArgs
    {
        #region declaration
        /// <summary>
        /// Function version.
        /// </summary> 
        public FunctionVersion FunctionVersion;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// The user information response(Status of the authentication process) 
        /// </summary>
        public RptAuthenticationStatus Report;
        #endregion
    }

    /// <summary>
    /// Define event data of Notification of logout
    /// </summary>
    public class LogoutNotificationEventArgs : EventArgs
    {
        #region declaration
        /// <summary>
        /// Function version.
        /// </summary> 
        public FunctionVersion FunctionVersion;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// The management information reponse(Notification of logout) 
        /// </summary>
        public RptLogoutNotification Report;
        #endregion
    }

    /// <summary>
    /// Define event data of Notification that SMB / FTP job has finished
    /// </summary>
    public class NotifySMBFBInfoEventArgs : EventArgs
    {
        #region declaration
        /// <summary>
        /// Function version.
        /// </summary> 
        public FunctionVersion FunctionVersion;
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// The management information reponse(Notification that SMB / FTP job has finished) 
        /// </summary>
        public RptNotifySMBFBInfo Report;
        #endregion
    }
}
