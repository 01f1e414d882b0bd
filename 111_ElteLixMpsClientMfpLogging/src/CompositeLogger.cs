/*
 * Fans each logging call out to the subloggers it was given, in list order. Vendor, format and
 * arguments are passed on unchanged, so each sublogger does its own formatting. Verbose calls are
 * gated here by IncludeVerbose, which starts from the config value but can be changed later; the
 * other calls are always forwarded. An empty list turns every call into a no-op.
 */
using System.Collections.Generic;

using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    public class CompositeLogger : ICompositeLogger
    {
        #region Fields

        /// <summary>
        /// Stored by reference rather than copied, so later changes to the caller's list change
        /// which loggers receive calls.
        /// </summary>
        private readonly IList<ILogger> _loggers;

        #endregion Fields

        #region Properties

        public bool IncludeVerbose { get; set; }

        #endregion Properties

        public CompositeLogger(IList<ILogger> subloggers, ILoggerConfig config)
        {
            _loggers = subloggers;
            IncludeVerbose = config.IncludeVerbose;
        }

        #region Logging Methods

        public void Log(Vendor vendor, string messageFormat, params object[] args)
        {
            foreach (var logger in _loggers)
                logger.Log(vendor, messageFormat, args);
        }

        public void LogError(Vendor vendor, string messageFormat, params object[] args)
        {
            foreach (var logger in _loggers)
                logger.LogError(vendor, messageFormat, args);
        }

        public void LogError(Vendor vendor, System.Exception exception, string messageFormat, params object[] args)
        {
            foreach (var logger in _loggers)
                logger.LogError(vendor, exception, messageFormat, args);
        }

        public void LogVerbose(Vendor vendor, string messageFormat, params object[] args)
        {
            // When false, no sublogger sees the call, whatever its own verbose setting.
            if (IncludeVerbose)
            {
                foreach (var logger in _loggers)
                    logger.LogVerbose(vendor, messageFormat, args);
            }
        }

        #endregion Logging Methods
    }
}
