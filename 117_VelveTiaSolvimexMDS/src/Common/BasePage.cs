/*
 * Base page for the MFP panel pages. During Page_Init it finds the current user, either from the
 * session or, for requests from a registered printer, from the user name carried in the user
 * agent. It then stores the client IP in the session as the MFP address. When that address uses
 * MDS validation, it opens an output management client and login response, which derived pages'
 * handlers reuse later in the same request. GetPanelLanguage is a static helper that the derived
 * pages call from InitializeCulture, which runs before Page_Init. A separate private helper keeps
 * one client per MFP IP in Application state.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelveTia.SolvimexSDK4._0._1.Proxy;
using VelveTia.Entity;

namespace VelveTia.SolvimexMDS.Common
{
    /// <summary>
    /// 基类 
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// OutputManagement Client
        /// </summary>
        protected OutputManagementServicePortTypeClient outputManagementClient;

        /// <summary>
        /// Login Response
        /// </summary>
        protected loginResponse loginResponse;
        /// <summary>
        /// Filled by derived pages' MDS login calls through an out argument. Its Response.Result
        /// field decides whether the login succeeded.
        /// </summary>
        protected loginMDSResponse loginMDSResponse;

        /// <summary>
        /// Resolved in Page_Init. It stays null when the session has no user ID and the user-agent
        /// fallback finds no matching user.
        /// </summary>
        protected UsersEntity user;
        /// <summary>
        /// MFP IP address
        /// </summary>
        protected string mFPIpAddress = string.Empty;
        protected string currentLanguage = string.Empty;
        /// <summary>
        /// Fallback culture passed to GetPanelLanguage when the panel sends no language that can be
        /// used.
        /// </summary>
        protected string defaultLanguage = "en-US";
        /// <summary>
        /// 是否是MDS样式
        /// </summary>
        protected bool IsMDSMode = false;

        /// <summary>
        /// get output management client
        /// </summary>
        /// <param name="mfpIp"></param>
        private void GetOutputManagementClientAndResponse(string mfpIp)
        {
            #region 得到默认的会话管理登录信息

            // Application state is shared by all sessions, so the first use creates the
            // collection, seeded with this MFP's client.
            if (Application[SessionKeys.AppOutputManagementClients] == null)
            {
                // Connects to the MFP and fills loginResponse through the ref argument, so both
                // can be cached together.
                this.outputManagementClient = OutputManagementUtility.GetOutputManagementClient(mfpIp, ref this.loginResponse);
                MfpOutputManagementClientItem clientItem = new MfpOutputManagementClientItem()
                {
                    MfpIp = mfpIp, LoginResponse = this.loginResponse, OutputManagementClient = this.outputManagementClient
                };
                MfpOutputManagementClients clients = new MfpOutputManagementClients();
                clients.AddOrUpdateSameIpMfp(clientItem);
                // 将mfp  client 放在全局变量中
                Application[SessionKeys.AppOutputManagementClients]=clients;
                return;
            }
            // The as cast gives null if the slot holds some other type. That case falls to the
            // last branch, which replaces the slot.
            var appClients = Application[SessionKeys.AppOutputManagementClients] as MfpOutputManagementClients;
            if (appClients != null)
            {
                // On a hit, the cached client and login response are reused, so no new connection
                // is made for an IP already seen.
                var appClient = appClients.GetClientItem(mfpIp);
                if (appClient != null)
                {
                    this.loginResponse = appClient.LoginResponse;
                    this.outputManagementClient = appClient.OutputManagementClient;
                    return;
                }
                else
                {
                    // For an IP not yet cached, it connects now and adds the new item to the
                    // existing collection, then writes the collection back to the slot.
                    this.outputManagementClient = OutputManagementUtility.GetOutputManagementClient(mfpIp, ref this.loginResponse);
                    var newClientItem = new MfpOutputManagementClientItem()
                    {
                        MfpIp = mfpIp,
                        LoginResponse = this.loginResponse,
                        OutputManagementClient = this.outputManagementClient
                    };
                    appClient = newClientItem;
                    appClients.AddOrUpdateSameIpMfp(appClient);
                    // 将mfp  client 放在全局变量中
                    Application[SessionKeys.AppOutputManagementClients] = appClients;
                }
               
            }
            else
            {
                this.outputManagementClient = OutputManagementUtility.GetOutputManagementClient(mfpIp, ref this.loginResponse);
                MfpOutputManagementClientItem clientItem = new MfpOutputManagementClientItem()
                {
                    MfpIp = mfpIp,
                    LoginResponse = this.loginResponse,
                    OutputManagementClient = this.outputManagementClient
                };
                appClients = new MfpOutputManagementClients();
                appClients.AddOrUpdateSameIpMfp(clientItem);
                // 将mfp  client 放在全局变量中
                Application[SessionKeys.AppOutputManagementClients] = appClients;
            }
            #endregion
        }

        /// <summary>
        /// Runs before Page_Load and the event handlers, so user, mFPIpAddress and, in MDS mode,
        /// the client are ready when they run.
        /// </summary>
        protected void Page_Init(object sender, System.EventArgs e)
        {
            #region login check

            // 检查是否登录系统，判断session中是否包含用户名。
            //检查登录后session
            if (Session["userID"] != null && !string.IsNullOrEmpty(Session["userID"].ToString()))
            {
                // Convert.ToInt32 throws if the session value is not numeric.
                this.user = VelveTia.Business.UsersBLL.GetUserByID(Convert.ToInt32(Session["userID"]));
                
            }
            else
          {
              // Only an MFP's own browser names its logged-in user in its user agent
              var userName = this.GetUserName();
              // The user-agent name is used only when the request's source address is a registered
              // printer. Otherwise user stays null.
              if (!string.IsNullOrEmpty(userName) && VelveTia.Business.PrintersBLL.GetPrinterByPrinterIP(Request.UserHostAddress) != null)
              {
                  this.user = VelveTia.Business.UsersBLL.GetUserByName(userName);
                  if (this.user != null)
                  {
                      // Storing the ID sends later requests through the first branch, so they skip
                      // the user-agent parse.
                      Session["userID"] = this.user.UserID;
                  }
              }
          }
            #endregion
            #region MFP IP
            // 将HostAddress存储到session中
            if (Session["MFPIpAddress"] != null)
            {
                // Once stored, the first request's address is kept for the whole session, even if
                // later requests come from another address.
                this.mFPIpAddress = Session["MFPIpAddress"].ToString();
            }
            else
            {
                if (Request.UserHostAddress != null)
                {
                    this.mFPIpAddress = Request.UserHostAddress.ToString();
                }
                // Stored even when empty, so a null host address gives an empty MFP IP for the
                // rest of the session.
                Session["MFPIpAddress"] = this.mFPIpAddress;
            }
            #endregion MFP IP

            // Only MDS-mode MFPs get an output management client. In other modes
            // outputManagementClient stays null for the handlers.
            if (CommonHelper.CheckValidationMode(mFPIpAddress) == ValidationMode.MDS)
            {
                IsMDSMode = true;

                GetOutputManagementClient();
            }
        }

        /// <summary>
        /// Opens a new client on every request instead of using the per-IP cache. Failures are
        /// logged and swallowed, so the page goes on with the client and loginResponse unchanged.
        /// </summary>
        private void GetOutputManagementClient()
        {
            LogHelper.WriteDebug("BasePage GlobalLoginCheck begin");
            try
            {
                outputManagementClient=OutputManagementUtility.GetOutputManagementClient(mFPIpAddress, ref this.loginResponse);
            }
            catch(Exception e)
            {
                LogHelper.WriteLog("GlobalLoginCheck error:",e);
            }
            LogHelper.WriteDebug("BasePage GlobalLoginCheck end");
        }
        /// <summary>
        /// The panel's first language without its quality value, or the default when it names none
        /// that this server knows.
        /// </summary>
        internal static string GetPanelLanguage(HttpRequest request, string defaultLanguage)
        {
            // UserLanguages lists the Accept-Language entries in the order they were sent, and may
            // be null.
            string[] userLanguages = request.UserLanguages;
            string panelLanguage = (userLanguages != null && userLanguages.Length > 0 ? userLanguages[0] : null) ?? defaultLanguage;
            try
            {
                // For example, "fr-FR;q=0.8" is cut to "fr-FR" and that culture's name is
                // returned. An unknown tag throws CultureNotFoundException, which is an
                // ArgumentException, so the default is returned.
                return System.Globalization.CultureInfo.GetCultureInfo(panelLanguage.Split(';')[0].Trim()).Name;
            }
            catch (ArgumentException)
            {
                return defaultLanguage;
            }
        }

        private string GetUserName()
        {
              // Matches a segment such as (user="abc", dept="12") in the user agent. The greedy .*
              // lets the name run up to the last ", dept=" that still matches.
              var reg = new Regex(@"\(user=""(?<userName>.*)"", dept=""(?<deptCode>\d*)""\)");
              if (Request.UserAgent != null)
              {
                  var match = reg.Match(Request.UserAgent);
                  if (match.Success)
                  {
                      // Names longer than 24 characters are cut to their first 24. For example, a
                      // 30-character name keeps characters 0 to 23.
                      if (match.Result("${userName}").Length <= 24)
                      {
                          return match.Result("${userName}");
                      }
                      else
                      {
                          return match.Result("${userName}").Substring(0, 24);
                      }
                      
                  }
                  else
                  {
                      return string.Empty;
                  }
              }
              else
              {
                  return string.Empty;
              }
           
        }
    }
}
