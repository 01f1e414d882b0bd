/*
 * Serves a card registration page that also answers JSON calls. A request with no "serial" query
 * value is treated as a JSON call: its body is deserialized into JSonRequest, dispatched by
 * Action, and answered with a serialized JSonResponse before the response ends. A request that
 * carries "serial" looks up the device session keyed by the client IP and, when that session holds
 * card data and a user, copies them into public fields. Registration authenticates with P2 and
 * checks that the returned user ID matches P1. It then updates either the card ID or the PIN with
 * P3, depending on the session device's AuthenticateByCardID flag, and reports every failure as
 * Success false with a message.
 */
using System;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AbacusSessionManager;
using System.Web.SessionState;
using System.Web.Script.Serialization;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.DataAccess;

namespace AbacusAuth
{
    /// <summary>
    /// Implements IRequiresSessionState so ASP.NET gives the page read/write access to session
    /// state.
    /// </summary>
    public class FujiCardRegister : System.Web.UI.Page, IRequiresSessionState
    {
        #region Page Level Variables.
        /// <summary>
        /// These stay empty unless the session lookup in Page_Load finds a session with card data
        /// and a user.
        /// </summary>
        public string fldCardID = String.Empty;
        public string txtUserName = String.Empty;
        public string txtIPAddress = String.Empty;
        #endregion

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The choice depends only on whether "serial" is missing, not on the HTTP method or
            // headers.
            if (Request.QueryString["serial"] == null)
            {
                LogManager.Trace("ajax request entered", TraceCategoryType.RunTimeInformation);
                JavaScriptSerializer jSerial = new JavaScriptSerializer();
                JSonResponse jR = HandleAjaxRequest(Request);
                Response.Clear();
                Response.ContentType = "text/json";

                // Guard so the client always receives a JSON object, even if the handler yields
                // nothing.
                if (jR == null)
                {
                    jR = new JSonResponse();
                    jR.Success = false;
                    jR.Message = "HandleAjaxRequest returned null";
                }

                Response.Write(jSerial.Serialize(jR));
                // Response.End aborts further page processing, so the code below runs only for
                // requests that include "serial".
                Response.End();
            }

            try
            {
                LogManager.Trace("main page request entered", TraceCategoryType.RunTimeInformation);
                // The client IP is the key for the device session; RegisterCard uses the same key.
                txtIPAddress = Request.UserHostAddress;
                AbacusSessionManager.AbacusSharpSession s =
                    (AbacusSessionManager.AbacusSharpSession)AbacusWebEnvironment.Instance.GetDeviceFromSession(txtIPAddress);
                // All three conditions must hold: a session with card data but no User leaves both
                // fields empty.
                if (s != null && !String.IsNullOrEmpty(s.GetLastCardData()) && s.User != null)
                {
                    fldCardID = s.GetLastCardData();
                    txtUserName = s.User.ID;
                    LogManager.Trace("FujiCardRegister load:", TraceCategoryType.RunTimeInformation,
                        "Card Data avilable for registration. user:" + txtUserName);
                }
                else
                {
                    LogManager.Trace("FujiCardRegister load:", TraceCategoryType.RunTimeInformation,
                        "session or card data or user not available");
                }

            }
            catch (Exception ex)
            {
                // Errors here are only traced, and the page still renders with whatever fields
                // were already set.
                LogManager.Trace("FujiCardRegister load:", TraceCategoryType.RunTimeInformation,
                    "error " + ex.Message.ToString());
            }
        }

