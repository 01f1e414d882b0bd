/*
 * Lets a device user choose a quick-select billing entry, stores the choice, and moves on to the
 * next screen. On load, ProcessRequest first reads screen flags from the session: whether the
 * billing-code field is optional, the user ID and the device serial. It then either takes a posted
 * "selected_data" value or builds the selection HTML into _strPageData. A posted value, or the
 * "--skip--" marker, is saved in the ASP.NET session and, unless skipped, copied into the user's
 * billing info. The configured next-screen action then either unlocks the device or redirects the
 * browser.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;
using AbacusMFPCommonLib;
using DataCacheLib;



namespace AbacusAuth
{
    public class QuickSelect : System.Web.UI.Page
    {
        /// <summary>
        /// Defaults to true and stays true when no session, device or billing-code field
        /// configuration is found; only ProcessScreenFlags sets it to false.
        /// </summary>
        public bool _isContinueOK = true;
        /// <summary>
        /// Filled with the quick-select HTML only when no selection was posted; on a post it stays
        /// empty.
        /// </summary>
        public string _strPageData = string.Empty;
        /// <summary>
        /// This and _sSerialNumber stay empty when the session has no user or device respectively.
        /// </summary>
        public string _sUserName = string.Empty;
        public string _sSerialNumber = string.Empty;

        /// <summary>
        /// Any exception thrown while handling the request is logged here and not rethrown, so the
        /// page still renders with whatever fields were already set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                this.ProcessRequest();
            }
            catch (Exception oEx)
            {
                LogManager.Trace("QuickSelect.Page_Load", oEx);
            }

        } //END: Page_Load


        /// <summary>
        /// Each value is read on its own, so a missing user or device leaves only the matching
        /// field at its default.
        /// </summary>
        private void ProcessScreenFlags()
        {
            try
            {
                AbacusSessionManager.AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
                if (oSession == null)
                {
                    LogManager.Trace("QuickSelect.CheckSession", TraceCategoryType.Info, "No device avalible in session");
                    return;
                }


                //Get Setting for CHECK BILLING CODE FIELD
                if (oSession.Device != null)
                {
                    FieldConfiguration cfgFiled = oSession.Device.GetFiled(eAbacusItemType.BILLING_CODE);
                    if (cfgFiled != null)
                    {
                        // The comparison ignores case via ToLower; for example "Optional" keeps
                        // continuing allowed, while "required" or any other text sets it to false.
                        if (cfgFiled.Validation.ToLower() == "optional")
                        {
                            _isContinueOK = true;
                        }
                        else
                        {
                            _isContinueOK = false;
                        }
                    }
                }

                //set Session User Name
                if (oSession.User != null)
                {
                    _sUserName = oSession.User.ID; 
                }

                if (oSession.Device != null)
                {
                    _sSerialNumber = oSession.Device.SerialNumber;
                }                
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessScreenFlags", ex);
            }
        }

        /************************************
        * RED:45237 : if there are no any billing codes then skip this page 
        * *********************************/
        private int CheckForQuickSelectExists()
        {

            // Returns 0 when the session, user or billing info is missing, and 1 when
            // DoesBillingCodesExists reports false. It returns 2 when codes exist, and also after
            // an exception has been logged.
            try
            {
                AbacusSessionManager.AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

                if (oSession == null)
                {
                    LogManager.Trace("quickselect.CheckForQuickSelectExists", TraceCategoryType.Info, "No device avalible in session");
                    return 0;
                }

                if (oSession == null || oSession.User == null || oSession.User.BillingInfo == null)
                {
                    LogManager.Trace("quickselect.CheckForQuickSelectExists", TraceCategoryType.Info, "session or user is null billing info");
                    return 0;
                }

                
                bool bSkip = AbacusSharpHelper.DoesBillingCodesExists();
                if (!bSkip)
                {                    
                    return 1;
                }                       
            }
            catch (Exception ex)
            {
                LogManager.Trace("quickselect.CheckForBillcodeExists", ex);
            }

            return 2;
        }


        /// <summary>
        /// Looks up the action configured after the Billcode screen for the session's device. An
        /// unlock action releases the device, and a failed unlock sends the user to the error page.
        /// Any other action redirects to the next screen's URL. A null action or empty URL only
        /// logs and returns.
        /// </summary>
        private void MoveToNextScreen()
        {
            try
            {
                AbacusSessionManager.AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

                if (oSession == null)
                {
                    LogManager.Trace("billcode.MoveToNextScreen", TraceCategoryType.Info, "No device avalible in session");
                    return;
                }
                

                AbacusSessionManager.CDeviceAction oDevAction = AbacusSharpHelper.GetNextScreen(eAbacusScreen.Billcode, oSession.Device);
                if (oDevAction == null)
                {
                    LogManager.Trace("billcode.MoveToNextScreen", TraceCategoryType.Info, "Action is null");
                    return;
                }


                if (oDevAction.Action == eAbacusAction.eUnlockDevice)
                {
                    String sessionId = Session.SessionID;
                    String deviceID = Request.Params.Get("DeviceId");
                    if (!AbacusSharpHelper.UnlockSharpDevice(oSession, deviceID, sessionId, Application, oSession.User))
                    {
                        LogManager.Trace("quickselect.MoveToNextScreen", TraceCategoryType.Info, "Failed to unlock the device");
                        AbacusSharpHelper.Redirect_OnError(this);
                        return;
                    }
                }
                else
                {
                    string pageUrl = AbacusSharpHelper.GetPageURL(oDevAction.NextScreen);

                    if (pageUrl == string.Empty)
                    {
                        LogManager.Trace("quickselect.MoveToNextScreen", TraceCategoryType.Info, "Page uRl is null");
                        return;
                    }

                    LogManager.Trace("quickselect.MoveToNextScreen", TraceCategoryType.Debug, "--redirecting the page to url" + pageUrl);
                    Response.Redirect(pageUrl);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("MoveToNextScreen", ex);
            }
        }


        /// <summary>
        /// ProcessScreenFlags runs first so the flag fields are set even when this method returns
        /// early.
        /// </summary>
        private void ProcessRequest()
        {
            //process Flags
            this.ProcessScreenFlags();


            AbacusSessionManager.AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            if (oSession == null)
            {
                LogManager.Trace("quickselect.ProcessRequest", TraceCategoryType.Info, "No device avalible in session");
                return;
            }
            
            String selectedValue = string.Empty;

            //see if any data is selected alerady, 
            if (Request["selected_data"] != null && Request["selected_data"] != string.Empty)
            {
                selectedValue = Request["selected_data"];
            }
            else  //otherwise fill the villing codes 
            {
                QuickSelectDataHandler dataHandler;
                dataHandler = new QuickSelectDataHandler(this, oSession.GetDevice(), false);
                _strPageData = dataHandler.GetQucikSelectHTML();
            }

            

            //Skip case
            bool isSkipped = false;
            // The skip marker becomes an empty selection flagged as skipped. An empty string is
            // then stored in the session and the billing info is left untouched.
            if (selectedValue == "--skip--")
            {
                selectedValue = string.Empty;
                isSkipped = true;
            }


            if(selectedValue == string.Empty && !isSkipped)
            {
                LogManager.Trace("quickselect.ProcessRquest", TraceCategoryType.Info, "invalid quick selection");  
                return;
            }

            // Stored before the billing lookup is checked, so a value that SetSelectedBillingInfo
            // rejects still remains in the session.
            Session["selected_quickselect"] = selectedValue;
           

            // generate url for next screen
            if (!isSkipped && !SetSelectedBillingInfo(oSession, selectedValue))
            {
                LogManager.Trace("quickselect.ProcessRquest", TraceCategoryType.Info, "invalid quick selection");
                return;
            }


            // The next screen is resolved relative to QuickSelect. Exceptions from here on have no
            // local handler and are caught by Page_Load.
            AbacusSessionManager.CDeviceAction oDevAction = AbacusSharpHelper.GetNextScreen(eAbacusScreen.QuickSelect, oSession.Device);
            if (oDevAction == null)
            {
                LogManager.Trace("quickselect.ProcssRqeust", TraceCategoryType.Info, "Action is null");
                return;
            }
            
            if (oDevAction.Action == eAbacusAction.eUnlockDevice)
            {
                String sessionId = Session.SessionID;
                // Request.Params searches the query string, form, cookies and server variables for
                // DeviceId.
                String deviceID = Request.Params.Get("DeviceId");
               
                if (!AbacusSharpHelper.UnlockSharpDevice(oSession, deviceID, sessionId, Application, oSession.User))
                {
                    LogManager.Trace("quickselect.ProcessRequest", TraceCategoryType.Info, "Failed to unlock the device");
                    AbacusSharpHelper.Redirect_OnError(this);
                    return;
                }                
            }
            else
            {
                string pageUrl = AbacusSharpHelper.GetPageURL(oDevAction.NextScreen);

                if (pageUrl == string.Empty)
                {
                    LogManager.Trace("quickselect.ProcessRequest", TraceCategoryType.Info, "Page uRl is null");
                    return;
                }

                LogManager.Trace("quickselect.ProcessRquest", TraceCategoryType.Debug, "--redirecting the page to url" + pageUrl);
                Response.Redirect(pageUrl);
            }
        }


        /// <summary>
        /// Resolves strQID to a BillingItem through a new QuickSelectDataHandler, then copies the
        /// project, phase, billing code and notes into the user's billing info. Returns true only
        /// when the lookup succeeds and yields a non-null item. A successful lookup that yields
        /// null returns false without logging.
        /// </summary>
        private bool SetSelectedBillingInfo(AbacusSharpSession oSession, string strQID)
        {
            bool bRet = false;
            List<BillingItem> items = new List<BillingItem>();
            QuickSelectDataHandler dataHandler = null;

            dataHandler = new QuickSelectDataHandler(this, oSession.GetDevice(), false);

            BillingItem oBillingItem = null;
            
            if (dataHandler.GetQucikSelectInfo(strQID, out oBillingItem))
            {
                if (oBillingItem != null)
                {
                    oSession.User.BillingInfo.ProjectNumber = oBillingItem.ProjectNumber;
                    oSession.User.BillingInfo.PhaseNumber = oBillingItem.PhaseNumber;
                    oSession.User.BillingInfo.Billcode = oBillingItem.BillingCode;
                    oSession.User.BillingInfo.Notes = oBillingItem.Notes;
                    // A non-empty custom field is added under ID "1", with the same text as both
                    // key and value; an empty one adds nothing.
                    if (!string.IsNullOrEmpty(oBillingItem.CustomField))
                    {
                        CustomField cusField = new CustomField();
                        cusField.Id = "1"; // first or custom1 field
                        cusField.Key = oBillingItem.CustomField;
                        cusField.Value = oBillingItem.CustomField;
                        oSession.User.BillingInfo.AddCustomFiled(cusField);
                    }

                    bRet = true;
                }
            }
            else
            {
                // Only a failed lookup is logged; the caller logs its own message when this
                // returns false.
                LogManager.Trace("SetSelectedBillingInfo", TraceCategoryType.Info, "Failed to read MRU id=" + strQID);
            }



            return bRet;
        }
    }
}
