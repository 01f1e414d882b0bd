/*
 * Resolves logger settings from the base "LoggingSettings" section and then, when a type name is
 * given, from "<type>LoggingSettings" on top of it. Each read keeps the current value when a
 * setting is missing or does not parse. Defaults are therefore replaced first by the base section
 * and then by the override. LogPath is read only from the base section, with a fallback to
 * MMFP\Logs under common application data.
 */
using System;
using System.IO.Abstractions;

using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    public class LoggerConfig : ILoggerConfig
    {
        #region Fields

        private readonly IConfigurationReader _configReader;
        private readonly IFileSystem _fileSystem;
        private readonly IEnvironmentOperations _environment;
        private const string BaseSectionName = "LoggingSettings";

        #endregion Fields

        #region Properties

        public string Type { get; private set; } = "";
        protected string OverrideSectionName { get; private set; }

        public bool IncludeVerbose { get; private set; }

        public bool UseTraceLog { get; private set; }

        public int MaxLogFileSizeInMb { get; private set; } = 128;

        public bool UseFileLog { get; private set; } = true;

        public string LogPath { get; private set; }

        #endregion Properties

        #region Constructor/Destructors

        public LoggerConfig(IConfigurationReader configReader, IFileSystem fileSystem, IEnvironmentOperations environment,
                            string overrideSectionName)
        {
            _configReader = configReader;
            _fileSystem = fileSystem;
            _environment = environment;

            // Type takes the argument as given, untrimmed, while the override section name is
            // trimmed. For example, " Runtime " reads section "RuntimeLoggingSettings", but Type,
            // and so the log file name, keeps the spaces.
            Type = overrideSectionName;
            ReadConfiguration(BaseSectionName);
            if (!string.IsNullOrWhiteSpace(overrideSectionName))
            {
                OverrideSectionName = overrideSectionName.Trim();

                ReadConfiguration(OverrideSectionName + BaseSectionName, true);
            }
        }

        #endregion Constructor/Destructors

        #region Helpers

        /// <summary>
        /// Parses "true" or "false" in any letter case; anything else, including null, returns
        /// defaultVal.
        /// </summary>
        private static bool ParseBool(string src, bool defaultVal)
        {
            if (!bool.TryParse(src, out bool retVal))
                retVal = defaultVal;
            return retVal;
        }

        /// <summary>
        /// "abc" or null keeps defaultVal, but "0" parses to 0, which leaves FileLogger without an
        /// open file.
        /// </summary>
        private static int ParseInt(string src, int defaultVal)
        {
            if (!int.TryParse(src, out int retVal))
                retVal = defaultVal;
            return retVal;
        }

        private void ReadConfiguration(string sectionName, bool IsOverride = false)
        {
            // An exception stops the remaining reads for that section, while the values already
            // read are kept. If the base read fails before LogPath is set, LogPath stays null.
            try
            {
                IncludeVerbose = ParseBool(_configReader.GetSetting(sectionName, "IncludeVerbose"), IncludeVerbose);
                UseTraceLog = ParseBool(_configReader.GetSetting(sectionName, "UseTraceLog"), UseTraceLog);
                UseFileLog = ParseBool(_configReader.GetSetting(sectionName, "UseFileLog"), UseFileLog);
                MaxLogFileSizeInMb = ParseInt(_configReader.GetSetting(sectionName, "MaxLogFileSizeInMb"),
                                              MaxLogFileSizeInMb);
                // LogPath is never taken from an override section, so all categories share one
                // folder and FileLogger tells them apart by file name.
                if (!IsOverride)
                {
                    LogPath = _configReader.GetSetting(sectionName, "LogPath");
                    if (String.IsNullOrWhiteSpace(LogPath))
                    {
                        LogPath = _fileSystem.Path.Combine(
                            _environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                            @"MMFP\Logs");
                    }
                }
            }
            catch (Exception)
            {
                // Swallow exceptions
            }
        }

        #endregion Helpers
    }
}
