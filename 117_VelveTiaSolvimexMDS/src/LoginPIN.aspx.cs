/*
 * Code-behind for the PIN login panel. The login button looks up a user by PIN and signs that user
 * into the MFP's output management service, using the client BasePage opened in Page_Init. It then
 * points the device's browser main page at the user, stores the user ID in the session and
 * redirects to MainPage.aspx. If the PIN is unknown or the service rejects the login, an error
 * label is shown instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Threading;
using System.Globalization;
using VelveTia.SolvimexSDK4._0._1.Proxy;
using VelveTia.SolvimexMDS.Common;
namespace VelveTia.SolvimexMDS
{
    /// <summary>
    /// PIN to login
    /// </summary>
    public partial class LoginPin : BasePage
    {
        /// <summary>
        /// Hides BasePage.user, so the PIN lookup sets this field and leaves the base field set by
        /// Page_Init untouched.
        /// </summary>
        private new VelveTia.Entity.UsersEntity user;

        #region 页面显示刷新

        protected override void InitializeCulture()
        {
            // InitializeCulture runs before Page_Init, so it reads the request directly rather
            // than any state BasePage sets.
            string panelLanguage = GetPanelLanguage(Request, defaultLanguage);
            // Both cultures are set so that formatting and resource lookups such as
            // Resources.Default follow the panel language.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(panelLanguage);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(panelLanguage);

            base.InitializeCulture();
        }

        #endregion 页面显示刷新

        #region 事件
     
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// PIN to login
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnLogin_Click(object sender, System.EventArgs e)
        {

            var pinCode = this.txtPinCode.Text.Trim();
            if (string.IsNullOrEmpty(pinCode))
            {
                // An empty or all-space PIN does nothing: no lookup is made and no message is
                // shown.
                return;
            }
            // 检查PIN 是否合法
            try
            {
                if (PINToLogin(pinCode))
                {
                    // Response.Redirect ends the response by throwing ThreadAbortException, which
                    // the catch below lets pass without logging.
                    Response.Redirect("MainPage.aspx");
                }
                else
                {
                    lblMsg.Text = Resources.Default.Default_PinLoginPinCodeError;
                }
            }
            catch (Exception ex)
            {
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    LogHelper.WriteLog("PIN to Login error", ex);
                    // Any other failure from the PIN lookup or the service login shows a generic
                    // failure text.
                    lblMsg.Text = Resources.Default.Default_PinLoginFailed;
                }
            }
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Default.aspx");
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// PIN 登录
        /// </summary>
        /// <param name="pINCode"></param>
        /// <returns></returns>
        protected bool PINToLogin(string pINCode)
        {
            try
            {
                //检查PIN码 合法
                user = VelveTia.Business.UsersBLL.GetUserByPIN(pINCode);
                if (user != null)
                {
                    #region EWB login
                    try
                    {
                        // Passes the client by ref and gets loginMDSResponse back by out. Success
                        // is judged only by its Result field.
                        OutputManagementUtility.MDSUserLogin(ref outputManagementClient,out this.loginMDSResponse, user, mFPIpAddress);
                        if (loginMDSResponse.Response.Result == operationResultType.success)
                        {

                            // Uses the loginResponse from BasePage's Page_Init connection, not the
                            // per-user MDS login response.
                            OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse, user.UserID.ToString());

                            //保存session
                            Session[SessionKeys.userId] = user.UserID;

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // When the service reports that the user is already logged in, this counts
                        // as success and runs the same main-page and session steps.
                        if (ex.Message.Contains("Login user already exists"))
                        {
                            OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse, user.UserID.ToString());

                            //保存session
                            Session[SessionKeys.userId] = user.UserID;

                            return true;
                        }
                        else
                        {
                            throw;
                        }


                    }
                    #endregion
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls SetCopyUnitPrice with the client and login response prepared in Page_Init.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            OutputManagementUtility.SetCopyUnitPrice(ref outputManagementClient, loginResponse, "192.168.119.113");
        }
        #endregion
    }
}
