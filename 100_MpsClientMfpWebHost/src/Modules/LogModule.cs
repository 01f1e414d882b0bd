/*
 * Accepts batches of client log messages posted to api/log/submit and writes each one to the
 * runtime logger. The request body is bound to a LogRequest, and the customer, asset and user ids
 * from that body open a customer context scope around the logging. Each message's level is mapped
 * onto one of three runtime logger calls, under the vendor converted from the request's string.
 * The caller always gets 200 OK, whether the batch was logged, was empty or hit an exception.
 */
using Mps.Client.Mfp.Service.Commons.Extensions;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.WebHost.Implementation;
using Nancy;
using Nancy.ModelBinding;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;

namespace Mps.Client.Mfp.WebHost.Modules
{
    /// <summary>
    /// LogModule of the application.
    /// </summary>
    /// <seealso cref="Nancy.NancyModule" />
    public class LogModule : NancyModule
    {
        /// <summary>
        /// Opens the per-request customer context scope; unlike the logger, it is stored without a
        /// null check.
        /// </summary>
        private readonly ICustomerContextHelper _customerContextHelper;
        /// <summary>
        /// The logger
        /// </summary>
        private readonly ILogProvider _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogModule"/> class.
        /// </summary>
        /// <param name="logger">Provides logging resources.</param>
        /// <exception cref="System.ArgumentNullException">logger</exception>
        public LogModule(ILogProvider logger, ICustomerContextHelper customerContextHelper)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _customerContextHelper = customerContextHelper;

            // The route lambda binds the request body to LogRequest before Submit runs, so binding
            // happens outside Submit's try block.
            Post["api/log/submit"] = parameters => Submit(this.Bind<LogRequest>());
        }

        /// <summary>
        /// Submits a log request and writes out to Evritro Process Monitor.
        /// </summary>
        /// <param name="logRequest">The log request.</param>
        private Response Submit(LogRequest logRequest)
        {
            try
            {
                // The customer, asset and user ids from the body tag every entry written inside
                // this using block, and the scope is disposed before the response leaves.
                using (_customerContextHelper.BeginCustomerContext(logRequest.CustomerId, logRequest.AssetId, logRequest.UserId))
                {
                    Response result = new Response { StatusCode = HttpStatusCode.OK };

                    // A missing or empty message array is recorded as one error under Vendor.All
                    // but still answered with 200, so the client cannot tell it from a logged
                    // batch.
                    if (logRequest == null ||
                        logRequest.LogMessages == null ||
                        logRequest.LogMessages.Length == 0)
                    {
                        _logger.Runtime.LogError(Vendor.All, "Log submitted with invalid request");

                        return result;
                    }

                    Vendor vendor = logRequest.Vendor.ToVendor();

                    // Messages are logged in array order; an exception from one of them skips the
                    // rest and lands in the catch below.
                    Array.ForEach(logRequest.LogMessages, logMessage => { Log(vendor, logMessage); });

                    return result;
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed with the same 200 status, so a failed log
                // submission never surfaces as an error to the client.
                _logger.Runtime.LogError(Vendor.All, e, "Error servicing Log request.");
                return new Response { StatusCode = HttpStatusCode.OK };
            }
        }

        /// <summary>
        /// Collapses six levels into three sinks: Fatal and Error go to LogError, Warn and Info go
        /// to Log, and Debug and Trace go to LogVerbose.
        /// </summary>
        private void Log(Vendor vendor, LogMessage logMessage)
        {
            switch (logMessage.Level)
            {
                case LogLevel.Fatal:
                case LogLevel.Error:
                    _logger.Runtime.LogError(vendor, logMessage.Message);
                    break;
                case LogLevel.Warn:
                case LogLevel.Info:
                    _logger.Runtime.Log(vendor, logMessage.Message);
                    break;
                case LogLevel.Debug:
                case LogLevel.Trace:
                    _logger.Runtime.LogVerbose(vendor, logMessage.Message);
                    break;
                // Any level value outside the six listed cases is dropped without being logged.
                default:
                    break;
            }
        }

        /// <summary>
        /// LogRequest implementation - this model should mirror the MfpService client log request
        /// </summary>
        public class LogMessage
        {
            public LogLevel Level { get; set; }
            public string Message { get; set; }

            /// <summary>
            /// The parameterless constructor lets the model binder create instances before it fills
            /// in the properties.
            /// </summary>
            public LogMessage()
            { }

            public LogMessage(LogLevel level, string message)
            {
                Level = level;
                Message = message;
            }
        }

        /// <summary>
        /// Bound from the request body; Vendor is converted to the Vendor enum and the three ids
        /// feed BeginCustomerContext.
        /// </summary>
        public class LogRequest
        {
            public string Vendor { get; set; }
            public Guid CustomerId { get; set; }
            public string AssetId { get; set; }
            public string UserId { get; set; }
            public LogMessage[] LogMessages { get; set; }
        }
    }
}
