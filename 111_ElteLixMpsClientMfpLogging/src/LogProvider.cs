/*
 * Builds three loggers, Runtime, Deployment and Timing, in the constructor, each from a config
 * read by its category name. Each is a composite of up to three subloggers, added in this order:
 * ETW, which is always attempted; trace, when UseTraceLog is set; and file, when UseFileLog is
 * set. Failures while building a sublogger are collected instead of thrown, then logged through
 * the finished composite, so they reach whichever subloggers were built. Exceptions from the
 * config reader or the composite factory are not caught and escape the constructor.
 */
using System;
using System.Collections.Generic;

using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    public class LogProvider : ILogProvider
    {
        #region Fields

        private readonly IAssemblyOperations _assemblyOps;
        private readonly Func<string, ILoggerConfig> _configReader;
        private readonly Func<ILoggerConfig, IFileLogger> _fileLoggerFactory;
        private readonly Func<ILoggerConfig, bool, ITraceLogger> _traceLoggerFactory;
        private readonly Func<string, IEtwLogger> _etwLoggerFactory;
        private readonly Func<IList<ILogger>, ILoggerConfig, ICompositeLogger> _compositeLoggerFactory;
        private readonly ICustomerIdProvider _customerIdProvider;

        #endregion Fields

        #region Properties

        public ILogger Runtime { get; }
        public ILogger Deployment { get; }
        public ILogger Timing { get; }

        #endregion Properties

        #region Constructor/Destructors

        public LogProvider(IAssemblyOperations assemblyOperations,
                           Func<string, ILoggerConfig> configReader,
                           Func<ILoggerConfig, IFileLogger> fileLoggerFactory,
                           Func<ILoggerConfig, bool, ITraceLogger> traceLoggerFactory,
                           Func<string, IEtwLogger> etwLoggerFactory,
                           Func<IList<ILogger>, ILoggerConfig, ICompositeLogger> compositeLoggerFactory,
                           ICustomerIdProvider customerIdProvider
                           )
        {
            _assemblyOps = assemblyOperations;
            _configReader = configReader;
            _fileLoggerFactory = fileLoggerFactory;
            _traceLoggerFactory = traceLoggerFactory;
            _compositeLoggerFactory = compositeLoggerFactory;
            _etwLoggerFactory = etwLoggerFactory;
            _customerIdProvider = customerIdProvider;

            // Built in this order, each reading its own config and creating its own subloggers; a
            // throw in any of them fails the whole provider.
            Runtime = InitializeLogger("Runtime");
            Deployment = InitializeLogger("Deployment");
            Timing = InitializeLogger("Timing");
        }


        #endregion Constructor/Destructors

        #region Helpers

        /// <summary>
        /// Returns null on failure and records a wrapper exception that holds the original as
        /// InnerException, so the later dump shows both.
        /// </summary>
        private IEtwLogger CreateEtwLogger(ILoggerConfig config, string category, IList<Exception> exceptions)
        {
            IEtwLogger returnValue = null;
            try
            {
                returnValue = _etwLoggerFactory(category);
            }
            catch (Exception ex)
            {
                exceptions.Add(
                    new Exception(
                        "[LogProvider.CreateEtwLogger] Error while constructing Etw Logger. Attempting to continue.", ex));
            }

            return returnValue;
        }

        private ITraceLogger CreateTraceLogger(ILoggerConfig config, IList<Exception> exceptions)
        {
            ITraceLogger returnValue = null;
            try
            {
                if (config.UseTraceLog)
                {
                    returnValue = _traceLoggerFactory(config, true);
                }
            }
            catch (Exception ex)
            {
                exceptions.Add(
                    new Exception(
                        "[LogProvider.CreateTraceLogger] Error while constructing Trace Logger. Attempting to continue.",
                        ex));
            }

            return returnValue;
        }

        /// <summary>
        /// A factory may return a logger that failed to open its file, since FileLogger disposes
        /// itself instead of throwing. Such a logger is still added.
        /// </summary>
        private IFileLogger CreateFileLogger(ILoggerConfig config, IList<Exception> exceptions)
        {
            IFileLogger returnValue = null;
            try
            {
                if (config.UseFileLog)
                {
                    returnValue = _fileLoggerFactory(config);
                }
            }
            catch (Exception ex)
            {
                exceptions.Add(
                    new Exception(
                        "[LogProvider.CreateFileLogger] Error while constructing File Logger. Attempting to continue.",
                        ex));
            }

            return returnValue;
        }

        private ILogger InitializeLogger(string category)
        {
            var config = _configReader(category);

            var subloggers = new List<ILogger>();

            var exceptions = new List<Exception>();
            var etwLogger = CreateEtwLogger(config, category, exceptions);
            if (etwLogger != null)
            {
                subloggers.Add(etwLogger);
            }

            var traceLogger = CreateTraceLogger(config, exceptions);
            if (traceLogger != null)
            {
                subloggers.Add(traceLogger);
            }

            var fileLogger = CreateFileLogger(config, exceptions);
            if (fileLogger != null)
            {
                subloggers.Add(fileLogger);
            }

            // The list may be empty; the composite then discards every call.
            var compositeLogger = _compositeLoggerFactory(subloggers, config);

            // Log all exceptions while creating loggers now that the composite logger is constructed
            if (exceptions.Count > 0)
            {
                foreach (var exception in exceptions)
                {
                    // Each wrapper is passed both as the exception and as message text with no
                    // arguments, so its message is logged literally, followed by the full dump.
                    // The vendor is UNDEFINED because these errors belong to no vendor.
                    compositeLogger.LogError(Constants.Vendor.UNDEFINED, exception, exception.Message);
                }
            }

            return compositeLogger;
        }

        #endregion Helpers
    }
}
