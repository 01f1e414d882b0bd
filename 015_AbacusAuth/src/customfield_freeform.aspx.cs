/*
 * Handles a free-form custom-field page for a device session. On each load it first reads the
 * device's field configuration to decide whether skipping is allowed. Then, when a "fldType" query
 * value is present, it stores the "notes_value" query value as the user's custom field. Finally it
 * asks AbacusSharpHelper for the screen after CustomFieldInfo and either redirects there or
 * unlocks the device. Both steps look up the session from the request on their own, and exceptions
 * are logged rather than rethrown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AbacusSessionManager;
using AbacusMFPCommonLib;
using MirrorPlus.FrameWork.LogManagement;
namespace AbacusAuth
{
    public partial class customfield_freeform : System.Web.UI.Page
    {
        /// <summary>
        /// True only when the device's CustomFieldInfo configuration has Validation equal to
        /// "optional"; otherwise it keeps its default of false.
        /// </summary>
        public bool _isSkipOK;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Flags are computed before the request is processed, so _isSkipOK is set even when
            // ProcessRequest returns early or redirects.
            ProcessScreenFlags();
            ProcessRequest();
        }


        private void ProcessScreenFlags()
        {

            AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            if (oSession == null)
            {
                LogManager.Trace("customfield_freeform.MoveToNextScreen", TraceCategoryType.Error, "No device avalible in session");
                return;
            }
            if (oSession.Device != null)
            {
                FieldConfiguration field = oSession.Device.GetFiled(eAbacusItemType.CustomFieldInfo);
                if (field != null)
                {
                    // The comparison is exact and case-sensitive, so a value of "Optional" leaves
                    // skipping disabled.
                    if (field.Validation == "optional")
                    {
                        _isSkipOK = true;
                    }
                }

            }

        }
        private void ProcessRequest()
        {
            try
            {
                string fldType = string.Empty; ;
                if (Request.QueryString["fldType"] != null)
                {
                    fldType = Request.QueryString["fldType"];
                }

                // Without a "fldType" value nothing is stored and no navigation happens, so the
                // page simply renders.
                if (fldType == string.Empty)
                {
                    return;
                }
                // A missing "notes_value" leaves this empty, and the empty string is still written
                // as the field's value and key.
                string noteaddId = string.Empty;
                if (Request.QueryString["notes_value"] != null)
                {
                    noteaddId = Request.QueryString["notes_value"];
                }

                AbacusSharpSession oSession;
                oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
                if (oSession == null)
                {
                    LogManager.Trace("customfield_freeform.ProcessRequest", TraceCategoryType.Flow, "No device in session");
                    return;
                }
                CreateCustomFiledInfo(oSession, noteaddId);
                // Only eAbacusAction.ChangeScreen leads to a redirect; any other action unlocks
                // the device instead.
                CDeviceAction action = AbacusSharpHelper.GetNextScreen(eAbacusScreen.CustomFieldInfo, oSession.Device);
                if (action.Action == eAbacusAction.ChangeScreen)
                {
                    string strPageUrl = AbacusSharpHelper.GetPageURL(action.NextScreen);
                    DisplayNextScreen(strPageUrl);
                }
                else
                {
                    UnlockDevice(oSession);
                }


            }
            catch (Exception ex)
            {
                // Response.Redirect(url) ends the response with a ThreadAbortException, which this
                // handler also logs before the runtime rethrows it.
                LogManager.Trace("customfield_freeform.ProcessRequest", ex, new string[0]);
            }
        }
        private Boolean UnlockDevice(AbacusSharpSession oSession)
        {
            try
            {
                string SessionID = this.Session.SessionID;
                // Request.Params merges query string, form, cookies and server variables, so the
                // device id can arrive through any of them.
                string deviceID = Request.Params.Get("DeviceId");
                return AbacusSharpHelper.UnlockSharpDevice(oSession, deviceID, SessionID, Application, oSession.User);


            }
            catch (Exception ex)
            {
                LogManager.Trace("notestext.UnlockDevice", ex, new string[0]);
                return false;
            }

        }
        private void DisplayNextScreen(string strURL)
        {
            // An empty URL leaves the user on this page, with only an error trace recorded.
            if (strURL == string.Empty)
            {
                LogManager.Trace("customfield_freeform.DisplayNextScreen", TraceCategoryType.Error, "Page uRl is null");
                return;
            }
            LogManager.Trace("customfield_freeform.DisplayNextScreen", TraceCategoryType.Flow, "--redirecting the page to url" + strURL);
            Response.Redirect(strURL);

        }

     
        /// <summary>
        /// Ensures the user's billing info holds a custom field and sets both its Value and Key to
        /// selectedValue. On first use it builds the field from row 0 of the "custom_field_info"
        /// DataSet in session state, taking Id from FldCode and Name from Name. Later calls reuse
        /// the first stored entry. It returns false only after logging an exception; a missing or
        /// empty DataSet still returns true with nothing stored.
        /// </summary>
        private Boolean CreateCustomFiledInfo(AbacusSharpSession oSession, string selectedValue)
        {

            try
            {
                CustomField customFiled = null;
                if (oSession.User.BillingInfo._customFileds == null)
                {
                    DataSet config_data_set = (DataSet)Session["custom_field_info"];
                    if (config_data_set != null
                        && config_data_set.Tables != null
                        && config_data_set.Tables.Count > 0
                        && config_data_set.Tables[0].Rows != null
                        && config_data_set.Tables[0].Rows.Count > 0)
                    {
                        customFiled = new CustomField();
                        // A database null comes back as DBNull, which passes this check and
                        // becomes an empty string.
                        if (config_data_set.Tables[0].Rows[0]["FldCode"] != null)
                        {
                            customFiled.Id = config_data_set.Tables[0].Rows[0]["FldCode"].ToString();
                        }
                        if (config_data_set.Tables[0].Rows[0]["Name"] != null)
                        {
                            customFiled.Name = config_data_set.Tables[0].Rows[0]["Name"].ToString();
                        }
                        oSession.User.BillingInfo.AddCustomFiled(customFiled);

                        customFiled.Value = selectedValue;


                        customFiled.Key = selectedValue;
                    }
                }
                else
                {

                    // Later requests overwrite the first stored field instead of adding another.
                    customFiled = oSession.User.BillingInfo._customFileds[0];
                   
                }

                if (customFiled != null)
                {
                    customFiled.Value = selectedValue;

                    customFiled.Key = selectedValue;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("customfield_freeform.CreateCustomFiledInfo", ex, new string[0]);
                return false;

            }
        }


    }
}
