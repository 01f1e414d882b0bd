/*
 * Forwards tracing callbacks from a REST service client into the deployment log, all tagged with
 * the same vendor constant. Method entry and exit, informational messages and formatted request
 * and response dumps are written at verbose level, errors at error level, and configuration
 * callbacks are dropped. The invocation id in each line is what ties the start, send, receive and
 * end entries of one call together.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using Evritro.Rest;

using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    public class ServiceClientTracingLogAdapter : IServiceClientTracingInterceptor
    {
        private ILogProvider _logger;

        public ServiceClientTracingLogAdapter(ILogProvider logger)
        {
            _logger = logger;
        }

        /// <inheritdoc />
        public void Configuration(string source, string name, string value)
        {
        }

        /// <inheritdoc />
        public void EnterMethod(string invocationId, object instance, string method, IDictionary<string, object> parameters)
        {
            // The parameters dictionary and the target instance are not logged, only the
            // invocation id and method name.
            _logger.Deployment.LogVerbose(Constants.Vendor.HP, $"Start Request {invocationId} for method {method}");
        }

        /// <inheritdoc />
        public void ExitMethod(string invocationId, object returnValue)
        {
            _logger.Deployment.LogVerbose(Constants.Vendor.HP, $"End Request {invocationId}");
        }

        /// <inheritdoc />
        public void Information(string message)
        {
            _logger.Deployment.LogVerbose(Constants.Vendor.HP, message);
        }

        /// <inheritdoc />
        public void ReceiveResponse(string invocationId, HttpResponseMessage response)
        {
            // A null message gives a null string, which the interpolation below renders as empty
            // text instead of throwing.
            var responseString = response?.AsFormattedString();
            _logger.Deployment.LogVerbose(Constants.Vendor.HP, $"...ReceiveResponse {invocationId} : {responseString}");
        }

        /// <inheritdoc />
        public void SendRequest(string invocationId, HttpRequestMessage request)
        {
            var requestString = request?.AsFormattedString();
            _logger.Deployment.LogVerbose(Constants.Vendor.HP, $"...SendRequest {invocationId} : {requestString}");
        }

        /// <inheritdoc />
        public void TraceError(string invocationId, Exception exception)
        {
            // Interpolating the exception writes its ToString output, so the type, message and
            // stack trace all reach the log.
            _logger.Deployment.LogError(Constants.Vendor.HP, $"....Error {invocationId} : {exception}");
        }
    }
}
