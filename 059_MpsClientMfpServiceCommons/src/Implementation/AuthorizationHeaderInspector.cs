/*
 * Checks the Authorization header of each request an endpoint dispatches, before the operation
 * runs, by handing the raw header value to the asset token validator. A failed check is logged
 * with the endpoint address and the caller's IP and then rethrown, so the request does not go on
 * normally. Replies are left untouched, and no state is carried from request to reply.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    public class AuthorizationHeaderInspector : IAuthorizationHeaderInspector, IDispatchMessageInspector
    {
        private IAssetTokenValidator _assetTokenValidator;
        private ILogProvider _logger;
        private IWcfRequestDataResolver _wcfRequestDataResolver;

        public AuthorizationHeaderInspector(IAssetTokenValidator assetTokenValidator, ILogProvider logger, IWcfRequestDataResolver wcfRequestDataResolver)
        {
            _assetTokenValidator = assetTokenValidator;
            _logger = logger;
            _wcfRequestDataResolver = wcfRequestDataResolver;
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            try
            {
                // If there is no current web context or incoming request, null is passed, and the
                // outcome is left to the validator.
                _assetTokenValidator.ValidateBasicAuthHeader(WebOperationContext.Current?.IncomingRequest?.Headers["Authorization"]);
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.PELRITRO, ex, $"Invalid Device attestation token. error: {ex.Message}, path: {OperationContext.Current?.EndpointDispatcher?.EndpointAddress?.Uri}, from ip address: {_wcfRequestDataResolver.GetIpAddress()}");
                // A bare throw keeps the original stack trace for whatever handles the failure.
                throw;
            }
            // Don't need correlation state
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            // Don't need before we send reply
        }
    }
}
