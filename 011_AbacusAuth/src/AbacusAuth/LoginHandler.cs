/*
 * Handles a login request and always answers with an XML reply. The constructor stores an
 * ampersand-separated key=value string. HandleRequest parses that string into method, user id,
 * password and pin, then passes them to a LoginProcessor built with the connection string from
 * AbacusSharpHelper.GetCS. The processor's user and error message are recorded in fields. A
 * finally block then builds a response element from those fields and hands it to SendResponse. It
 * runs even after an exception, and HandleRequest returns the same status flag.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusAuth
{
    public class LoginHandler : BaseHandler
    {
        /// <summary>
        /// Filled only through ProcessLogin's out parameter; while null, the userid and email
        /// attributes are sent empty.
        /// </summary>
        private AbacusSessionManager.LoggedonUser _currentuser=null;
        /// <summary>
        /// Turns true only when the processor succeeds and returns a user, so it stays false after
        /// any exception.
        /// </summary>
        private bool _status = false;
        #region private class members

        protected string RequestType = string.Empty;
        /// <summary>
        /// Expected shape, for example "method=m&amp;usr=u&amp;pwd=p&amp;pin=1234".
        /// </summary>
        protected string RequestData = string.Empty;
        private string _pin = string.Empty;
        private string _userid = string.Empty;
        private string _pwd = string.Empty;
        private string _method = string.Empty;
        /// <summary>
        /// Holds the processor's message on failure and is cleared on success, so a successful
        /// reply carries an empty error attribute.
        /// </summary>
        private string _error = string.Empty;

        #endregion

        public LoginHandler(string Type, System.Web.UI.Page page, string Data)
            : base(page, null)
        {
            RequestType = Type;
            RequestData = Data;
        }

        #region Public Method

        /// <summary>
        /// Exceptions from parsing or login are logged and not rethrown; the reply is still built
        /// from whatever state the fields reached.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                // Parse the request first
                ParseRequestData();

                ProcessLogin();

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("HandleRequest", ex);
            }
            finally
            {
                HandleResponse_local();
            }

            return _status;
        }
        #endregion

        #region Private Methods

        private void HandleResponse_local()
        {
            try
            {
                // load the response

                XmlDocument doc = new XmlDocument();
                // Result looks like <response status="true" userid="..." email="..." error="" />,
                // with all four attributes present every time.
                doc.LoadXml("<response></response>");
                XmlAttribute att = doc.CreateAttribute("status");
                if (att != null)
                {
                    // bool.ToString gives "True" or "False", lowered here to "true" or "false".
                    att.Value = _status.ToString().ToLower();
                    doc.DocumentElement.Attributes.Append(att);
                }
                att = doc.CreateAttribute("userid");
                if (att != null)
                {
                    if (_currentuser != null)
                        att.Value = _currentuser.ID;
                    // Appended even with no user, leaving an empty value.
                    doc.DocumentElement.Attributes.Append(att);
                }
                att = doc.CreateAttribute("email");
                if (att != null)
                {
                    if (_currentuser != null)
                        att.Value = _currentuser.Email;
                    doc.DocumentElement.Attributes.Append(att);
                }
                att = doc.CreateAttribute("error");
                if (att != null)
                {
                    att.Value = _error;
                    doc.DocumentElement.Attributes.Append(att);
                }

                string Response = doc.InnerXml;
                SendResponse(Response);
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("LoginHelper.ProcessResponse", ex);
            }
        }

        /// <summary>
        /// Each '&amp;' piece is split at its first '=' only, so "pwd=a=b" yields the password
        /// "a=b". A piece without '=' gets an empty value. A repeated key keeps its last value.
        /// Keys match case-sensitively, and values are used as sent without URL decoding.
        /// </summary>
        private void ParseRequestData()
        {
            string data = RequestData;
            string[] keys = data.Split(new char[] { '&' });
            if (keys != null && keys.Length > 0)
            {
                foreach (string key in keys)
                {
                    string[] strings = key.Split(new char[] { '=' }, 2);
                    if (strings != null && strings.Length > 0)
                    {
                        string Key = string.Empty;
                        string Value = string.Empty;
                        if (strings.Length > 0)
                            Key = strings[0];
                        if (strings.Length > 1)
                            Value = strings[1];
                        switch (Key)
                        {
                            case "method":
                                _method = Value;
                                break;
                            case "pin":
                                _pin = Value;
                                break;
                            case "usr":
                                _userid = Value;
                                break;
                            case "pwd":
                                _pwd = Value;
                                break;
                            default:
                                // Unrecognised keys are only logged and otherwise ignored.
                                LogManager.Trace("LoginHandler", TraceCategoryType.Debug, "failed toparse key value key=" + Key + "  value=" + Value);
                                break;
                        }
                    }
                }
            }
        }

        private bool ProcessLogin()
        {
            AbacusSessionManager.LoginProcessor helper = new AbacusSessionManager.LoginProcessor(AbacusSharpHelper.GetCS());
            // The out arguments overwrite _currentuser and _error whether or not the call
            // succeeds.
            if (helper.ProcessUserLogin(_method, _userid, _pwd, _pin, out _currentuser, out _error))
            {
                // A true result without a user still counts as failure and keeps the processor's
                // error text.
                if (_currentuser != null)
                {
                    _status = true;
                    _error = string.Empty;

                }
            }

            
            return _status;
        }
        #endregion

    }
}
