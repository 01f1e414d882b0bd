/*
 * Code-behind for the user name and password panel. On first load it shows whether domain
 * authentication is on. The login button checks the credentials, signs the account into the MFP's
 * output management service with the client BasePage opened, and redirects to MainPage.aspx on
 * success. Admin accounts are checked first against the admin store. All other names go through
 * UserLogin, which rejects a backslash unless domain authentication is on and then looks up the
 * part after the backslash. The user field inherited from BasePage is what the handler writes into
 * the session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelveTia.SolvimexSDK4._0._1.Proxy;
using VelveTia.BO;
using VelveTia.Business;
using VelveTia.Entity;
using VelveTia.SolvimexMDS.Common;
using System.Threading;
using System.Globalization;

namespace VelveTia.SolvimexMDS
{
    /// <summary>
    /// 账号密码登录
    /// </summary>
    public partial class LoginToken : BasePage
    {
        #region 页面显示刷新

        protected override void InitializeCulture()
        {
            // Same culture choice as the PIN page: the first Accept-Language tag, or the default.
            string panelLanguage = GetPanelLanguage(Request, defaultLanguage);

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
            // Skipped on postbacks, so the auth-mode label is filled on the first load only.
            if (!IsPostBack)
            {
                InitControls();
            }
        }

        /// <summary>
        /// Token to Login 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnLogin_Click(object sender, System.EventArgs e)
        {
            bool result = false;
            try
            {
                // The domain flag is read again here, so a setting change made between showing the
                // page and clicking the button takes effect.
                var blDomain = VelveTia.Business.OptionBLL.IsDomainAuth();
                if (blDomain)
                {
                    result = UseNamePwdToLogin(txtUserName.Text, this.txtPassword.Text, true);

                }
                else
                {
                    result = UseNamePwdToLogin(txtUserName.Text, this.txtPassword.Text, false);

                }
                if (result)
                {
                    // 记录用户登录信息
                    LogHelper.WriteLog(string.Format("Login success, user name: {0}", txtUserName.Text));
                    // Only the non-admin path assigns user. After an admin login, this holds
                    // whatever Page_Init found, which may be null, and then the session is not
                    // updated.
                    if (this.user != null)
                    {
                        Session["userID"] = this.user.UserID;
                    }
                    Response.Redirect("MainPage.aspx");
                }
                else
                {
                    this.lblMsg.Text = Resources.Default.Default_LoginFailed;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here. lblMsg is not changed, so the panel shows no
                // error text.
                LogHelper.WriteLog("User login error:", ex);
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
        /// 页面初始化
        /// </summary>
        private void InitControls()
        {
            try
            {
            
                //显示验证模式
                TrAuthModes.Visible = true;
                // Shows which authentication mode the login button will use.
                if (VelveTia.Business.OptionBLL.IsDomainAuth())
                {
                    this.lblAuthModeValue.Text = Resources.Default.Default_SelectAuthMode1;
                }
                else
                {
                    this.lblAuthModeValue.Text = Resources.Default.Default_SelectAuthMode2;
                }

               
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 用户名，密码登录系统
        /// </summary>
        private bool UseNamePwdToLogin(string uname, string upwd, bool blnIsdomainAuth=false)
        {
            bool result = false;
            LogHelper.WriteLog(string.Format("UseNamePwdToLogin begin, user name:{0}, blnIsdomainAuth:{1}", uname, blnIsdomainAuth.ToString()));
            try
            {
               // 检查是否是admin用户
                AdminsEntity admin=AdminsBLL.GetAdminsByName(uname);
                // A name found in the admin store never falls through to user validation. A wrong
                // admin password leaves result false.
                if (admin != null)
                {
                    if (AdminsBLL.Validate(uname, upwd))
                    {
                        #region
                        // EWB login
                        try
                        {
                            // The admin entity is sent to MDSUserLogin. SetEwbUrlMainPage is not
                            // called on this path.
                            OutputManagementUtility.MDSUserLogin(ref outputManagementClient,out loginMDSResponse, admin, mFPIpAddress);
                            if (loginMDSResponse.Response.Result == operationResultType.success)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An already-logged-in reply counts as success, as in the other login
                            // paths.
                            if (ex.Message.Contains("Login user already exists"))
                            {
                                result = true;
                            }
                            else
                            {
                                throw;
                            }

                        }
                        #endregion
                    }
                }
                else
                {
                    result = UserLogin(uname, upwd, blnIsdomainAuth);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("UseNamePwdToLogin error.", ex);
                throw;
            }
            return result;
        }

        public bool UserLogin(string username, string password, bool blnIsdomainAuth=false)
        {
            try
            {
                #region ldap
                bool authenticationMode, userExists;
                RightsInfo rightsInfo;
                bool loginResult = UsersBLL.Validate(username, password, out userExists, out authenticationMode, out rightsInfo, blnIsdomainAuth);
                
                // Outside domain mode, a name containing a backslash fails even if Validate
                // accepted it.
                if (!blnIsdomainAuth && username.IndexOf('\\') >= 0)
                {
                    loginResult = false;
                }
                if (!loginResult)
                {
                    lblMsg.Text = Resources.Default.Default_LoginFailed;
                    LogHelper.WriteLog("User validate failed, cannot login.");
                    return false;
                }
                #endregion

                // 获取当前登录用户实体
                string strName = username;
                int index = strName.IndexOf('\\');
                // Examples: "CORP\abc" has index 4 and gives "abc". "\abc" has index 0 and is
                // trimmed to "abc". "abc" has index -1 and stays unchanged.
                string tmpName = index <= 0 ? strName.TrimStart('\\') : strName.Substring(index + 1);
                strName = tmpName;
                // Assigns BasePage.user, which btnLogin_Click later writes into the session. The
                // user.UserID calls below throw if this lookup returns null.
                user = UsersBLL.GetUserByName(strName);
                #region EWB login
                try
                {
                    OutputManagementUtility.MDSUserLogin(ref outputManagementClient, out loginMDSResponse, user, mFPIpAddress);
                    if (loginMDSResponse.Response.Result==operationResultType.success)
                    {
                      
                        // Unlike the PIN page, this method does not set the session; its caller
                        // does.
                        OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse,user.UserID.ToString());
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Login user already exists"))
                    {
                        OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse, user.UserID.ToString());
                        return true;
                    }
                    else
                    {
                        throw;
                    }

                }
                #endregion
               
            }
            catch (Exception ex)
            {
                // The error is logged here, then again by UseNamePwdToLogin and btnLogin_Click as
                // it propagates.
                LogHelper.WriteLog("UserLogin error.", ex);
                throw ex;
            }
        }
        #endregion
    }
}
