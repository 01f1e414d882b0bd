/*
 * Handles card login from an MFP panel: a card id typed or scanned into txtUSBCardID reaches
 * CardIdToLogin through the button click or through data binding. When Global.isCardPrefixPU is
 * set, the id must begin with P, is stripped of its p/u markers and is normalized as a decimal
 * number before lookup. The id is then mapped through CardBLL and UsersBLL to a user. A known user
 * is logged into the device through OutputManagementUtility and sent to MainPage.aspx, while an
 * unknown card sends the panel browser to the CardBinding page. The device address and client
 * objects are inherited from BasePage, and each handled failure shows the same localized message
 * and calls ChangeSubmittedToFalse on the client.
 */
using VelveTia.Business;
using VelveTia.Common;
using VelveTia.Entity;
using VelveTia.SolvimexMDS.Common;
using Resources;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VelveTia.SolvimexMDS
{/// <summary>
/// 描述：Default
/// </summary>
    public partial class Default : VelveTia.SolvimexMDS.Common.BasePage
    {
        /// <summary>
        /// 设置网页显示语言
        /// </summary>
        protected override void InitializeCulture()
        {
            // Sets both cultures before base.InitializeCulture so the Resources.Default messages
            // use the panel language, with en-US as the fallback.
            string strLang = GetPanelLanguage(Request, "en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(strLang);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(strLang);
            base.InitializeCulture();
        }
        #region 方法
        /// <summary>
        /// 加载页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        #endregion

        /// <summary>
        /// The token and PIN buttons only redirect to their own login pages; no card handling
        /// happens on those paths.
        /// </summary>
        protected void btnUserToken_Click(object sender, EventArgs e)
        {
            Response.Redirect("LoginToken.aspx");
        }

        protected void btnPinCode_Click(object sender, EventArgs e)
        {
            Response.Redirect("LoginPin.aspx");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Trimmed before logging and login, so whitespace around the id never reaches the
            // prefix checks.
            string cardID = this.txtUSBCardID.Text.Trim();
            LogHelper.WriteLog("USB Card Id from WEB form: " + cardID);

            CardIdToLogin(cardID);
        }

        //截断前缀p或u
        private string CutPUCardIdFlag(string iccardid)
        {
            // Ids shorter than three characters are returned unchanged and skip all stripping.
            if (iccardid.Length < 3)
            {
                return iccardid;
            }
            // Strips one leading p, then one leading u, then cuts at the first remaining p. For
            // example, "pu42p9" becomes "u42p9", then "42p9", then "42".
            if (iccardid.StartsWith("p", StringComparison.OrdinalIgnoreCase))
            {
                iccardid = iccardid.Substring(1);
            }
            if (iccardid.StartsWith("u", StringComparison.OrdinalIgnoreCase))
            {
                iccardid = iccardid.Substring(1);
            }
            int index = iccardid.IndexOf("p", StringComparison.OrdinalIgnoreCase);
            if (index == -1)
            {
                return iccardid;
            }
            else
            {
                if (index < 0)
                {
                    return iccardid;
                }
                else
                {
                    iccardid = iccardid.Substring(0, index);
                    return iccardid;
                }
            }
        }
        /// <summary>
        /// 刷卡身份验证登录
        /// </summary>
        /// <param name="cardID">卡ID</param>
        private void CardIdToLogin(string cardID)
        {
            // Prefix handling runs only when the isPrefix setting enables it in
            // Global.Session_Start; otherwise the raw id is looked up as is.
            if (Global.isCardPrefixPU)
            {
                // Ids without a leading P, in either case, are rejected before any lookup.
                if (!cardID.ToUpper().StartsWith("P", StringComparison.OrdinalIgnoreCase))
                {
                    LogHelper.WriteLog(string.Format("USB CardIdToLogin error, cardID {0} is not in the corrected fomart.", cardID));
                    lblMsg.Text = Resources.Default.Default_CardLoginFailed;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "ChangeSubmittedToFalse();", true);
                    return;
                }
                cardID = CutPUCardIdFlag(cardID);


                long decValue;
                // Parsing and re-stringifying drops leading zeros, so "P0012345p7" becomes
                // "0012345" and then "12345". A non-numeric remainder or a value beyond the long
                // range fails here.
                if (!long.TryParse(cardID, out decValue))
                {
                    LogHelper.WriteLog(string.Format("USB CardIdToLogin error, cardID {0} can not convert to dec number.", cardID));
                    lblMsg.Text = Resources.Default.Default_CardLoginFailed;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "ChangeSubmittedToFalse();", true);
                    return;
                }
                cardID = decValue.ToString();
            }

            LogHelper.WriteLog(string.Format("Receive USB card {0} on printer {1}", cardID, mFPIpAddress));
            try
            {
                // The scanned id is translated to a stored card number first. That number, not the
                // raw id, is used for the user lookup and is what the binding page later receives.
                string cardNumber = CardBLL.GetCard(cardID);
                UsersEntity userEntity = UsersBLL.GetUserByCardId(cardNumber);

                if (userEntity != null)
                {
                    try
                    {
                        // The call fills loginMDSResponse, and only a success result counts as
                        // logged in.
                        OutputManagementUtility.MDSUserLogin(ref outputManagementClient, out loginMDSResponse, userEntity, mFPIpAddress);
                        LogHelper.WriteLog("OutputManagementUtility.MDSUserLogin: " + loginMDSResponse.Response.Result.ToString());
                        if (loginMDSResponse.Response.Result.Equals(VelveTia.SolvimexSDK4._0._1.Proxy.operationResultType.success)) //login success
                        {
                            OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse, userEntity.UserID.ToString());//Navigate to predefined URl(usually what authentication application set.)

                            // The user id is stored before Response.Redirect because the redirect
                            // ends the request at that point.
                            Session["userID"] = userEntity.UserID;
                            LogHelper.WriteLog(string.Format("User {0} with card id {1} login in printer {2}", userEntity.UserName, cardID, mFPIpAddress));
                            Response.Redirect("MainPage.aspx");
                        }
                        else//login failed
                        {
                            LogHelper.WriteLog(string.Format("USB CardIdToLogin error, cardID {0} can not login on printer {1}.", cardID, mFPIpAddress));
                            lblMsg.Text = Resources.Default.Default_CardLoginFailed;
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "ChangeSubmittedToFalse();", true);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception saying the login user already exists is treated as a
                        // successful login and follows the same path. The ThreadAbortException
                        // from the redirect above also lands here and is rethrown.
                        if (ex.Message.Contains("Login user already exists")) // login user already exists
                        {
                            OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse, userEntity.UserID.ToString());//Navigate to predefined URl(usually what authentication application set.)

                            Session["userID"] = userEntity.UserID;
                            LogHelper.WriteLog(string.Format("User {0} exists with card id {1} login in printer {2}", userEntity.UserName, cardID, mFPIpAddress));
                            Response.Redirect("MainPage.aspx");
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                //user does not exist
                else
                {
                    LogHelper.WriteLog(string.Format("No user with card id: {0}", cardID));
                    // An unknown card sends the device browser to CardBinding.aspx with the card
                    // number as cardId, which that page reads in order to register it.
                    OutputManagementUtility.ChangeURL(ref outputManagementClient, loginResponse, string.Format("{0}?cardId={1}", Global.cardBindingPagePath, cardNumber)); //change ewb url to card binding page
                }
            }
            catch (Exception ex)
            {
                // Response.Redirect ends the request with a ThreadAbortException; skipping it
                // keeps successful redirects from being logged or shown as failures.
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    LogHelper.WriteLog(string.Format("USB CardIdToLogin error, cardID:{0}", cardID), ex);
                    lblMsg.Text = Resources.Default.Default_CardLoginFailed;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "ChangeSubmittedToFalse();", true);
                }
            }
        }

        protected void txtUSBCardID_DataBinding(object sender, EventArgs e)
        {
            // Data binding the text box also triggers a login, using its untrimmed text.
            CardIdToLogin(txtUSBCardID.Text);
        }
    }
}
