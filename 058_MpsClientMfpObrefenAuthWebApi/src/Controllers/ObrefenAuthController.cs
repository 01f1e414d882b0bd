/*
 * Serves POST endpoints under api/auth that sign a user in with credentials, register a card and
 * log a device session out. Post and Register take the asset and customer ids from the request
 * headers, open a customer context and call the authentication service. They then pass the token
 * to ResolveAuthenticationRequestAsync, which picks the status code and, on success, saves the
 * credentials and token into the device session. GetAuthSessionAsync loads the session stored for
 * the asset, or creates and saves a new one. Logout checks the token from the request against the
 * session's token and, when they match, asks the device at the caller's IP address to force a
 * logout. Each endpoint catches every exception and turns it into a response.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using System.Threading.Tasks;
using System.Web.Http;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.App_GlobalResources;
using ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ServiceClient;
using ElteLix.Mps.Client.Mfp.Constants;
using Evritro.Rest;
using Mps.Client.Mfp.Service.Commons.Extensions;
using MPSResourceResolver;
using Vendor = ElteLix.Mps.Client.Mfp.Constants.Vendor;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Controllers
{
    [RoutePrefix("api/auth")]
    public class ObrefenAuthController : ApiController
    {
        private readonly ISppAuthenticationService _authenticationService;
        private readonly ISessionService _sessionService;
        private readonly IDeviceRequestHeaderParser _deviceRequestHeaderParser;
        private readonly ILogProvider _logger;
        private readonly IAuthorizationHeaderParser _authorizationHeaderParser;
        private readonly IStringLocalizer _stringLocalizer;
        private readonly ICustomerContextHelper _customerContextHelper;
        private readonly IResourceResolver _resourceResolver;

        public ObrefenAuthController(
            ISppAuthenticationService authenticationService,
            IResourceResolver resourceResolver,
            ISessionService sessionService,
            IDeviceRequestHeaderParser deviceRequestHeaderParser,
            ILogProvider logger,
            IAuthorizationHeaderParser authorizationHeaderParser,
            IStringLocalizer stringLocalizer,
            ICustomerContextHelper customerContextHelper)
        {
            _resourceResolver = resourceResolver ?? throw new ArgumentNullException(nameof(resourceResolver));
            _authenticationService = authenticationService;

            _sessionService = sessionService;
            _deviceRequestHeaderParser = deviceRequestHeaderParser;
            _logger = logger;
            _authorizationHeaderParser = authorizationHeaderParser;
            _stringLocalizer = stringLocalizer;
            _customerContextHelper = customerContextHelper;
        }


        /// <summary>
        /// Authenticates the posted credentials for the device named in the headers. A null token
        /// gives 403, or 503 for a network error, through ResolveAuthenticationRequestAsync. A
        /// header parse failure or a service exception ends in the catch block, which leads to the
        /// same outcome.
        /// </summary>
        [HttpPost]
        [Route]
        public async Task<HttpResponseMessage> Post([FromBody] SppCredentials credentials)
        {
            _logger.Runtime.Log(Vendor.Obrefen, "[ObrefenAuthController.Post] called");
            try
            {
                var assetId = _deviceRequestHeaderParser.GetAssetIdFromRequestHeaders(Request.Headers);
                var customerId = _deviceRequestHeaderParser.GetCustomerIdFromRequestHeaders(Request.Headers);
                // The context is disposed only after ResolveAuthenticationRequestAsync finishes,
                // so saving the session on success also runs inside this customer's context.
                using (_customerContextHelper.BeginCustomerContext(customerId))
                {
                    var token = await _authenticationService.AuthenticateUserCredentialsAsync(credentials, customerId, assetId);
                    return await ResolveAuthenticationRequestAsync(token, credentials);
                }
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Obrefen, ex, "Exception caught in [ObrefenAuthController.Post]");
                // The error path passes a null token, so the session is never updated. It returns
                // the localized error text for the requested language as errorMessage.
                var languageHeader = Request.Headers.GetRequestedLanguage();
                var errorString = _stringLocalizer.GetAuthenticationErrorString(ex, languageHeader, Vendor.Obrefen);
                return await ResolveAuthenticationRequestAsync(null, null, errorString);
            }
        }

        /// <summary>
        /// Loads or creates the session before anything else, so missing asset or customer ids in
        /// the headers raise an ApplicationException. The catch below turns that into a 403
        /// response.
        /// </summary>
        [HttpPost]
        [Route("register")]
        public async Task<HttpResponseMessage> Register([FromBody] SppCredentials credentials)
        {
            _logger.Runtime.Log(Vendor.Obrefen, "[ObrefenAuthController.Register] Register called");
            try
            {
                var session = await GetAuthSessionAsync();
                using (_customerContextHelper.BeginCustomerContext(session.CustomerId))
                {
                    // When the request carries no card id, the card id already stored on the
                    // session user is used. If that is blank too, the blank value is passed to
                    // RegisterCardAsync unchanged.
                    if (string.IsNullOrWhiteSpace(credentials.CardId))
                    {
                        if (!string.IsNullOrWhiteSpace(session?.User?.CardId))
                        {
                            credentials.CardId = session.User.CardId;
                        }
                    }
                    var accessToken = await _authenticationService.RegisterCardAsync(credentials, session.CustomerId, session.Device.AssetId);
                    return await ResolveAuthenticationRequestAsync(accessToken, credentials);
                }
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Obrefen, ex, "Exception caught in [ObrefenAuthController.Register]");
                var languageHeader = Request.Headers.GetRequestedLanguage();
                var errorString = _stringLocalizer.GetAuthenticationErrorString(ex, languageHeader, Vendor.Obrefen);
                return await ResolveAuthenticationRequestAsync(null, null, errorString);
            }
        }

        /// <summary>
        /// The response starts as 401 with an empty message. Only a matching token followed by a
        /// successful force-logout request on the device changes it to 200.
        /// </summary>
        [HttpPost]
        [Route("logout")]
        public async Task<HttpResponseMessage> Logout()
        {
            try
            {
                _logger.Runtime.LogVerbose(Vendor.Obrefen, "[ObrefenAuthController.Logout] Logout called");
                var statusCode = HttpStatusCode.Unauthorized;
                var message = string.Empty;
                const int httpPort = 80;
                const int httpsPort = 443;

                // Get device ip address
                var context = (Microsoft.Owin.OwinContext) Request.Properties["MS_OwinContext"];
                // The caller's remote address is taken to be the device itself. ConvAuthClient
                // then contacts it on ports 80 and 443.
                string deviceIp = context.Request.RemoteIpAddress;

                var session = await GetAuthSessionAsync();
                var obrefenSession = ObrefenSession.Convert(session);
                var convAuthClient = new ConvAuthClient(deviceIp, httpPort, httpsPort);
                var languageHeader = Request.Headers.GetRequestedLanguage();
                var culture = _resourceResolver.SanitizeCulture(languageHeader);
                // With createIfNotExists and tryParents both true, the resource set for the
                // sanitized culture can fall back to parent cultures when no exact match exists.
                var logoutMessage = GlobalResource.ResourceManager.GetResourceSet(culture, true, true).GetString("generic_logout_success");

                // The headers are flattened into a dictionary that maps each header name to its
                // values, which is the form the authorization parser reads.
                var headers = Request.Headers?.ToDictionary(a => a.Key, a => a.Value);
                var authorization = _authorizationHeaderParser.TryRetrieveTokenFromHeader(headers);
                var assetId = _deviceRequestHeaderParser.GetAssetIdFromRequestHeaders(Request.Headers);
                var customerId = _deviceRequestHeaderParser.GetCustomerIdFromRequestHeaders(Request.Headers);
                // Unlike Post and Register, this context also carries the asset id as a string and
                // the user id of the stored session.
                using (_customerContextHelper.BeginCustomerContext(customerId, assetId.ToString(), session.User.UserId))
                {
                    if (authorization != null)
                    {
                        // This is an exact string comparison between the header token and the
                        // session's token. On a mismatch only an error is logged, so the response
                        // stays 401 with an empty message.
                        if (((AccessTokenResponse) ((SessionWrapper) obrefenSession).User.AccessToken).AccessToken == authorization)
                        {
                            // Send the force logout request to the MFP which will trigger the MFP to send a logout request.
                            _logger.Runtime.Log(Vendor.Obrefen, "[ObrefenAuthController.Logout] Received logout request from app. " +
                                "Forcing logout on MFP with message " + logoutMessage + ".");

                            // If the device rejects the request or the request fails with false,
                            // the response is still 401 with an empty message.
                            if (convAuthClient.SendForceLogoutRequest(obrefenSession.MfpSessionId, true, logoutMessage))
                            {
                                statusCode = HttpStatusCode.OK;
                                message = "User successfully logged out.";
                            }
                        }
                        else
                        {
                            _logger.Runtime.LogError(Vendor.Obrefen, "[ObrefenAuthController.Logout] Failed to logout user. Access tokens do not match.");
                        }
                    }
                    else
                    {
                        statusCode = HttpStatusCode.Unauthorized;
                        message = "Logout attempt failed.";
                        _logger.Runtime.LogError(Vendor.Obrefen, "[ObrefenAuthController.Logout] Failed to logout user. Access token is null.");
                    }
                }
               

                return Request.CreateResponse(statusCode, new {message = message});
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Obrefen, ex, "[ObrefenAuthController.Logout] Exception caught.");
                // Any exception, including a missing OWIN context or a failed cast, gives 500 with
                // a plain string body.
                return Request.CreateResponse(HttpStatusCode.InternalServerError,
                    "Failed to log the user out.");
            }
        }

        /// <summary>
        /// Parses both ids first and wraps each parse failure in its own ApplicationException. It
        /// then looks up the session by asset id alone and falls back to creating one for the
        /// customer and asset. A lookup exception is only logged and treated like a missing
        /// session. A creation or save failure throws an ApplicationException without the original
        /// exception. The session returned is the one SaveSessionAsync produces.
        /// </summary>
        private async Task<ISession> GetAuthSessionAsync()
        {
            Guid assetId;
            try
            {
                assetId = _deviceRequestHeaderParser.GetAssetIdFromRequestHeaders(Request.Headers);
            }
            catch (Exception)
            {
                throw new ApplicationException("Could not find asset id in Authorization header.");
            }

            Guid customerId;
            try
            {
                customerId = _deviceRequestHeaderParser.GetCustomerIdFromRequestHeaders(Request.Headers);
            }
            catch (Exception)
            {
                throw new ApplicationException("Could not find customer id in Authorization header.");
            }

            try
            {
                var session = await _sessionService.GetSessionAsync(assetId);

                if (session != null)
                {
                    return session;
                }
            }
            catch (Exception)
            {
                _logger.Runtime.LogError(Vendor.Obrefen, $"[{nameof(ObrefenAuthController)}.{nameof(GetAuthSessionAsync)}] Unable to find a session for asset {assetId}.");
            }

            try
            {
                var session = _sessionService.CreateSession(customerId, assetId);
                return await _sessionService.SaveSessionAsync(session);
            }
            catch (Exception)
            {
                throw new ApplicationException($"Unable to create a session for asset {assetId}.");
            }
        }

        /// <summary>
        /// Loads the session again through GetAuthSessionAsync and copies the credentials into it.
        /// It replaces the access token only when a non-null one is given, then saves the result.
        /// </summary>
        private async Task UpdateSessionUserDetailsAsync(SppCredentials credentials, AccessToken accessToken)
        {
            var session = await GetAuthSessionAsync();
            session.UpdateFromCredentials(credentials);
            if (accessToken != null)
            {
                session.User.AccessToken = accessToken;
            }
            await _sessionService.SaveSessionAsync(session);
        }

        /// <summary>
        /// Maps the outcome to a response. A non-null token gives 200 and updates the session
        /// before the response is built. A null token gives 403 unless the error is a network one.
        /// For example, "Error connecting to host" lowercases to a match for "error connecting to",
        /// becomes "errorNetwork" and gives 503. The body always holds accessToken, credentials and
        /// errorMessage, and on error paths credentials is null.
        /// </summary>
        private async Task<HttpResponseMessage> ResolveAuthenticationRequestAsync(AccessToken accessToken,
            SppCredentials credentials, string errorMessage = null)
        {
            HttpStatusCode statusCode;
            if (accessToken == null)
            {
                statusCode = HttpStatusCode.Forbidden;
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = errorMessage.ToLower().Contains("error connecting to") ? "errorNetwork" : errorMessage;
                }
                // A message that is already exactly "errorNetwork" also gives 503.
                if (errorMessage == "errorNetwork") // This is ducktyping for this error in the concierge
                {
                    statusCode = HttpStatusCode.ServiceUnavailable;
                }
            }
            else
            {
                statusCode = HttpStatusCode.OK;
                await UpdateSessionUserDetailsAsync(credentials, accessToken);
            }

            return Request.CreateResponse(statusCode, new { accessToken = accessToken, credentials, errorMessage });
        }
    }
}
