/*
 * Exposes one asynchronous POST endpoint that records a user's touchless-print opt-out in the
 * stored session. The handler resolves the asset id from the Nancy request, loads the session for
 * that asset, sets the opt-out flag and saves the session back. Any failure is logged and mapped
 * by HandleError to a bare status-code response, with network-style errors reported as 503 Service
 * Unavailable.
 */
using System;
using System.Threading.Tasks;
using Mps.Client.Mfp.WebHost.Interfaces;
using Nancy;
using ElteLix.Mps.Client.Mfp.Constants;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;

namespace Mps.Client.Mfp.WebHost.Modules
{
    public class UserSessionModule : NancyModule
    {
        private readonly ILogProvider _logger;
        private readonly ISessionService _sessionService;
        private readonly IAuthorizationHeaderParser _authorizationHeaderParser;
        private readonly INancyHeaderResolver _nancyHeaderResolver;

        public UserSessionModule(ILogProvider logger, ISessionService sessionService, IAuthorizationHeaderParser authorizationHeaderParser, INancyHeaderResolver nancyHeaderResolver)
        {
            this._logger = logger;
            this._sessionService = sessionService;
            this._authorizationHeaderParser = authorizationHeaderParser;
            this._nancyHeaderResolver = nancyHeaderResolver;
            
            // runAsync registers the handler as asynchronous so it can await the session service.
            Post["api/userSession/touchlessOptOut", runAsync: true] = async (parameters, ct) => await TouchlessPrintOptOut();
        }

        public async Task<Response> TouchlessPrintOptOut()
        {
            string methodName = "[UserSessionModule.TouchlessPrintOptOut]";

            try
            {
                var assetId = _nancyHeaderResolver.GetAssetIdFromRequest(this.Request);
                var vendor = _nancyHeaderResolver.GetVendorFromRequest(this.Request);
                var customerId = _nancyHeaderResolver.GetCustomerIdFromRequest(this.Request);

                // The session is fetched by asset id; a null result means there is nothing to
                // update and ends in a 500.
                var session = await _sessionService.GetSessionAsync(assetId);

                if (session == null)
                {
                    _logger.Runtime.LogError(Vendor.Base, $"{methodName} Attempted to update a user setting without a session.");
                    return HandleError(HttpStatusCode.InternalServerError, new Exception("Attempted to update a user setting without a session."));
                }

                // The flag persists only through SaveSessionAsync, so setting it must come before
                // the save or the stored session keeps the old value.
                session.User.UserFeatureSettings.TouchlessPrintUserOptOut = true;
                await _sessionService.SaveSessionAsync(session);

                return new Response { StatusCode = HttpStatusCode.OK };
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.Hp, e, 
                    $"{methodName} Error updating user session.");
                
                return this.HandleError(HttpStatusCode.InternalServerError, e);
            }
        }

        /// <summary>
        /// Returns a body-less response, using the message only to choose the status. Example:
        /// "Error connecting to host" lowercases to contain "error connecting to", becomes
        /// errorNetwork and yields 503. The inner-exception check runs only when the outer message
        /// is null or empty, so an inner "Unable to connect to the remote server" also gives 503.
        /// Anything else keeps the status passed in.
        /// </summary>
        private Response HandleError(HttpStatusCode statusCode, Exception e)
        {
            var message = e.Message;

            if (!string.IsNullOrEmpty(message))
            {
                var lowerCaseMessage = message.ToLower();
                if (lowerCaseMessage.Contains("error connecting to") || 
                    lowerCaseMessage.Contains("did not properly respond") || 
                    lowerCaseMessage.Contains("failed to respond"))
                {
                    message = "errorNetwork";
                }
            }
            else if (e.InnerException != null &&
                     e.InnerException.Message.ToLower().Contains("unable to connect"))
            {
                message = "errorNetwork";
            }

            if (message == "errorNetwork")
            {
                statusCode = HttpStatusCode.ServiceUnavailable;
            }

            return new Response
            {
                StatusCode = statusCode
            };
        }
    }
}
