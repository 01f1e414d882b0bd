/*
 * Sends log calls to an event source that a factory creates once, keyed by category. Log,
 * LogError, LogError with an exception and LogVerbose go to the source's Informational, Error,
 * Exception and Verbose methods. Messages pass through string.Format only when arguments are
 * supplied. A bad format string is reported as a separate error, and the raw format text is then
 * still sent.
 */
using System;

using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    public class EtwLogger : IEtwLogger
    {
        #region Fields

        private readonly MfpSiteServiceEventSource _eventSource;

        #endregion Fields

        #region Properties

        public bool IncludeVerbose { get; set; }
        /// <summary>
        /// The factory runs once, here; if it throws, the exception reaches whoever constructs the
        /// logger.
        /// </summary>
        public EtwLogger(Func<string, MfpSiteServiceEventSource> eventSourceFactory, string category)
        {
            _eventSource = eventSourceFactory(category);
        }

        #endregion Properties

        #region Logging Methods

        public void LogError(Vendor vendor, string messageFormat, params object[] args)
        {
            _eventSource.Error(vendor, FormatMessage(vendor, messageFormat, args));
        }

        public void LogError(Vendor vendor, Exception exception, string messageFormat, params object[] args)
        {
            _eventSource.Exception(vendor, FormatMessage(vendor, messageFormat, args), exception);
        }

        public void Log(Vendor vendor, string messageFormat, params object[] args)
        {
            _eventSource.Informational(vendor, FormatMessage(vendor, messageFormat, args));
        }

        public void LogVerbose(Vendor vendor, string messageFormat, params object[] args)
        {
            _eventSource.Verbose(vendor, FormatMessage(vendor, messageFormat, args));
        }

        #endregion Logging Methods

        #region Helpers

        private string FormatMessage(Vendor vendor, string messageFormat, params object[] args)
        {
            var formattedMessage = messageFormat;
            // With no arguments the format text is sent untouched, so literal braces such as "{x}"
            // cannot cause a FormatException.
            if (args.Length > 0)
            {
                try
                {
                    formattedMessage = string.Format(messageFormat, args);
                }
                catch (FormatException ex)
                {
                    // The nested call supplies two arguments to a valid format, so it formats
                    // cleanly and does not recurse again. The error event is emitted before the
                    // original message, which then goes out as its raw format text.
                    LogError(vendor, "[EtwLogger.FormatMessage] Format error on '{0}': {1}", messageFormat,
                             ex.Message);
                }
            }

            return formattedMessage;
        }

        #endregion Helpers
    }
}
