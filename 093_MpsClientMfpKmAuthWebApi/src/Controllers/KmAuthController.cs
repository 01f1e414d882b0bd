/*
 * Web API endpoints under api/auth that authenticate or register a user at a device, then unlock
 * it, lock it on logout or send it to its menu. Every action first resolves the device's asset id
 * from the request headers and loads the stored session for that id. Post and Register pass
 * credentials to the authentication service and route both success and failure through
 * ResolveAuthenticationRequest, which saves the session and builds the response. Unlock, Logout
 * and ShowMenu build a device object from the caller's remote IP and session data and map the
 * device manager's boolean result to 200 or 403. Exceptions are logged and returned as error
 * responses rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using System.Threading.Tasks;
using System.Web.Http;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Extensions;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Profiling;
using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;
using Mps.Client.Mfp.Km.Commons.Interface;
using Mps.Client.Mfp.Km.OpenApiService.Interface;
using Evritro.Core.CustomerContext.Interfaces;
using Evritro.Core.CustomerContext;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Rest;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using ElteLix.Mps.Web.Commons.Extensions;

namespace Mps.Client.Mfp.Km.Auth.WebApi.Controllers
{
    [RoutePrefix("api/auth")]
    public class KmAuthController : ApiController
    {
        /// <summary>
        /// Validates credentials and turns access tokens back into credentials; used by Post,
        /// Register and Unlock.
        /// </summary>
        private readonly ISppAuthenticationService _authenticationService;
        /// <summary>
        /// Only the fallback source of the asset id, used when the device headers can't supply it.
        /// </summary>
        private readonly IAuthorizationHeaderParser _authorizationHeaderParser;
        private readonly ISessionService _sessionService;
        private readonly IKmDeviceManager _deviceManager;
        /// <summary>
        /// First source of the asset id for every action.
        /// </summary>
        private readonly IDeviceRequestHeaderParser _deviceRequestHeaderParser;
        private readonly ILogProvider _logger;
        private readonly IProfilingService _profilingService;
        private readonly IStringLocalizer _stringLocalizer;
        /// <summary>
        /// Called once per device-facing request, so each action configures its own device object.
        /// </summary>
        private readonly Func<IKmDevice> _kmDeviceFactory;
        /// <summary>
        /// Opens a disposable scope keyed on customer, asset and user ids; the actions keep their
        /// session and device work inside it.
        /// </summary>
        private readonly ICustomerContextHelper _customerContextHelper;

        public KmAuthController(ISppAuthenticationService authenticationService,
            IAuthorizationHeaderParser authorizationHeaderParser,
            IDeviceRequestHeaderParser deviceRequestHeaderParser,
            ISessionService sessionService,
            IKmDeviceManager deviceManager,
            ILogProvider logger,
            IProfilingService profilingService,
            IKmEnvironment kmEnvironment,
            IStringLocalizer stringLocalizer,
            Func<IKmDevice> kmDeviceFactory,
            ICustomerContextHelper customerContextHelper)
        {
            _authenticationService = authenticationService;
            _authorizationHeaderParser = authorizationHeaderParser;
            _deviceRequestHeaderParser = deviceRequestHeaderParser;
            _sessionService = sessionService;
            _deviceManager = deviceManager;
            _logger = logger;
            _profilingService = profilingService;
            _stringLocalizer = stringLocalizer;
            _kmDeviceFactory = kmDeviceFactory;
            _customerContextHelper = customerContextHelper;
        }

        /// <summary>
        /// Returns 200 with the token and credentials on success, and 403 with a localized error
        /// message when authentication fails or anything else throws.
        /// </summary>
        [HttpPost]
        [Route("")]
        public async Task<HttpResponseMessage> Post([FromBody]SppCredentials credentials)
        {
            var deviceId = "";

            try
            {
                var session = await GetSessionAsync();
                // The scope is disposed before either catch block runs, so error logging and
                // localization happen outside the customer context.
                using (_customerContextHelper.BeginCustomerContext(session.CustomerId, session.Device.AssetId.ToString(), session.User.UserId))
                {
                    var accessToken = await _authenticationService.AuthenticateUserCredentialsAsync(credentials, session.CustomerId, session.Device.AssetId);
                    deviceId = session.Device.AssetId.ToString();

                    return await ResolveAuthenticationRequest(session, accessToken, credentials);
                }
            }
            catch (InvalidCredentialException ice)
            {
                // deviceId is assigned only after authentication succeeds, so this message shows
                // an empty id whenever the authentication call throws.
                _logger.Runtime.Log(Vendor.Km, $"Post Invalid user credentials provided at device: {deviceId}");
                var requestLang = Request.Headers.GetRequestedLanguage();
                var message = _stringLocalizer.GetAuthenticationErrorString(ice, requestLang, Vendor.Km);
                return await ResolveAuthenticationRequest(null, null, null, message);
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Km, ex, $"Exception caught in [Post]");
                var requestLang = Request.Headers.GetRequestedLanguage();
                var message = _stringLocalizer.GetAuthenticationErrorString(ex, requestLang, Vendor.Km);
                return await ResolveAuthenticationRequest(null, null, null, message);
            }
        }

        /// <summary>
        /// Follows the same success and failure paths as Post, but registers the session user's
        /// card instead of only checking credentials.
        /// </summary>
        [HttpPost]
        [Route("register")]
        public async Task<HttpResponseMessage> Register([FromBody]SppCredentials credentials)
        {
            var deviceId = "";
            try
            {
                var session = await GetSessionAsync();
                using (_customerContextHelper.BeginCustomerContext(session.CustomerId, session.Device.AssetId.ToString(), session.User.UserId))
                {
                    // Use the card id held in the session rather than the one sent with the request.
                    credentials.CardId = session.User.CardId;

                    var accessToken = await _authenticationService.RegisterCardAsync(credentials, session.CustomerId, session.Device.AssetId);
                    deviceId = session.Device.AssetId.ToString();

                    return await ResolveAuthenticationRequest(session, accessToken, credentials);
                }
            }
            catch (InvalidCredentialException ice)
            {
                _logger.Runtime.Log(Vendor.Km, $"Register Invalid user credentials provided at device: {deviceId}");
                var requestLang = Request.Headers.GetRequestedLanguage();
                var message = _stringLocalizer.GetAuthenticationErrorString(ice, requestLang, Vendor.Km);
                return await ResolveAuthenticationRequest(null, null, null, message);
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Km, ex, $"Exception caught in [Register]");
                var requestLang = Request.Headers.GetRequestedLanguage();
                var message = _stringLocalizer.GetAuthenticationErrorString(ex, requestLang, Vendor.Km);
                return await ResolveAuthenticationRequest(null, null, null, message);
            }
        }

        [HttpPost]
        [Route("unlock")]
        public async Task<HttpResponseMessage> Unlock([FromBody]string token)
        {
            try
            {
                var session = await GetSessionAsync();
                // The checkpoint is recorded and flushed before the token is checked, so it is
                // written even when the request is then rejected.
                _profilingService.RecordCheckpointAndFlush(session.Device.AssetId.ToString(), Category.DeviceUnlock, Vendor.Km, $"[{nameof(KmAuthController)}.{nameof(Unlock)}] Finished authenticating credentials");

                var statusCode = HttpStatusCode.OK;
                var message = string.Empty;

                // An empty token gets 403 with an empty message, without reaching the
                // authentication service or the device.
                if (string.IsNullOrEmpty(token))
                {
                    statusCode = HttpStatusCode.Forbidden;
                }
                else
                {
                    var device = DeviceFromRequest(session);
                    var accessToken = new AccessToken { AccessToken = token };
                    // The raw token string is wrapped and exchanged for the stored credentials;
                    // the same wrapped token is then handed to the device manager.
                    var credentials = await _authenticationService.GetCredentialsFromAccessTokenAsync(accessToken, session.Device.AssetId);

                    // clear homefolder so one is not assigned during unlock
                    credentials.HomeFolder = string.Empty;

                    // A false result from the device manager becomes 403; only an exception
                    // becomes 500.
                    if (_deviceManager.Unlock(device, accessToken, credentials, session.Device.AssetId))
                    {
                        statusCode = HttpStatusCode.OK;
                        message = "Successfully unlocked MFP";
                    }
                    else
                    {
                        statusCode = HttpStatusCode.Forbidden;
                        message = "Failed to unlock MFP";
                    }
                }

                return Request.CreateResponse(statusCode, new { message });
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Km, ex, $"Exception in [{nameof(KmAuthController)}.{nameof(Unlock)}].");
                return Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to unlock MFP");
            }
        }

        [HttpPost]
        [Route("logout")]
        public async Task<HttpResponseMessage> Logout()
        {
            try
            {
                var assetId = await GetAssetIdAsync();
                _profilingService.RecordCheckpointAndFlush(assetId.ToString(), Category.DeviceLock, Vendor.Km, $"[{nameof(KmAuthController)}.{nameof(Logout)}] Finished authenticating credentials");

                // User data is removed and saved before any lock attempt, so the session is
                // cleared even if locking then fails or throws.
                var session = await _sessionService.RemoveUserDataAndSaveSessionAsync(assetId);

                // The device is built from the session returned after the removal, so its password
                // and MAC come from that saved state.
                var device = DeviceFromRequest(session);
                var wrappedSession = KmSession.Convert(session);
                var statusCode = HttpStatusCode.OK;
                var message = string.Empty;
                using (_customerContextHelper.BeginCustomerContext(session.CustomerId, session.Device.AssetId.ToString(), session.User.UserId))
                {
                    // Lock is attempted only when the session reports the device unlocked;
                    // otherwise the call still returns 200 because clearing the session was the
                    // remaining work.
                    if (wrappedSession.IsUnlocked)
                    {
                        if (_deviceManager.Lock(device, session.Device.AssetId))
                        {
                            statusCode = HttpStatusCode.OK;
                            message = "Successfully locked the MFP";
                        }
                        else
                        {
                            statusCode = HttpStatusCode.Forbidden;
                            message = "Failed to lock the MFP";
                        }
                    }
                    else
                    {
                        statusCode = HttpStatusCode.OK;
                        message = "Device wasn't locked. Successfully cleared the user session";
                    }
                }

                return Request.CreateResponse(statusCode, new { message });
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Km, ex, $"Exception in [{nameof(KmAuthController)}.{nameof(Logout)}].");
                return Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to lock the engine");
            }
        }

        [HttpPost]
        [Route("showmenu")]
        public async Task<HttpResponseMessage> ShowMenu([FromBody]string token)
        {
            try
            {
                var session = await GetSessionAsync();
                var statusCode = HttpStatusCode.OK;
                var message = string.Empty;

                // Only the token's presence is checked here; navigation is driven by the engine
                // session id taken from User-Agent, not by the token.
                if (string.IsNullOrEmpty(token))
                {
                    statusCode = HttpStatusCode.Forbidden;
                }
                else
                {
                    var device = DeviceFromRequest(session);
                    // May be null when no matching User-Agent value exists; it is passed to the
                    // device manager unchanged.
                    var kmEngineSessionId = ExtractKmEngineSessionId();

                    if (_deviceManager.NavigateToMenu(device, kmEngineSessionId, session.Device.AssetId))
                    {
                        statusCode = HttpStatusCode.OK;
                        message = "Successfully redirected to menu";
                    }
                    else
                    {
                        statusCode = HttpStatusCode.Forbidden;
                        message = "Failed to redirect to menu";
                    }
                }

                return Request.CreateResponse(statusCode, new { message });
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Km, ex, $"Exception in [{nameof(KmAuthController)}.{nameof(ShowMenu)}].");
                return Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to show MFP menu");
            }
        }

        /// <summary>
        /// Status depends solely on whether an access token exists: error paths pass all nulls,
        /// giving 403 with a body whose token and credentials are null and whose ErrorMessage is
        /// set.
        /// </summary>
        private async Task<HttpResponseMessage> ResolveAuthenticationRequest(ISession session, AccessToken accessToken, SppCredentials credentials, string errorMessage = null)
        {
            var statusCode = accessToken == null ? HttpStatusCode.Forbidden : HttpStatusCode.OK;

            // A session is saved only on the success paths, where it is non-null; failed attempts
            // leave the stored session untouched.
            if (session != null)
            {
                session.UpdateFromCredentials(credentials);
                await _sessionService.SaveSessionAsync(session);
            }

            var response = Request.CreateResponse(statusCode, new
            {
                AccessToken = accessToken,
                SppCredentials = credentials,
                ErrorMessage = errorMessage
            });

            // Added to both success and failure responses of Post and Register, but not to the
            // Unlock, Logout or ShowMenu responses.
            response.Headers.Add("CYVIREN-Vendor", "km");

            return response;
        }

        private IKmDevice DeviceFromRequest(ISession session)
        {
            var wrappedSession = KmSession.Convert(session);

            // Requires OWIN hosting: the properties indexer throws when the key is missing, and
            // the cast fails for any other context type, which the calling action's catch turns
            // into 500.
            var context = (Microsoft.Owin.OwinContext)Request.Properties["MS_OwinContext"];

            // The device address is the remote endpoint of this HTTP request, so the device is
            // expected to be the direct caller.
            var resolvedIpAddress = context.Request.RemoteIpAddress;

            // A fresh instance from the factory is configured with the request IP and the wrapped
            // session's device password and MAC before it is returned.
            return _kmDeviceFactory.Invoke().With(d =>
            {
                d.IpAddress = resolvedIpAddress;
                d.Password = wrappedSession.DevicePassword;
                d.MacAddress = wrappedSession.Device.MACAddress;
            });
        }

        /// <summary>
        /// Any failure to resolve the asset id or load the session propagates to the calling
        /// action's catch block.
        /// </summary>
        private async Task<ISession> GetSessionAsync()
        {
            var assetId = await GetAssetIdAsync();
            return await _sessionService.GetSessionAsync(assetId);
        }

        /// <summary>
        /// Marked async but completes synchronously, since both header parsers are called directly.
        /// </summary>
        private async Task<Guid> GetAssetIdAsync()
        {
            Guid assetId;
            // the AssetId is read from the device request headers
            try
            {
                // Any exception from this parser, not just a missing header, triggers the
                // fallback.
                assetId = _deviceRequestHeaderParser.GetAssetIdFromRequestHeaders(Request.Headers);
            }
            catch (Exception)
            {
                // otherwise it is taken from the authorization header
                assetId = Guid.Parse(_authorizationHeaderParser.TryRetrieveTokenFromHeader(Request.Headers));
            }
            return assetId;
        }

        /// <summary>
        /// Pulls the value after "=" from the first User-Agent value that contains "(OAP=". For
        /// example "(OAP=1234)" is trimmed of its outer parentheses to "OAP=1234" and split into
        /// ["OAP", "1234"], giving "1234".
        /// </summary>
        private string ExtractKmEngineSessionId()
        {
            string kmEngineSessionId = null;

            IEnumerable<string> headerValues;
            if (Request.Headers.TryGetValues("User-Agent", out headerValues))
            {
                var kmHeaderData = headerValues.Where(x => x.Contains("(OAP=")).FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(kmHeaderData))
                {
                    // Trim removes parentheses only at the ends, so with text before the marker,
                    // as in "Agent (OAP=1234)", the result is "Agent (OAP=1234" and the split
                    // still gives two parts.
                    kmHeaderData = kmHeaderData.Trim("()".ToCharArray());

                    var splitData = kmHeaderData.Split('=');
                    // Any value with a second "=" splits into more than two parts and leaves the
                    // result null.
                    if (splitData.Length == 2)
                    {
                        kmEngineSessionId = splitData[1];
                    }
                }
            }

            return kmEngineSessionId;
        }
    }
}
