/*
 * Passes log calls to the runtime log of the injected ILogProvider, tagging each entry with
 * Vendor.Any; errors go to LogError with only the message text, and information and warnings both
 * use the plain Log call.
 */
using System;
using Evritro.IdentityModel.Logging;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    public class SppLoggingAdapter : ILoggingAdapter
    {
        private readonly ILogProvider _logger;
        public SppLoggingAdapter(ILogProvider logger)
        {
            _logger = logger;
        }

        public void LogError(Exception exception, string message)
        {
            _logger.Runtime.LogError(Vendor.Any, message);
        }

        public void LogInformation(string message)
        {
            _logger.Runtime.Log(Vendor.Any, message);
        }

        public void LogWarning(string message)
        {
            _logger.Runtime.Log(Vendor.Any, message);
        }
    }
}
