using System.Net;
using Evritro.Exceptions;

namespace Evritro.SecurePrintDashboard
{
    /// <summary>
    /// Factories for creating <see cref="Error"/> instances defined in this service.
    /// </summary>
    /// <remarks>
    /// Exceptions here don't have to be client-facing, but they do have to have a localization
    /// resource key to lookup a resource for the user-facing error message. Consider that nested
    /// APIs may also need to consume these classes so they should include a generic "Oops, something
    /// went wrong, please try again. If this problem persists, please contact your Administrator."
    /// user message, which may be overridden at the top-level API.
    /// </remarks>
    [Localizable]
    public static class Errors
    {
        #region Common

        /// <summary>
        /// Shared as the user message by every error here so nested APIs show the same generic
        /// text, which a top-level API may replace with its own.
        /// </summary>
        private const string GenericErrorUserMessage = "Oops! Something went wrong. If this problem persists, please contact your Administrator.";

        /// <summary>
        /// Gets the context for errors thrown by this service.
        /// </summary>
        public static string Context => Constants.ServiceName;

        /// <summary>
        /// Creates an error for when an external dependency is unavailable.
        /// </summary>
        /// <param name="service">The name of the service.</param>
        public static Error ServiceUnavailable(string service) =>
            Error("ServiceUnavailable", HttpStatusCode.ServiceUnavailable,
                GenericErrorUserMessage,
                "The operation failed due to a temporary error. Please try again later.",
                new { service });

        /// <summary>
        /// Creates an error for an unhandled exception.
        /// </summary>
        /// <param name="exceptionName">The name of the unhandled exception.</param>
        public static Error UnhandledException(string exceptionName) =>
            Error("UnhandledException", HttpStatusCode.InternalServerError,
                GenericErrorUserMessage,
                "The operation failed due to an unhandled exception.",
                new { exceptionName });

        /// <summary>
        /// Creates an error for an invalid parameter.
        /// </summary>
        /// <param name="parameter">The name of the parameter.</param>
        public static Error InvalidParameter(string parameter) =>
            Error("InvalidParameter", HttpStatusCode.BadRequest,
                GenericErrorUserMessage,
                "The operation failed due to an invalid {{Parameter}}.",
                new { parameter });

        /// <summary>
        /// Every factory routes through this helper so all errors carry the service name as their
        /// context; parameters may be null when an error has no extra values.
        /// </summary>
        private static Error Error(string errorCode, HttpStatusCode httpStatusCode, string userMessage, string adminMessage, object parameters = null)
        {
            // The anonymous object's property names become the template values, so
            // InvalidParameter's admin message fills {{Parameter}} from the parameter argument.
            return new Error(Context, errorCode, httpStatusCode, userMessage, adminMessage, parameters);
        }
        #endregion
    }
}
