using System;
using log4net;

namespace VelveTia.DradeVio
{
    /// <summary>The plug-in's log: the log4net loggers logInfo and logError, set up by the host's configuration.</summary>
    public static class LogHelper
    {
        private static readonly ILog infoLogger = LogManager.GetLogger("logInfo");
        private static readonly ILog errorLogger = LogManager.GetLogger("logError");

        public static void WriteLog(string info)
        {
            infoLogger.Info(info);
        }

        public static void WriteLog(string info, Exception ex)
        {
            errorLogger.Error(info, ex);
        }
    }

    /// <summary>The function version an application's settings name.</summary>
    public enum FuncVer
    {
        Major
    }

    /// <summary>The FTP server the MFPs leave printed jobs' content on (setting Constant.SettingFTPServer), in a folder of it.</summary>
    public class KMFTPSettings
    {
        public string ftpHost;
        public string ftpUser;
        public string ftpPassword;
        public string ftpPath;
        public int port = 21;

        public KMFTPSettings(string path)
        {
            VelveTia.Entity.SettingsEntity setting = VelveTia.Business.OptionBLL.GetSettingByF0(VelveTia.Common.Constant.SettingFTPServer);
            ftpHost = setting.F1;
            ftpUser = setting.F2;
            ftpPassword = setting.F3;
            ftpPath = path;
        }
    }
}
