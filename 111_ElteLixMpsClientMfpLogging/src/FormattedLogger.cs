/*
 * Base class that turns each log call into one prefixed line and hands it to the subclass through
 * Log(MessageType, string). The prefix holds a timestamp, the process, app domain and thread ids
 * in hex, the vendor and the message type, plus the customer id when one is present. An error call
 * with an exception produces two lines: the message and the ExceptionFormatter dump of the
 * exception chain.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;

using Evritro.Core.CustomerContext.Interfaces;

using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    public abstract class FormattedLogger : ILogger
    {
        #region Fields

        protected readonly ITimeProvider _timeProvider;
        protected readonly ICustomerContextAccessor _customerContextAccessor;

        #endregion Fields

        #region Properties

        public bool IncludeVerbose { get; set; }

        public string SourceName { get; protected set; }

        #endregion Properties

        public FormattedLogger(ITimeProvider timeProvider, ICustomerContextAccessor customerContextAccessor)
        {
            _timeProvider = timeProvider;
            _customerContextAccessor = customerContextAccessor;
        }

        protected abstract void Log(MessageType messageType, string message);

        #region Helpers

        private string FormatMessage(Vendor vendor, MessageType messageType, string messageFormat,
                                     params object[] args)
        {
            var culture = CultureInfo.InvariantCulture;

            var message = new StringBuilder(256);
            // Any null link in the context chain yields null, so the id segment is omitted.
            string pipName = _customerContextAccessor?.Context?.Customer?.Id;
            bool pipExists = !string.IsNullOrEmpty(pipName) && pipName != Guid.Empty.ToString();

            // X3 pads to at least three hex digits, so thread 10 prints as T00A and process 4660
            // as P1234. Vendor and type are right-aligned in seven characters. The invariant
            // culture keeps the output the same on every machine.
            message.AppendFormat(culture, "[{0} P{1:X3} D{2:X3} T{3:X3} {4,7} {5,7}]" + (pipExists ? "[{6}] " : " "),
                                 _timeProvider.Now
                                              .ToString(@"yyyy/MM/dd HH:mm:ss.fff", culture),
                                 Process.GetCurrentProcess()
                                        .Id,
                                 AppDomain.CurrentDomain.Id,
                                 Thread.CurrentThread.ManagedThreadId,
                                 vendor,
                                 messageType.ToString(@"G"),
                                 pipName);

            // With no arguments the format is appended literally, and its braces are not
            // interpreted.
            if (args.Length > 0)
            {
                try
                {
                    message.AppendFormat(culture, messageFormat, args);
                }
                catch (FormatException ex)
                {
                    // The separate error line is logged before the original line, which then lacks
                    // its intended text. The nested call's format is valid, so it does not recurse
                    // further.
                    LogError(vendor, "[FormattedLogger.FormatMessage] Format error on '{0}': {1}", messageFormat,
                             ex.Message);
                }
            }
            else
            {
                message.Append(messageFormat);
            }

            return message.ToString();
        }

        #endregion Helpers

        #region Logging Methods

        public void LogError(Vendor vendor, string messageFormat, params object[] args)
        {
            LogError(vendor, null, messageFormat, args);
        }

        public void LogError(Vendor vendor, Exception exception, string messageFormat, params object[] args)
        {
            var error = MessageType.Error;

            // A null or empty format skips the text line, so LogError(vendor, ex, null) logs only
            // the exception dump.
            if (!string.IsNullOrEmpty(messageFormat))
                Log(error, FormatMessage(vendor, error, messageFormat, args));

            if (exception != null)
            {
                var formatter = new ExceptionFormatter();
                // The dump is passed as the format with no arguments, so braces inside exception
                // text are appended as they are.
                Log(error,
                    FormatMessage(vendor, error, formatter.Format(string.Empty, exception, CultureInfo.InvariantCulture)));
            }
        }

        public void Log(Vendor vendor, string messageFormat, params object[] args)
        {
            var info = MessageType.Info;

            Log(info, FormatMessage(vendor, info, messageFormat, args));
        }

        public void LogVerbose(Vendor vendor, string messageFormat, params object[] args)
        {
            if (IncludeVerbose)
            {
                var verbose = MessageType.Verbose;

                Log(verbose, FormatMessage(vendor, verbose, messageFormat, args));
            }
        }

        #endregion Logging Methods

        /// <summary>
        /// Printed by name through ToString("G").
        /// </summary>
        protected enum MessageType
        {
            Error,
            Info,
            Verbose
        }
    }
}
