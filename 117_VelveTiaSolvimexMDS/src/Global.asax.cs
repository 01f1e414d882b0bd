/*
 * Holds process-wide settings and prepares each new session for an MFP panel. Application_Start
 * configures log4net. Session_Start finds the server IP, builds the page URLs from it, reads the
 * YES switches from appSettings, and stores the debug device address and a screen theme in the
 * session. The static fields are shared by all sessions and rewritten whenever a session starts,
 * and Default.aspx reads isCardPrefixPU and cardBindingPagePath from them.
 */
using VelveTia.Business;
using VelveTia.Common;
using VelveTia.Entity;
using VelveTia.SolvimexMDS.Common;
using VelveTia.SolvimexSDK4._0._1.Proxy;
using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;

namespace VelveTia.SolvimexMDS
{
    /// <summary>
    /// 描述：Global
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// These static fields are shared across all requests and sessions and stay at their
        /// defaults until the first Session_Start fills them.
        /// </summary>
        public static string appRootPath= string.Empty;
        public static string mainPagePath = string.Empty;
        public static string cardBindingPagePath = string.Empty;
        public static int icCardLength = 10;
        public static bool isCardPrefixPU = false;
        public static bool isUsingShortcutMainPage = false;
        public static bool isDebugMode = false;

        protected void Application_Start(object sender, EventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        // 在会话开始时运行的代码

        protected void Session_Start(object sender, EventArgs e)
        {
            // Falls back to this host's own resolved IP when no master server IP is configured.
            string masterServerIP = OptionBLL.GetMasterServerPrimaryIp();
            if (string.IsNullOrEmpty(masterServerIP))
            {
                masterServerIP = Utility.GetIPbyHostName(System.Net.Dns.GetHostName());
            }
            // The IP is substituted into the format string from OptionBLL.GetRegInfoEWBPath, and
            // both page paths are built by appending to that root.
            appRootPath = string.Format(OptionBLL.GetRegInfoEWBPath(), masterServerIP);
            mainPagePath = appRootPath + "/MainPage.aspx";
            cardBindingPagePath = appRootPath + "/CardBinding.aspx";
            // Each switch is on when its setting is missing or exactly "YES". The comparison is
            // case-sensitive, so "yes" or "NO" turn it off.
            isCardPrefixPU = string.IsNullOrEmpty(ConfigurationManager.AppSettings["isPrefix"]) || ConfigurationManager.AppSettings["isPrefix"].Equals("YES");
            isUsingShortcutMainPage = string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsUsingShortcutMainPage"]) || ConfigurationManager.AppSettings["IsUsingShortcutMainPage"].Equals("YES");
            isDebugMode = string.IsNullOrEmpty(ConfigurationManager.AppSettings["DebugMode"]) || ConfigurationManager.AppSettings["DebugMode"].Equals("YES");
            LogHelper.SetConfig();
            MFPSeries mFPSeries = MFPSeries.NULL;
            if (isDebugMode)
            {
                // In debug mode, the session's device address is taken from the MFPAddress
                // setting.
                Session["MFPIpAddress"] = ConfigurationManager.AppSettings["MFPAddress"].ToString();
            }
            // ScannerSeries is parsed ignoring case. Only the four series below map to a theme;
            // for any other value, Session["Theme"] is not written.
            System.Enum.TryParse(Request.QueryString.Get("ScannerSeries"), true, out mFPSeries);
            //判断机型，将机型对应的screen size和BPP写入Session["Theme"],以便登录页面（LoginToken.aspx）选择对应的css对页面进行设置。
            string theme = null;
            if (MFPSeries.eSTUDIO6530C.Equals(mFPSeries))
            {
                theme = "800x600_8bpp";
            }
            else if (MFPSeries.eSTUDIO4520C_855_455.Equals(mFPSeries))
            {
                theme = "800x480_8bpp";
            }
            else if (MFPSeries.eSTUDIO6550C.Equals(mFPSeries))
            {
                theme = "800x600_16bpp";
            }
            else if (MFPSeries.eSTUDIO4540C_856_456_2550C_2551C.Equals(mFPSeries))
            {
                theme = "800x480_16bpp";
            }
            if (theme != null)
            {
                Session["Theme"] = theme;
            }
        }

        /// <summary>
        /// 取得登入頁面的語言.
        /// </summary>
        /// <returns></returns>
        private string GetPanelLanguage()
        {
            // Uses the same language lookup as the pages, with en-US as the fallback.
            string strLang = Common.BasePage.GetPanelLanguage(Request, "en-US");
            return strLang;
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // Only logs the last server error and does not clear it, so ASP.NET's normal error
            // handling still follows.
            LogHelper.WriteLog("Application_Error:" + Server.GetLastError());
        }

        // 在会话结束时运行的代码。 
        // 注意: 只有在 Web.config 文件中的 sessionstate 模式设置为
        // InProc 时，才会引发 Session_End 事件。如果会话模式 
        // 设置为 StateServer 或 SQLServer，则不会引发该事件。

        protected void Session_End(object sender, EventArgs e)
        {
            Session.Clear();
        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
