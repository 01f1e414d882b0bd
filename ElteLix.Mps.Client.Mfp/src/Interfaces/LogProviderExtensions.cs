/*
 * Two shorthands that write to the Runtime logger with Vendor.None.
 */
using System;
using ElteLix.Mps.Client.Mfp.Constants;

namespace ElteLix.Mps.Client.Mfp.Interfaces
{
    /// <summary>Shorthands that write to the runtime log.</summary>
    public static class LogProviderExtensions
    {
        /// <summary>
        /// The message is passed as the argument of "{0}", so braces inside it are printed as they
        /// are and not read as format items.
        /// </summary>
        public static void LogError(this ILogProvider logProvider, Exception exception) =>
            logProvider.Runtime.LogError(Vendor.None, exception, "{0}", exception.Message);

        public static void Warn(this ILogProvider logProvider, string message) =>
            logProvider.Runtime.Log(Vendor.None, "{0}", message);
    }
}
