/*
 * Binds an unregistered card to a user account: the page reads the card id from the request and
 * shows the active authentication mode. On submit it asks MDSWebservice to register the card
 * against the entered user name and password. The cardId field carries the id from Page_Load to
 * btnRigister_Click within one request, so registration works only while the posted-back request
 * still carries cardId.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelveTia.Entity;
using VelveTia.Common;
using Resources;
using System.Threading;
using System.Globalization;
using System.Web.Configuration;
using System.Web.UI.HtmlControls;
using System.ServiceModel;
using VelveTia.SolvimexMDS.Common;
using VelveTia.Business;

namespace VelveTia.SolvimexMDS
{/// <summary>
/// 描述：CardBinding
/// </summary>
    public partial class CardBinding : System.Web.UI.Page
    {
        //卡ID
        string cardId = string.Empty;
        /// <summary>
        /// 设置网页显示语言
        /// </summary>
        protected override void InitializeCulture()
        {
            // Both cultures are set before base.InitializeCulture, with en-US as the fallback, so
            // resource strings on this page follow the panel language.
            string strLang = Common.BasePage.GetPanelLanguage(Request, "en-US");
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
            if (!Page.IsCallback)
            {
                // Only a present, non-empty cardId replaces the field's empty default.
                if (Request["cardId"] != null && !string.IsNullOrEmpty(Request["cardId"].ToString()))
                {
                    cardId = Request["cardId"].ToString();
                }

                InitControls();
            }
        }
        /// <summary>
        /// 绑定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRigister_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            string password = txtPassword.Text.Trim();

            LogHelper.WriteLog(string.Format("Register card {0} to {1}.", cardId, userName));

            // Without a card id nothing is registered and the user sees no message; the attempt is
            // only logged.
            if (string.IsNullOrEmpty(cardId))
            {
                LogHelper.WriteLog("Card id is empty.");
                return;
            }

            MDSWebservice mdsWebservice = new MDSWebservice();
            int result = 0;

            // The domain-auth option becomes RegisterCard's last argument, matching the mode
            // InitControls displays.
            if (VelveTia.Business.OptionBLL.IsDomainAuth())
            {
                result = mdsWebservice.RegisterCard(cardId, userName, password, true);
            }
            else
            {
                result = mdsWebservice.RegisterCard(cardId, userName, password, false);
            }

            // Only result codes 1 and 2 are handled; any other value leaves the page unchanged.
            if (result == 1)
            {
                this.lblMsg.Text = Resources.Default.Default_LoginFailed; //绑定失败
                LogHelper.WriteLog("Card register failed, details please refer to webService log.");
            }
            else if (result == 2)
            {
                LogHelper.WriteLog(string.Format("Card {0} register success on user {1}.", cardId, userName));
                // A startup script shows the localized success text in a confirm dialog and then
                // sets window.location to Default.aspx.
                ClientScript.RegisterStartupScript(this.Page.GetType(), "msg",
                    string.Format("<script>if (confirm('{0}')==true);window.location.href='Default.aspx'</script>", Resources.MDSLogin.CardBinding_BindingSuccess));
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("Default.aspx");
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControls()
        {
            try
            {
                this.TrAuthModes.Visible = true;

                // Reads the same domain-auth option that btnRigister_Click sends to RegisterCard.
                if (VelveTia.Business.OptionBLL.IsDomainAuth())//Windows登录方式   
                {
                    lblAuthModeValue.Text = Resources.Default.Default_SelectAuthMode1;
                }
                else//应用登录方式
                {
                    lblAuthModeValue.Text = Resources.Default.Default_SelectAuthMode2;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
