/*
 * Runs the custom-field step of the device workflow. Page_Load caches the active custom-field rows
 * in Session, sets the page flags from the device's field settings, and uses CheckScreenClose to
 * choose between skipping ahead, sending the user to the free-form page, or handling a choice. A
 * posted selection is saved to Session and to the user's billing info, and the user is sent on.
 * With no selection, ProcessRequest builds the pick-list HTML into _strPageData instead.
 * GetFldCode and CreateCustomFiledInfo read the "custom_field_info" DataSet, so
 * CheckForCustomField must run before them in each request.
 */
using System;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using AbacusMFPCommonLib;
using AbacusSessionManager;
using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;


#region ClientOrderedHandler

namespace AbacusAuth
{
    public partial class customfield : System.Web.UI.Page
    {

        #region Data Members
        /// <summary>
        /// Typed views of Context.Profile and Context.ApplicationInstance; each get casts the
        /// object the context holds.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion Data Members

        /// <summary>
        /// Set to true by ProcessScreenFlags only when the field's validation is "optional";
        /// nothing in this class resets it to false.
        /// </summary>
        public bool _isContinueOK;

        /// <summary>
        /// Loads every row of Tr_CustomFields with status 0 and caches the DataSet under
        /// "custom_field_info". If the query returns no rows, or throws (the error is only logged),
        /// any value already in that Session key is left as it was.
        /// </summary>
        private void CheckForCustomField()
        {
            try
            {
               

                string sql = "select * from Tr_CustomFields where status = 0";
                string connectionString = AbacusSharpHelper.GetCS();
                DataSet oData = SqlHelper.ExecuteDataset(connectionString, CommandType.Text, sql);

                if (oData != null && oData.Tables != null && oData.Tables.Count>0 && oData.Tables[0].Rows!=null && oData.Tables[0].Rows.Count>0)
                {
                    this.Session["custom_field_info"] = oData;
                }
            }
            catch (Exception oExp)
            {
                LogManager.Trace("customfield.CheckForCustomField", oExp);
            }
        }

        /// <summary>
        /// The order matters: the cache must exist before CheckScreenClose calls GetFldCode, and
        /// the flags must be set before the page renders.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
                    

            try
            {
                CheckForCustomField();
           

                this.ProcessScreenFlags();
                // 2 means the step is skipped, 4 means free-form text entry, and 0 means the
                // pick-list is shown or a choice is handled.
                int screenClosed = this.CheckScreenClose();
                //if you dont have any field on the screen the move to the next screen 
                if (screenClosed == 2)
                {
                    this.MoveToNextScreen();
                    return;

                }

                if (screenClosed == 4)
                {
                    Response.Redirect("customfield_freeform.aspx");
                }
                this.ProcessRequest();
            }
            catch (Exception oExp)
            {
                LogManager.Trace("notes.Page_Load", oExp);
            }


        }

        /// <summary>
        /// Used when the step is skipped. It asks for the screen that follows CustomField for this
        /// device. A Cancel action unlocks the device and sends no redirect unless the unlock
        /// fails; any other action redirects to the page URL mapped to the next screen.
        /// </summary>
        private void MoveToNextScreen()
        {
            try
            {
                AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(this.Request);

                if (oSession == null)
                {
                    LogManager.Trace("customfiled.MoveToNextScreen", TraceCategoryType.ERROR, "No device avalible in session");
                    return;
                }
                //get the action to see where we are heading 
                CDeviceAction action = AbacusSharpHelper.GetNextScreen(AbacusSessionManager.eAbacusScreen.CustomField, oSession.Device);


                if (action == null)
                {
                    LogManager.Trace("customfiled.MoveToNextScreen", TraceCategoryType.ERROR, "Action is null");
                    return;
                }

                if (action.Action == eAbacusAction.Cancel)
                {
                   
                    string sessionid           = this.Session.SessionID;
                    // The device id comes from the "DeviceId" request parameter, not from the
                    // session device.
                    string deviceid            = this.Request.Params.Get("DeviceId");

                    if (AbacusSharpHelper.UnlockSharpDevice(oSession, deviceid, sessionid, this.Application, oSession.User) == false)
                    {
                        LogManager.Trace("customfiled.MoveToNextScreen", TraceCategoryType.ERROR, "Failed to unlock the device");
                        // On a failed unlock the user is sent to the error page rather than left
                        // on this screen.
                        AbacusSharpHelper.Redirect_OnError(this);
                        return;
                    }

                }

                else
                {
                    string url = AbacusSharpHelper.GetPageURL(action.NextScreen);


                    // An empty URL means the next screen has no page mapped; the request ends here
                    // after logging, with no redirect.
                    if (url == string.Empty)
                    {
                        LogManager.Trace("customfiled.MoveToNextScreen", TraceCategoryType.ERROR, "Page uRl is null");
                        return;

                    }

                    LogManager.Trace("customfiled.MoveToNextScreen", TraceCategoryType.INFO, "--redirecting the page to url" + url);
                    this.Response.Redirect(url);
                }
            }
            catch (Exception oExp)
            {
                LogManager.Trace("customfiled.MoveToNextScreen", oExp);
            }

        }

