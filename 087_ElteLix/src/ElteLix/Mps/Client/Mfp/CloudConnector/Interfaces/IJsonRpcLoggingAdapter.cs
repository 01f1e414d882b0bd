using Evritro.Mps.JsonRpc;

namespace ElteLix.Mps.Client.Mfp.CloudConnector.Interfaces
{
    using ElteLix.Mps.Client.Mfp.Interfaces;

    /// <summary>
    /// The JsonRpc logging adapter.
    /// </summary>
    internal interface IJsonRpcLoggingAdapter
    {
        /// <summary>
        /// Handler for logging events from the JSON-RPC engine
        /// </summary>
        void Log(LogData logData);
    }
}
