/*
 * Session setup and a settings probe for the device browser. The authSession GET treats its token
 * parameter as the asset id and authenticates a card id when one is given. It then always saves a
 * freshly created session holding the token, card id and workflow list, and replies with the same
 * accessToken/credentials/error JSON as the credential endpoints. The checkEmailPinWorkflow GET
 * asks the settings service whether email/PIN sign-in is on for a customer and answers with the
 * plain string true or false. Authentication or save errors become 403 or 503 replies; settings
 * errors fall back to false.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces;
using Mps.Client.Mfp.Service.Commons.Extensions;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Rest;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Controllers
{
    /// <summary>
    /// Session controller for Lexmark authentication
    /// </summary>
    public class LexmarkAuthSessionController : ApiController
    {
        private readonly ILogProvider _logger;
        private readonly ILexmarkWebEnvironment _webEnvironment;
        private readonly IAwaRedirecter _awaRedirecter;
        private readonly ISppAuthenticationService _authenticationService;
        private readonly ISessionService _sessionService;
        /// <summary>
        /// Resolves the customer from the asset id, since the authSession GET carries only query
        /// parameters.
        /// </summary>
        private readonly ICustomerIdResolver _customerIdResolver;
        /// <summary>
        /// Source of the per-customer email/PIN authentication flag.
        /// </summary>
        private readonly ISppSettingsService _sppSettingsService;

        /// <summary>
        /// Constructor with injection.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="webEnvironment"></param>
        /// <param name="sessionService"></param>
        /// <param name="awaRedirecter"></param>
        /// <param name="authenticationService"></param>
        /// <param name="customerIdResolver"></param>
        /// <param name="sppSettingsService"></param>
        public LexmarkAuthSessionController(
            ILogProvider logger,
            ILexmarkWebEnvironment webEnvironment,
            ISessionService sessionService,
            IAwaRedirecter awaRedirecter,
            ISppAuthenticationService authenticationService,
            ICustomerIdResolver customerIdResolver,
            ISppSettingsService sppSettingsService)
        {
            _logger = logger;
            _webEnvironment = webEnvironment;
            _sessionService = sessionService;
            _awaRedirecter = awaRedirecter;
            _authenticationService = authenticationService;
            _customerIdResolver = customerIdResolver;
            _sppSettingsService = sppSettingsService;
        }

        /// <summary>
        /// User Authorization GET api/authSession?token=1ECE1027-F907-4EAC-ACFA-8CCD7AD2DE33&cardId=abc123&workflow=PullPrint
        /// </summary>
        /// <param name="token">token</param>
        /// <param name="cardId">card id base64 encoded</param>
        /// <param name="workflow">work flow</param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/authSession")]
        public async Task<HttpResponseMessage> Get([FromUri] string token, [FromUri] string cardId, [FromUri] string workflow)
        {
            var methodName = "LexmarkAuthSessionController.Get";
            // Both stay null when no card id is supplied, which still leads to a saved session and
            // a 403 reply.
            AccessToken accessToken = null;
            SppCredentials credentials = null;

            // The token must parse as a Guid, which becomes the asset id; "abc" and an empty value
            // both get 400 with the same message.
            if (string.IsNullOrEmpty(token) || !Guid.TryParse(token, out var assetId))
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "token is null or empty.");
            }

            _logger.Runtime.LogVerbose(Vendor.Lexmark, $"[{methodName}] GET called with assetId {assetId} and workflow: {workflow}");

            // Resolved before the try block, so a failure here is not turned into the JSON error
            // reply.
            var customerId = await _customerIdResolver.CustomerIdFromAssetIdAsync(assetId);

            try
            {
                // Whitespace-only card ids count as absent, so no authentication is attempted for
                // them.
                if (!string.IsNullOrWhiteSpace(cardId))
                {
                    cardId = cardId.FlattenLineSeparatedString();

                    // Only CardId is filled, so the service authenticates by card alone.
                    credentials = new SppCredentials();
                    credentials.CardId = cardId;
                    accessToken = await _authenticationService.AuthenticateCardAsync(credentials, customerId, assetId);
                }

                // A new session is created on every call instead of being looked up, unlike the
                // credential endpoints, and it is saved even when authentication fails or is
                // skipped.
                var session = _sessionService.CreateSession(customerId, assetId);
                session.User.AccessToken = accessToken;
                // Stores the flattened card id, or the raw value when it was blank or null.
                session.User.CardId = cardId;

                // The workflow query value goes straight to AuthenticationWorkflows; a missing
                // workflow passes null.
                session.Device.AuthWorkflows = new AuthenticationWorkflows(workflow);

                // A non-null token means credentials were built above, so this guard also keeps
                // null credentials away from UpdateFromCredentials.
                if (accessToken != null)
                {
                    session.UpdateFromCredentials(credentials);
                }

                _logger.Runtime.LogVerbose(Vendor.Lexmark, $"[{methodName}] Saving new session for asset Id: {assetId}");
                await _sessionService.SaveSessionAsync(session);

                return ResolveAuthenticationRequest(accessToken, credentials);
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Lexmark, ex, $"Exception caught in [{methodName}]");
                // The raw exception message is returned without the localization the credential
                // endpoints apply; a message containing "error connecting to" still becomes
                // errorNetwork with 503.
                return ResolveAuthenticationRequest(null, null, ex.Message);
            }
        }

        /// <summary>
        /// Checks if the PIN/Email authentication setting is enabled [Get /api/checkEmailPinWorkflow]
        /// </summary>
        /// <param name="customerId">The customer id to check</param>
        /// <returns>"true" or "false" string depending on the setting.</returns>
        [HttpGet]
        [Route("api/checkEmailPinWorkflow")]
        public async Task<string> Get([FromUri] string customerId)
        {
            var methodName = "LexmarkAuthSessionController.Get";

            _logger.Runtime.LogVerbose(Vendor.Lexmark, $"[{methodName}] GET called with customerId {customerId}");

            var emailAuthenticationEnabled = false;
            // Parsed outside the try, so a missing or malformed customerId throws instead of
            // returning false.
            var parsedCustomerId = Guid.Parse(customerId);

            try
            {
                emailAuthenticationEnabled = await _sppSettingsService.GetEmailAuthenticationEnabledAsync(parsedCustomerId);
            }
            catch (Exception ex)
            {
                // Settings failures are logged and leave the result false, so the device sees the
                // feature as off.
                _logger.Runtime.LogError(Vendor.Lexmark, ex, $"Exception caught in [{methodName}]");
            }

            // return a string because this endpoint returns directly to the MFD browser.
            var stringResult = emailAuthenticationEnabled.ToString().ToLower();

            // bool.ToString gives True or False, and lowercasing turns these into true or false.
            return stringResult;
        }

        /// <summary>
        /// Same mapping as the credential controller: a token gives 200, no token gives 403, and a
        /// message containing "error connecting to" in any casing becomes errorNetwork with 503.
        /// </summary>
        private HttpResponseMessage ResolveAuthenticationRequest(AccessToken accessToken, SppCredentials credentials, string errorMessage = null)
        {
            HttpStatusCode responseCode;

            if (accessToken == null)
            {
                responseCode = HttpStatusCode.Forbidden;

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = errorMessage.ToLower().Contains("error connecting to") ? "errorNetwork" : errorMessage;
                }

                if (errorMessage == "errorNetwork")
                {
                    responseCode = HttpStatusCode.ServiceUnavailable;
                }
            }
            else
            {
                responseCode = HttpStatusCode.OK;
            }

            // A failed card check still returns these credentials, holding the card id, with
            // status 403; the blanking happens after the session was saved.
            if (credentials != null)
            {
                //Empty homefolder to be compatible with Canon.
                credentials.HomeFolder = string.Empty;
            }

            return Request.CreateResponse(responseCode,
                new
                {
                    accessToken,
                    credentials,
                    error = errorMessage
                });
        }
    }
}