        /// <summary>
        /// Maps the field's Depends text, ignoring case, to a code: "project" gives 1, "phase"
        /// gives 2, and anything else, or a null configuration, gives 0.
        /// </summary>
        private int GetDepends(FieldConfiguration fldConfig)
        {
            int dependsid = 0;

            if (fldConfig == null)
            {
                return dependsid;

            }

            switch (fldConfig.Depends.ToLower())
            {
                case "project":
                    dependsid = 1;
                    break;
                case "phase":
                    dependsid = 2;
                    break;
                default:
                    dependsid = 0;
                    break;


            }

            return dependsid;

        }

        /// <summary>
        /// Returns 0 when there is no session, no device, no custom-field configuration, or an
        /// exception. For example, with Depends "Phase", project "P1" and phase "", GetDepends
        /// gives 2, and the empty phase makes this return 2.
        /// </summary>
        private int CheckScreenClose()
        {

            try
            {
                AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(this.Request);

                if (oSession == null)
                {
                    LogManager.Trace("customfield.ProcessScreenFlags", TraceCategoryType.ERROR, "No device avalible in session");
                    return 0;
                }

                if (oSession.Device != null)
                {
                    FieldConfiguration oFldCfg = oSession.Device.GetFiled(eAbacusItemType.CustomField);

                    if (oFldCfg != null)
                    {
                       

                        int dependsid = this.GetDepends(oFldCfg);


                        // A field that depends on the project is skipped while no project number
                        // is set.
                        if (dependsid == 1 )
                        {
                            if (oSession.User.BillingInfo.ProjectNumber == string.Empty)
                            {
                                return 2;
                            }

                        }

                        else if (dependsid == 2)
                        {
                            //get the project number and task and then match it 
                            if (oSession.User.BillingInfo.ProjectNumber == string.Empty || oSession.User.BillingInfo.PhaseNumber == string.Empty)
                            {
                                return 2;
                            }

                        }

                        // For entry types other than "text", the lookup decides the result: a
                        // match gives 0, so the list is shown, and no match gives 2, so the step
                        // is skipped.
                        if (oFldCfg.EntryType.ToLower() != "text")
                        {
                            string fldCode     = this.GetFldCode();
                            // The Depends setting is what is passed as the field value in the
                            // lookup.
                            string fldVal      = oFldCfg.Depends;
                            string projNo      = oSession.User.BillingInfo.ProjectNumber;
                            string phaseNo     = oSession.User.BillingInfo.PhaseNumber;

                            if (AbacusSharpHelper.DoesCustomFieldValueExists(fldVal, projNo, phaseNo, fldCode))//check type if matches then validate 
                            {
                                return 0;
                            }

                            else
                            {

                                return 2;

                            }

                        }


                        // Reached only for the "text" entry type once the dependency checks pass;
                        // Page_Load redirects to customfield_freeform.aspx.
                        return 4;



                    }


                }

            }

            catch(System.Exception oExp)
            {
                LogManager.Trace("customfield.CheckScreenClose", oExp);
            }

            return 0;
        }

        /// <summary>
        /// Reads the same device field configuration as CheckScreenClose and sets the two public
        /// flags. Nothing happens when the session, the device or the configuration is missing.
        /// </summary>
        private void ProcessScreenFlags()
        {
            AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(this.Request);

            if (oSession == null)
            {
                LogManager.Trace("customfield.ProcessScreenFlags", TraceCategoryType.ERROR, "No device avalible in session");
                return;
            }

            if (oSession.Device != null)
            {
                FieldConfiguration oFldCfg = oSession.Device.GetFiled(eAbacusItemType.CustomField);

                if (oFldCfg != null)
                {

                    if (oFldCfg.Validation.ToLower() == "optional")
                    {
                        this._isContinueOK = true;
                    }

                    //3) Show Freeform edit button
                    if (oFldCfg.EntryType.ToLower() == "text")
                    {
                        this._isTextEditOK = true;
                    }

                }


            }

        }



        public bool _isTextEditOK = true;
        /// <summary>
        /// Holds the list HTML that ProcessRequest builds when no selection is posted; otherwise it
        /// stays empty.
        /// </summary>
        public string _strPageData = string.Empty;
 

