/*
 * Sends each formatted line to System.Diagnostics.Trace, taking the source name and the verbose
 * switch from the logger configuration. Errors go out as trace errors; every other message type
 * goes out as a line with the source name as its category.
 */
using System.Diagnostics;

using Evritro.Core.CustomerContext.Interfaces;

using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    /// <summary>
    /// Writes the formatted lines to System.Diagnostics.Trace, so every configured trace listener
    /// receives them.
    /// </summary>
    public class TraceLogger : FormattedLogger, ITraceLogger
    {
        private readonly bool _autoFlush;

        public TraceLogger(ITimeProvider timeProvider, ICustomerContextAccessor customerContextAccessor,
                           ILoggerConfig config, bool autoFlush) : base(timeProvider, customerContextAccessor)
        {
            SourceName = config.Type;
            IncludeVerbose = config.IncludeVerbose;
            _autoFlush = autoFlush;
        }

        protected override void Log(MessageType messageType, string message)
        {
            switch (messageType)
            {
                case MessageType.Error:
                    // TraceError carries no category, so SourceName does not appear on error
                    // lines.
                    Trace.TraceError(message);
                    break;
                default:
                    Trace.WriteLine(message, SourceName);
                    break;
            }

            // When enabled, flushes every trace listener after each message, so buffered lines
            // reach their targets at once.
            if (_autoFlush)
                Trace.Flush();
        }
    }
}
