using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Abacus.Print.Server.Web
{
    /// <summary>
    /// The print-release page's settings of the current request: its query values ("true" switches a
    /// feature on) and the JobMonitor settings of the configuration, which a query value overrides.
    /// </summary>
    public static class HttpSettings
    {
        private static string Query(string name)
        {
            return HttpContext.Current.Request.QueryString[name];
        }

        private static bool IsOn(string name)
        {
            return Query(name) == "true";
        }

        private static int Number(string value, int fallback)
        {
            int number;
            return int.TryParse(value, out number) ? number : fallback;
        }

        /// <summary>
        /// The query values, one "name=value" line each, for the debug message.
        /// </summary>
        public static StringBuilder CheckQueryString()
        {
            StringBuilder lines = new StringBuilder();
            foreach (string name in HttpContext.Current.Request.QueryString.AllKeys)
                lines.AppendLine(name + "=" + Query(name));
            return lines;
        }

        public static bool CheckAuth() { return IsOn("login"); }
        public static bool CheckColor() { return IsOn("color"); }
        public static bool CheckShowOptions() { return IsOn("options"); }
        public static bool CheckAutoExit() { return IsOn("autoexit"); }
        public static bool CheckEnableLoginTimer() { return IsOn("logouttimer"); }
        public static bool CheckDelete() { return Query("delete") != "false"; }
        public static bool CheckIsDebug() { return IsOn("DebugMode") || ConfigurationManager.AppSettings["DebugMode"] == "true"; }
        public static bool CheckJobMonitor() { return IsOn("jobmonitor") || ConfigurationManager.AppSettings["JobMonitor"] == "true"; }
        public static int CheckPageSize() { return Number(Query("pagesize"), 5); }
        public static int CheckMaxPages() { return Number(Query("maxpages"), 0); }

        /// <summary>
        /// Milliseconds between two job monitor polls, at least 5000.
        /// </summary>
        public static int CheckJobMonitorInterval()
        {
            int interval = Number(Query("jobmonitorinterval") ?? ConfigurationManager.AppSettings["JobMonitorInterval"], 10000);
            return Math.Max(interval, 5000);
        }

        /// <summary>
        /// The delay a Fuji device's page waits, in milliseconds.
        /// </summary>
        public static string CheckFuji() { return Query("fujidelay") ?? "0"; }
    }
}
