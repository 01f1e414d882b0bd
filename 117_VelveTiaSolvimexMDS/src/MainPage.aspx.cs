/*
 * Serves the printer-panel home screen that shows a user's name, balance, queued job count and
 * allowed functions. During culture setup, a request carrying a userId from an address registered
 * as a printer loads that user into btInfo and its ID into the session, and the panel language
 * then sets the thread cultures. On the first load the labels are filled and each function's
 * allowed or denied image is chosen from the combined user and printer permissions. The Scan and
 * Copy buttons ask outputManagementClient to switch the device screen with the login token, and
 * show an alert if that call throws.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelveTia.SolvimexMDS.Common;
using VelveTia.Common;
using System.Threading;
using System.Globalization;
using VelveTia.Entity;
using VelveTia.Business;
using UserType = VelveTia.Common.UserType;
using Sites = VelveTia.Entity.WebSiteEntity;
using VelveTia.SolvimexSDK4._0._1.Proxy;
using System.Text.RegularExpressions;
using VelveTia.BO;
namespace VelveTia.SolvimexMDS
{
    public partial class MainPage : BasePage
    {
        #region Override Method
        protected override void InitializeCulture()
        {
            //返回主页: only an MFP's own browser is handed a user this way
            if (Request.QueryString["userId"] != null && !string.IsNullOrEmpty(Request.QueryString["userId"])
                && PrintersBLL.GetPrinterByPrinterIP(Request.UserHostAddress) != null)
            {
                // The query value must parse as an int: Convert.ToInt32 throws FormatException for
                // a value such as "abc", and that exception leaves InitializeCulture unhandled.
                btInfo = UsersBLL.GetUserByID(Convert.ToInt32(Request.QueryString["userId"]));
                // Only the numeric ID goes into the session, not the whole user object.
                Session["userID"] = btInfo.UserID;
            }
            // Both cultures take the same name, so resource strings and number formatting such as
            // the balance text match the panel language.
            string culture = GetPanelLanguage(Request, "en-US");
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            base.InitializeCulture();
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The labels and images are set only on the first request; button postbacks keep
                // them through view state.
                if (!IsPostBack)
                {
                    InitControls();
                    DisplayPermissions(btInfo.UserID, mFPIpAddress);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the setup steps is logged, and the page still renders with
                // whatever was set before it.
                LogHelper.WriteLog("Main page display error:", ex);
            }
        }

        #region Button Event
        protected void btnScan_Click(object sender, EventArgs e)
        {
            try
            {
                selectScreen sSc = new selectScreen()
                {
                    ScreenType = "Scan"
                };
                selectScreenResponse sResponse = new selectScreenResponse();
                // Any failure of this call, including a refused screen switch, ends in the same
                // disabled-button alert.
                outputManagementClient.selectScreen(loginResponse.Token, sSc);
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.MDSLogin.PageMainPage_ButtonDisabled), true);
            }
        }

        protected void btnTaskList_Click(object sender, EventArgs e)
        {
            Response.Redirect("TaskList.aspx");
        }

        protected void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                selectScreen sSc = new selectScreen()
                {
                    ScreenType = "Copy"
                };
                selectScreenResponse sResponse = new selectScreenResponse();
                outputManagementClient.selectScreen(loginResponse.Token, sSc);
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.MDSLogin.PageMainPage_ButtonDisabled), true);
            }
        }
        #endregion

        #region Private Method

        private void InitControls()
        {
            try
            {
                // With no user loaded, both function sections are hidden and the labels stay
                // unfilled.
                if (btInfo == null)
                {
                    MainPage_functionDivInfo1.Visible = false;
                    MainPage_functionDivInfo2.Visible = false;
                    return;
                }
                lblUserName.Text = btInfo.UserFullName;
                bool isLimited = false;
                decimal balance = UsersBLL.GetBalance(btInfo.UserID, out isLimited);
                // When GetBalance sets its out flag, the label shows the unlimited-balance text
                // instead of a number.
                if (isLimited)
                {
                    lblQuota.Text = Resources.MDSLogin.PageMainPage_BlanceUnLimited;
                }
                else
                {
                    // Math.Round on a decimal rounds half to even, so 12.345 becomes 12.34, and
                    // ToString then formats it in the current culture, giving "12,34" under fr-FR.
                    lblQuota.Text = Math.Round(balance, 2).ToString();
                }
                lblJobCount.Text = PrintQueueBLL.GetFollowMeQueue(btInfo.UserName).Count.ToString();
            }
            catch (Exception ex)
            {
                // The rethrown exception reaches the catch in Page_Load, which logs it.
                throw ex;
            }
        }

        /// <summary>
        /// 获取用户权限和功能权限
        /// </summary>
        private void DisplayPermissions(int userId, string printerIp)
        {
            // The permissions combine the user ID and the printer IP, and each flag counts as
            // granted only when it equals "Y" exactly.
            ConfigFunctionEntity cfEntity = CommonHelper.GetUserAndPrinterPermissions(userId, printerIp);

            imgCCOK.Visible = cfEntity.ColorCopy == "Y" ? true : false;
            // Each None image is set to the inverse of its OK image, so exactly one image of every
            // pair is visible.
            imgCCNone.Visible = imgCCOK.Visible ? false : true;
            imgMCOK.Visible = cfEntity.MonoCopy == "Y" ? true : false;
            imgMCNone.Visible = imgMCOK.Visible ? false : true;
            imgCPOK.Visible = cfEntity.ColorPrint == "Y" ? true : false;
            imgCPNone.Visible = imgCPOK.Visible ? false : true;
            imgMPOK.Visible = cfEntity.MonoPrint == "Y" ? true : false;
            imgMPNone.Visible = imgMPOK.Visible ? false : true;
            imgSOK.Visible = cfEntity.Scan == "Y" ? true : false;
            imgSNone.Visible = imgSOK.Visible ? false : true;
            imgFOK.Visible = cfEntity.Fax == "Y" ? true : false;
            imgFNone.Visible = imgFOK.Visible ? false : true;
        }

        private string GetUserName()
        {
            // The pattern matches user-agent text such as (user="abc", dept="012"), and the greedy
            // .* takes everything up to the last closing quote that is followed by the dept part.
            Regex regUser = new Regex("\\(user=\"(?<userName>.*)\", dept=\"(?<deptCode>\\d*)\"\\)");
            Match matchNode = regUser.Match(Request.UserAgent);
            if (matchNode.Success)
            {
                // Names longer than 24 characters are cut to their first 24, and the method
                // returns an empty string when nothing matches.
                if (matchNode.Result("${userName}").Length <= 24)
                {
                    return matchNode.Result("${userName}");
                }
                return matchNode.Result("${userName}").Substring(0, 24);
            }

            return string.Empty;
        }
        #endregion

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The client is passed by ref, so the utility can replace the page's
            // outputManagementClient instance.
            OutputManagementUtility.SetCopyUnitPrice(ref outputManagementClient, loginResponse, mFPIpAddress);
        }
    }
}
