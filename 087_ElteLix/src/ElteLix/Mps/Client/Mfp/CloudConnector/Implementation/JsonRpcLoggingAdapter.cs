/*
 * Maps log entries from the JSON-RPC engine onto the deployment log, picking the error, normal or
 * verbose channel from each entry's level.
 */
using ElteLix.Mps.Client.Mfp.CloudConnector.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.CloudConnector.Implementation
{
    using Evritro.Mps.JsonRpc;
    using ElteLix.Mps.Client.Mfp.Constants;

    internal class JsonRpcLoggingAdapter : IJsonRpcLoggingAdapter
    {
        private readonly ILogProvider _log;

        public JsonRpcLoggingAdapter(ILogProvider logProvider)
        {
            _log = logProvider;
        }

        public void Log(LogData logData)
        {
            // Nothing goes to the error log along with Critical and Error. Any level not listed in
            // this switch is dropped without being logged.
            switch (logData.Level)
            {
                case LogLevel.Critical:
                case LogLevel.Error:
                case LogLevel.Nothing:
                    _log.Deployment.LogError(default(Vendor), logData.Message);
                    break;
                case LogLevel.Information:
                    _log.Deployment.Log(default(Vendor), logData.Message);
                    break;
                case LogLevel.Debug:
                case LogLevel.Verbose:
                    _log.Deployment.LogVerbose(default(Vendor), logData.Message);
                    break;
            }
        }
    }
}
