/*
 * Routes messages through two log4net loggers fetched by name: "logInfo" takes info and debug
 * text, and "logError" takes failures with their exception. One SetConfig overload must run before
 * logging so that the XML configuration is loaded.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
namespace VelveTia.SolvimexMDS.Common
{
    public class LogHelper
    {
        public static readonly ILog infoLogger = LogManager.GetLogger("logInfo");
        public static readonly ILog ErrorLogger = LogManager.GetLogger("logError");

        public static void SetConfig()
        {
            XmlConfigurator.Configure();
        }

        public static void SetConfig(FileInfo configFile)
        {
            XmlConfigurator.Configure(configFile);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        public static void WriteLog(string info)
        {
            if (infoLogger.IsInfoEnabled)
            {
                infoLogger.Info(info);
            }
        }
        public static void WriteDebug(string info)
        {
            // This is gated on the info level, and log4net still applies its own debug check, so
            // text is written only when both checks pass.
            if (infoLogger.IsInfoEnabled)
            {
                infoLogger.Debug(info);
            }
        }

        public static void WriteLog(string info, Exception ex)
        {
            if (ErrorLogger.IsErrorEnabled)
            {
                ErrorLogger.Error(info, ex);
            }
        }
    }
}