        /// <summary>
        /// Handles two cases. On first display there is no "selected_data", so the handler's HTML
        /// is stored and the method returns false, leaving the page to render the list. On a post
        /// it records the choice and routes like MoveToNextScreen, but a Cancel that unlocks the
        /// device returns true without a redirect.
        /// </summary>
        private bool ProcessRequest()
        {

            AbacusSharpSession oSession =  AbacusSharpHelper.GetSharpSessionBasedOnRequest(this.Request);

            if (oSession == null)
            {
                LogManager.Trace("customfield.ProcessRequest", TraceCategoryType.ERROR, "No device avalible in session");
                return false;
            }

            string selectedValue = string.Empty;

            if (this.Request["selected_data"]!=null && this.Request["selected_data"] != string.Empty)
            {
                selectedValue = this.Request["selected_data"];
            }

            else
            {
                CustomFieldDataHandler oDataHandler = null;
                oDataHandler = new CustomFieldDataHandler(this, oSession.GetDevice(), false);

                this._strPageData = oDataHandler.GetHTMLData();
            }

            bool isSkip = false;
            // The "--skip--" token, matched without regard to case, becomes an empty value. The
            // empty value is still saved, so a skip goes forward rather than being rejected below.
            if (selectedValue.ToLower() == "--skip--")
            {
                isSkip = true;
                selectedValue = string.Empty;
            }

            
            if (selectedValue == string.Empty && isSkip == false)
            {
                LogManager.Trace("customfield.ProcessRquest", TraceCategoryType.ERROR, "invalid bill code");
                return false;
            }

       
            // The value saved here, which may be empty after a skip, is stored before the billing
            // info is updated.
            this.Session["selected_customfield"] = selectedValue;

            this.CreateCustomFiledInfo(oSession, selectedValue);
 

            CDeviceAction action = AbacusSharpHelper.GetNextScreen(AbacusSessionManager.eAbacusScreen.CustomField, oSession.Device);


            if (action == null)
            {
                LogManager.Trace("customfield.ProcssRqeust", TraceCategoryType.ERROR, "Action is null");
                return false;
            }

            if (action.Action == eAbacusAction.Cancel)
            {
                string sessionid           = this.Session.SessionID;
                string deviceid            = this.Request.Params.Get("DeviceId");

                if (AbacusSharpHelper.UnlockSharpDevice(oSession, deviceid, sessionid, this.Application, oSession.User) == false)
                {
                    LogManager.Trace("customfield.ProcessRequest", TraceCategoryType.ERROR, "Failed to unlock the device");
                    AbacusSharpHelper.Redirect_OnError(this);
                    return false;
                }
                return true;
            }
            else
            {
                string url = AbacusSharpHelper.GetPageURL(action.NextScreen);


                if (url == string.Empty)
                {
                    LogManager.Trace("customfield.ProcessRequest", TraceCategoryType.ERROR, "Page uRl is null");
                    return false;

                }

                LogManager.Trace("customfield.ProcessRquest", TraceCategoryType.INFO, "--redirecting the page to url" + url);
                this.Response.Redirect(url);

                return true;
            }
        }

        /// <summary>
        /// Takes FldCode from the first cached row only. It returns an empty string when the cache
        /// is missing or has no rows.
        /// </summary>
        private string GetFldCode()
        {            
            DataSet oData = (DataSet)this.Session["custom_field_info"];
            string fldCode = string.Empty;

            if (oData != null && oData.Tables != null && oData.Tables.Count > 0 && oData.Tables[0].Rows != null && oData.Tables[0].Rows.Count > 0)
            {

                if (oData.Tables[0].Rows[0]["FldCode"] != null)
                {

                   fldCode = oData.Tables[0].Rows[0]["FldCode"].ToString();
                }
            }

            return fldCode;
        }

        /// <summary>
        /// On the first call, while _customFileds is null, it builds an entry from the first cached
        /// row's FldCode and Name and adds it to the billing info. On later calls it reuses the
        /// first entry in that list. Value and Key both get the selected value.
        /// </summary>
        private bool CreateCustomFiledInfo(AbacusSessionManager.AbacusSharpSession oSession,string selectedValue)
        {
            try
            {
                AbacusMFPCommonLib.CustomField info = null;

                if (oSession.User.BillingInfo._customFileds == null)
                {
                    // If the cache is missing or empty, info stays null, nothing is recorded, and
                    // the method still returns true.
                    DataSet oData = (DataSet)this.Session["custom_field_info"];

                    if (oData != null && oData.Tables != null && oData.Tables.Count>0 && oData.Tables[0].Rows!=null && oData.Tables[0].Rows.Count>0 )
                    {
                        info = new AbacusMFPCommonLib.CustomField();
                       
                        if (oData.Tables[0].Rows[0]["FldCode"]!=null)
                        {
                            info.Id = oData.Tables[0].Rows[0]["FldCode"].ToString();
                        }

                        if (oData.Tables[0].Rows[0]["Name"] != null)
                        {
                            info.Name = oData.Tables[0].Rows[0]["Name"].ToString();
                        }

                       oSession.User.BillingInfo.AddCustomFiled(info);
                       info.Value = selectedValue;
                       info.Key   = selectedValue;
                    }
                }

                else
                {
                    // Only the first custom field is ever updated, so a new selection overwrites
                    // the previous one.
                    info = oSession.User.BillingInfo._customFileds[0];
                }

                if (info != null)
                {
                    // Makes sure an existing entry gets the new selection too. For a new entry
                    // this repeats the assignment already made above.
                    info.Value = selectedValue;
                    info.Key = selectedValue;
                }

                return true;
            }

            catch (Exception oExp)
            {
                // Any exception, such as a missing "FldCode" or "Name" column, is logged and
                // reported as false; ProcessRequest ignores the result.
                LogManager.Trace("customfileds.CreateCustomFiledInfo", oExp);
                return false;
            }
        }

    }
}

#endregion
