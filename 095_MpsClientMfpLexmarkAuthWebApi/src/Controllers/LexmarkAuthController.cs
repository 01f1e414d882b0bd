/*
 * Web API endpoints under api/auth that sign a device user in, either by checking submitted
 * credentials or by registering a card. Both actions read the asset and customer ids from the
 * request headers and ask the authentication service for an access token. They then store that
 * token and the credentials in the session kept for the asset, reusing an existing session or
 * creating one. The outcome is returned in one JSON shape (accessToken, credentials, error), and
 * ResolveAuthenticationRequest picks its status code. Any failure on the way, including a session
 * save that rethrows, is logged and answered with a localized error instead of an exception.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Mps.Client.Mfp.Service.Commons.Extensions;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Rest;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Controllers
{
    /// <summary>
    /// Auth controller
    /// </summary>
    [RoutePrefix("api/auth")]
    public class LexmarkAuthController : ApiController
    {
        /// <summary>
        /// Issues access tokens for credential checks and card registration; both actions await it
        /// before touching the session.
        /// </summary>
        private readonly ISppAuthenticationService _authenticationService;
        private readonly IOwinWebApiIpAddressResolver _ipAddressResolver;
        private readonly ISessionService _sessionService;
        private readonly ILogProvider _logger;
        /// <summary>
        /// Supplies asset and customer ids from the incoming request headers; both actions and the
        /// session helper read them.
        /// </summary>
        private readonly IDeviceRequestHeaderParser _deviceRequestHeaderParser;
        private readonly IStringLocalizer _stringLocalizer;
        private readonly ICustomerIdResolver _customerIdResolver;

        /// <summary>
        /// Constructor with injection.
        /// </summary>
        /// <param name="authenticationService"></param>
        /// <param name="ipAddressResolver"></param>
        /// <param name="sessionService"></param>
        /// <param name="logger"></param>
        /// <param name="deviceRequestHeaderParser"></param>
        /// <param name="stringLocalizer"></param>
        /// <param name="customerIdResolver"></param>
        public LexmarkAuthController(
            ISppAuthenticationService authenticationService,
            IOwinWebApiIpAddressResolver ipAddressResolver,
            ISessionService sessionService,
            ILogProvider logger,
            IDeviceRequestHeaderParser deviceRequestHeaderParser,
            IStringLocalizer stringLocalizer,
            ICustomerIdResolver customerIdResolver)
        {
            _authenticationService = authenticationService;
            _ipAddressResolver = ipAddressResolver;
            _sessionService = sessionService;
            _logger = logger;
            _deviceRequestHeaderParser = deviceRequestHeaderParser;
            _stringLocalizer = stringLocalizer;
            _customerIdResolver = customerIdResolver;
        }

        /// <summary>
        /// 			/api/auth POST
        /// </summary>
        /// <param name="lexmarkCredentials"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("")]
        public async Task<HttpResponseMessage> Post([FromBody] SppCredentials lexmarkCredentials)
        {
            // Used as the bracketed tag in each log line of this action.
            var methodName = "LexmarkAuthController.Post";
            _logger.Runtime.Log(Vendor.Lexmark, $"[{methodName}] called");
            try
            {
                // The asset id also keys the session lookup below, so the same value ties the
                // issued token to this device's session.
                var assetId = _deviceRequestHeaderParser.GetAssetIdFromRequestHeaders(Request.Headers);

                var customerId = _deviceRequestHeaderParser.GetCustomerIdFromRequestHeaders(Request.Headers);

                var accessToken = await _authenticationService
                    .AuthenticateUserCredentialsAsync(
                        lexmarkCredentials,
                        customerId,
                        assetId);

                // The session is written before the response is built, and whatever token came
                // back, null included, is stored in it.
                await GetAndUpdateSessionAsync(assetId, lexmarkCredentials, accessToken);

                // A non-null token yields 200 with the token and the credentials, whose HomeFolder
                // is blanked first.
                return ResolveAuthenticationRequest(accessToken, lexmarkCredentials);
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Lexmark, ex, $"Exception caught in [{methodName}]");

                // The error text is localized into the language the request asks for, so the
                // client gets a translated message, not the exception text.
                var language = Request.Headers.GetRequestedLanguage();

                var errorString = _stringLocalizer.GetAuthenticationErrorString(ex, language, Vendor.Lexmark);

                // With no token and no credentials the status is 403, or 503 when the text
                // contains "error connecting to".
                return ResolveAuthenticationRequest(null, null, errorString);
            }
        }

        /// <summary>
        /// 			/api/auth/register  POST
        /// </summary>
        /// <param name="lexmarkCredentials"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("register")]
        public async Task<HttpResponseMessage> Register([FromBody] SppCredentials lexmarkCredentials)
        {
            var methodName = "LexmarkAuthController.Register";
            _logger.Runtime.Log(Vendor.Lexmark, $"[{methodName}] called");

            try
            {
                var assetId = _deviceRequestHeaderParser.GetAssetIdFromRequestHeaders(Request.Headers);

                var customerId = _deviceRequestHeaderParser.GetCustomerIdFromRequestHeaders(Request.Headers);

                // Same flow as Post except that the service registers the card carried in the
                // credentials before issuing the token; session and response handling are shared.
                var accessToken = await _authenticationService
                    .RegisterCardAsync(lexmarkCredentials, customerId, assetId);

                await GetAndUpdateSessionAsync(assetId, lexmarkCredentials, accessToken);

                return ResolveAuthenticationRequest(accessToken, lexmarkCredentials);
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Lexmark, ex, $"Exception caught in [{methodName}]");

                var language = Request.Headers.GetRequestedLanguage();

                var errorString = _stringLocalizer.GetAuthenticationErrorString(ex, language, Vendor.Lexmark);

                return ResolveAuthenticationRequest(null, null, errorString);
            }
        }

        /// <summary>
        /// Maps the outcome to a status: a token means 200 whatever errorMessage holds, and no
        /// token means 403, raised to 503 for network errors. For example, "Error connecting to
        /// host" is lowercased, matches, is replaced by errorNetwork and gives 503, while "Invalid
        /// PIN" stays as is with 403.
        /// </summary>
        private HttpResponseMessage ResolveAuthenticationRequest(AccessToken accessToken, SppCredentials credentials, string errorMessage = null)
        {
            HttpStatusCode responseCode;

            if (accessToken == null)
            {
                responseCode = HttpStatusCode.Forbidden;

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    // Lowercasing first lets any casing of the phrase match; the whole message is
                    // then replaced by the key errorNetwork.
                    errorMessage = errorMessage.ToLower().Contains("error connecting to") ? "errorNetwork" : errorMessage;
                }

                // Also true when the caller passed errorNetwork itself; a null message stays null
                // and keeps 403.
                if (errorMessage == "errorNetwork")
                {
                    responseCode = HttpStatusCode.ServiceUnavailable;
                }
            }
            else
            {
                responseCode = HttpStatusCode.OK;
            }

            // This changes the caller's object, and in both actions it runs after
            // GetAndUpdateSessionAsync has already handed that same object to the session.
            if (credentials != null)
            {
                //Empty homefolder to be compatible with Canon.
                credentials.HomeFolder = string.Empty;
            }

            // Serialized with property names accessToken, credentials and error; on failure the
            // first two are null.
            return Request.CreateResponse(responseCode,
                new
                {
                    accessToken,
                    credentials,
                    error = errorMessage
                });
        }

        /// <summary>
        /// Base method to fetch and update a session with user credentials
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="credentials"></param>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        private async Task GetAndUpdateSessionAsync(Guid assetId, SppCredentials credentials, AccessToken accessToken)
        {
            var methodName = "LexmarkAuthController.GetAndUpdateSessionAsync";
            // credentials must not be null: this log line reads Username before the try block, so
            // a null throws outside this method's handler.
            _logger.Runtime.Log(Vendor.Lexmark, $"[{methodName}] called with user {credentials.Username} and asset {assetId}");

            try
            {
                // An existing session for the asset is reused; only when none is found is one
                // created, with the customer id read again from the headers.
                var session = await _sessionService.GetSessionAsync(assetId);

                if (session == null)
                {
                    var customerId = _deviceRequestHeaderParser.GetCustomerIdFromRequestHeaders(Request.Headers);

                    // create session
                    session = _sessionService.CreateSession(customerId, assetId);
                }

                // set data
                session.UpdateFromCredentials(credentials);
                // Assigned after UpdateFromCredentials, so the stored token is the one passed in,
                // whatever that update set.
                session.User.AccessToken = accessToken;

                // save session.
                await _sessionService.SaveSessionAsync(session);
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Lexmark, ex, $"Exception caught in [{methodName}] continuing...");
                // Rethrown so the calling action's catch turns the failure into an error response;
                // the sign-in does not go on.
                throw;
            }
        }
    }
}