        private JSonResponse RegisterCard(JSonRequest jRequest)
        {
            // The response starts out as a failure, so every early return below reports Success
            // false.
            JSonResponse jR = new JSonResponse();
            jR.Success = false;
            jR.Message = "Not initiated";



            LogManager.Trace("Register new card request arrived-> ", TraceCategoryType.RunTimeInformation);

            try
            {
                // P1 to P4 must all be non-empty; P5 is not checked here.
                if (jRequest == null ||
                    String.IsNullOrEmpty(jRequest.P1) ||
                    String.IsNullOrEmpty(jRequest.P2) ||
                    String.IsNullOrEmpty(jRequest.P3) ||
                    String.IsNullOrEmpty(jRequest.P4))
                {
                    jR.Message = "RegisterCard->Invalid parameter(s) passed. Please retry after sometime";
                    return jR;
                }

                // authenticate the user.
                LoggedonUser loggedUser = null;
                string errorMsg = string.Empty;
                // Logs in with mode "pin" and P2 as the credential; errorMsg carries the reason
                // passed back to the client when no user is returned.
                loggedUser = AbacusDataAccessManager.Instance.ProcessUserLogin(
                    "pin", String.Empty, String.Empty, jRequest.P2, out errorMsg);

                if (loggedUser == null)
                {
                    jR.Message = errorMsg;
                    return jR;
                }


                // The comparison ignores case, so a login returning ID "abc" accepts P1 "ABC"; any
                // other user ID is rejected.
                if (loggedUser != null && String.Compare(loggedUser.ID, jRequest.P1, true) != 0)
                {
                    jR.Message = "Invalid credential";
                    return jR;
                }


                // check the device mode.
                // update the data if device enabled mode is by card.


                // First get the device to check for the authentication mode.
                string deviceAddress = Request.UserHostAddress;
                // The device is found again from the caller's IP rather than from anything in the
                // request body.
                AbacusSessionManager.AbacusSharpSession s =
                                                        (AbacusSessionManager.AbacusSharpSession)AbacusWebEnvironment.Instance.GetDeviceFromSession(deviceAddress);

                if (s == null || s.Device == null)
                {
                    jR.Message = "RegisterCard-> Device not found against the device ip=" + deviceAddress + " - try login again";
                    return jR;
                }


                // Card-mode devices store the card through UpdateUserCardID(P1, P2, P3); other
                // devices replace the user's PIN with P3, keyed by the DBID from the login above.
                if (s.Device.AuthenticateByCardID)
                {
                    jR.Success = AbacusDataAccessManager.Instance.UpdateUserCardID(
                                                    jRequest.P1, jRequest.P2, jRequest.P3);

                    LogManager.Trace(String.Format("RegisterCard -> CardID field updated. New card " +
                                               "registered against user ={0}.", jRequest.P1),
                                               TraceCategoryType.RunTimeInformation);
                }
                else
                {
                    jR.Success = AbacusDataAccessManager.Instance.UpdateUserPINByUserID(
                                                    loggedUser.DBID, jRequest.P3);

                    LogManager.Trace(String.Format("RegisterCard -> PIN field updated. New card " +
                                           "registered against user ={0}.", jRequest.P1),
                                           TraceCategoryType.RunTimeInformation);
                }

                // The message depends only on the boolean the update call returned.
                if (jR.Success)
                {
                    jR.Message = "Card registered successfully";
                }
                else
                {
                    jR.Message = "Invalid credentials";
                }


            }
            catch (Exception ex)
            {
                // The exception is logged with full detail, while the client only sees a generic
                // message.
                LogManager.Trace("RegisterCard - XF ", ex);
                jR.Success = false;
                jR.Message = "Unknown error";
            }

            return jR;

        }

        private static bool IsAjaxRequest(HttpRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");
            return request.HttpMethod == "POST" || request["X-Requested-With"] == "XMLHttpRequest"
                || (request.Headers != null && request.Headers["X-Requested-With"] == "XMLHttpRequest");
        }

        private static string GetAjaxAction(HttpRequest request)
        {
            try
            {
                return request.QueryString["action"] ?? String.Empty;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static JSonRequest GetJSonRequest(HttpRequest request)
        {
            try
            {
                // Get the raw post data.
                string rawData = null;
                // Reads the whole body in the request's own encoding; disposing the reader also
                // closes the input stream.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(request.InputStream, request.ContentEncoding))
                    rawData = sr.ReadToEnd();

                // Get the deserialized object.
                JavaScriptSerializer jSerial = new JavaScriptSerializer();
                // Malformed JSON throws, and the catch turns it into null, which HandleAjaxRequest
                // reports as a parse failure.
                return jSerial.Deserialize<JSonRequest>(rawData);
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetJSonRequest-", ex);
                return null;
            }
        }

        private JSonResponse HandleAjaxRequest(HttpRequest request)
        {
            JSonRequest jReq = GetJSonRequest(request);
            if (jReq == null)
            {
                JSonResponse jERes = new JSonResponse();
                jERes.Message = "Failed to parse JSonRequest";
                jERes.Success = false;
                return jERes;
            }

            // Action is matched case-sensitively, and a null Action falls through to the default
            // failure response.
            switch (jReq.Action)
            {
                case "xfcardregister":
                    return RegisterCard(jReq);

                default:
                    JSonResponse jres = new JSonResponse();
                    jres.Message = "Invalid action parameter passed with XmlHttpRequest";
                    jres.Success = false;
                    return jres;
            }

        }
    }


    /// <summary>
    /// JavaScriptSerializer fills Action and P1 to P5 by matching JSON keys to these public
    /// property names; p6 and p7 have no properties.
    /// </summary>
    public class JSonRequest
    {
        private string action;

        public string Action
        {
            get { return action; }
            set { action = value; }
        }

        private string p1;

        public string P1
        {
            get { return p1; }
            set { p1 = value; }
        }

        private string p2;

        public string P2
        {
            get { return p2; }
            set { p2 = value; }
        }

        private string p3;

        public string P3
        {
            get { return p3; }
            set { p3 = value; }
        }
        private string p4;

        public string P4
        {
            get { return p4; }
            set { p4 = value; }
        }
        private string p5;

        public string P5
        {
            get { return p5; }
            set { p5 = value; }
        }

        private string p6;
        private string p7;
    }

    /// <summary>
    /// The page serializes this to a JSON object with keys Success and Message.
    /// </summary>
    public class JSonResponse
    {

        private bool success;
        private string message;

        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
    
}
