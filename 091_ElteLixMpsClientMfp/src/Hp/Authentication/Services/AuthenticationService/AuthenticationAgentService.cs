/*
 * Answers the device's authentication callbacks (pre-prompt, post-prompt and sign-out) for
 * sessions kept by the session service. Each call takes the asset id from serverContextId, parses
 * it as a Guid and blocks on the async session lookup. The work on a found session runs inside a
 * customer-context scope built from that session's customer, device and user ids. A session whose
 * user has an access token yields an OK pre-prompt result and is saved with IsUnlocked true, and
 * it later yields an OK post-prompt result. A session without a token yields Continue, then
 * Cancel, and its user data is removed. Every result object is built by a provider obtained from
 * the injected factory.
 */
using Autofac;
using Mps.Client.Mfp.Service.Commons.Extensions;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Profiling;
using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;
using OXPd.Service.AuthenticationAgent;
using Evritro.Core.CustomerContext.Interfaces;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Interface;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Interface;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService
{
    /// <summary>
    /// AddressFilterMode.Any makes WCF accept messages whose To address does not exactly match the
    /// endpoint address.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class AuthenticationAgentService : IAuthenticationAgentService
    {
        private ILogProvider _logger;
        private readonly ISessionService _sessionService;
        private readonly ISppAuthenticationService _authenticationService;
        private readonly IProfilingService _profilingService;
        /// <summary>
        /// The factory is invoked every time a pre- or post-prompt result is built, rather than
        /// once per service instance.
        /// </summary>
        private readonly Func<IPromptResultProvider> _promptResultProviderFactory;
        private readonly ICustomerContextHelper _customerContextHelper;
        private readonly ISppSettingsService _sppSettingsService;
        private readonly IMetrics _metrics;

        public AuthenticationAgentService(
            ILogProvider logger,
            ISessionService sessionService,
            ISppAuthenticationService authenticationService,
            IProfilingService profilingService,
            Func<IPromptResultProvider> promptResultProviderFactory,
            IMetrics metrics,
            ICustomerContextHelper customerContextHelper,
            ISppSettingsService sppSettingsService)
        {
            _logger = logger;
            _sessionService = sessionService;
            _authenticationService = authenticationService;
            _profilingService = profilingService;
            _promptResultProviderFactory = promptResultProviderFactory;
            _metrics = metrics;
            _customerContextHelper = customerContextHelper;

            // Only this dependency is checked for null; the others are stored as given.
            _sppSettingsService = sppSettingsService ?? throw new ArgumentNullException(nameof(sppSettingsService));
        }

        /// <summary>
        /// A missing session, whether from an unparseable asset id or a failed lookup, is answered
        /// with Continue rather than Error; only an exception produces an Error result.
        /// </summary>
        public PrePromptResult GetPrePromptResult(
            string authenticationContextId,
            string languageCode,
            string serverContextId)
        {
            var methodName = nameof(AuthenticationAgentService) + "." + "GetPrePromptResult";
            // If parsing fails, the out parameter leaves this at Guid.Empty, and that text is what
            // the Continue path records in its profiling checkpoint.
            var assetId = Guid.Empty;

            try
            {
                ISession session = GetSession(serverContextId, out assetId);
                if (session == null)
                {
                    return CreateContinuedPrePromptResult(serverContextId, assetId.ToString(), methodName, out _);
                }

                // The scope is disposed when ProcessPrePrompt returns or throws; a session with a
                // null Device or User throws here and ends in the catch below.
                using (var customerContext = _customerContextHelper.BeginCustomerContext(session.CustomerId, session.Device.AssetId.ToString(), session.User.UserId))
                {
                    var authenticationSucceded = ProcessPrePrompt(authenticationContextId, languageCode, session, serverContextId);
                    return authenticationSucceded;
                }
            }
            catch (Exception e)
            {
                // An empty asset id is passed because the exception may come before the asset id
                // is known.
                return CreateFailedPrePromptResult(serverContextId, "", methodName, "Exception caught for serverContextId " + serverContextId, e);
            }
        }

        /// <summary>
        /// Exceptions are logged and answered with an Error post-prompt result, so the device
        /// always receives a result code.
        /// </summary>
        public PostPromptResult GetPostPromptResult(
            string authenticationContextId,
            string languageCode,
            string serverContextId)
        {
            // The timer starts before the session lookup, so the recorded authentication time
            // includes the lookup and the building of the result.
            var stopWatch = Stopwatch.StartNew();
            var postPrompt = new GetPostPromptResult();
            var details = new PostPromptResultDetails();
            
            try
            {
                var assetIdStr = serverContextId.ExtractAssetId();

                // An unparseable asset id is turned into an exception so that it takes the same
                // Error path as any other failure.
                if (!Guid.TryParse(assetIdStr, out var assetId))
                    throw new Exception("Unable to parse asset Id");
                    
                // Blocking on Result wraps a failure of the async lookup in an AggregateException,
                // which the catch below handles like any other exception.
                var session = _sessionService.GetSessionAsync(assetId).Result;
                if (session == null)
                    throw new Exception("Session is null");

                using var customerContext = _customerContextHelper.BeginCustomerContext(session.CustomerId, session.Device.AssetId.ToString(), session.User.UserId);
                // The presence of an access token decides the outcome: a token, typically set
                // during the earlier login, gives OK with the user's card id; no token is treated
                // as a user cancel.
                if (session.User.AccessToken != null)
                {
                    details.Session = session;
                    details.PostPromptResultCode = PostPromptResultCode.OK;
                    details.CardId = session.User.CardId;
                }
                else
                {
                    details.Session = session;
                    details.PostPromptResultCode = PostPromptResultCode.Cancel;
                    details.CardId = "Not Set";
                    // Clear the session, since the user has cancelled
                    session = _sessionService.RemoveUserDataAndSaveSessionAsync(session).Result;
                    
                }

                // The provider fills postPrompt with the device-facing result built from these
                // details.
                _promptResultProviderFactory().ConstructPostPromptResult(details, out postPrompt);
                
                stopWatch.Stop();
                // The switch reads the code from the constructed result, not from the details. OK
                // adds a success count of 1 and the elapsed milliseconds; Error and any unexpected
                // code add a count of 0; Cancel records no metric.
                switch (postPrompt.PostPromptResult.resultCode)
                {
                    case PostPromptResultCode.Error:
                        _metrics.Counter<int>("MpsClientMfpHost", "AuthenticationSuccess", 0, 1d, new[] { "HP" });
                        break;
                    case PostPromptResultCode.OK:
                        _metrics.Counter<int>("MpsClientMfpHost", "AuthenticationSuccess", 1, 1d, new[] { "HP" });
                        _metrics.Histogram<long>("MpsClientMfpHost", "AuthenticationTimeMillis", stopWatch.ElapsedMilliseconds, 1d, new[] { "HP" });
                        break;
                    case PostPromptResultCode.Cancel:
                        //Do nothing, the user cancelled
                        break;
                    default:
                        _metrics.Counter<int>("MpsClientMfpHost", "AuthenticationSuccess", 0, 1d, new[] { "HP" });
                        break;
                }
            }
            catch (Exception e)
            {
                // On this path no metric is recorded; the device still gets an Error result whose
                // user details carry the default error message resource.
                _logger.Runtime.LogError(Vendor.Hp, "[AuthenticationAgentService.GetPostPromptResult]error with context Id '" + serverContextId + "'. ", e);
                var errorDetails = new PostPromptResultDetails()
                {
                    PostPromptResultCode = PostPromptResultCode.Error,
                    CardId = "Not Set",
                    UserDetailsResult = new GetUserDetailsResult { Success = false, ErrorMessage = global::Resources.Auth.GlobalResource.DEFAULT_ERROR_MESSAGE }
                };
                _promptResultProviderFactory().ConstructPostPromptResult(errorDetails, out postPrompt);
            }
            return postPrompt.PostPromptResult;
        }

        /// <summary>
        /// This method returns nothing to the device. An invalid asset id or a missing session is
        /// logged and ends the call early, and an exception is logged without being rethrown.
        /// </summary>
        public void SignOutNotification(string authenticationContextId, string serverContextId)
        {
            _logger.Runtime.LogVerbose(Vendor.Hp,
            "[AuthenticationAgentService.SignOutNotification] Recieved sign out notification from the device with serverContextId " + serverContextId + " & authContextId " + authenticationContextId);
            try
            {
                ISession session = null;
                var assetIdStr = serverContextId.ExtractAssetId();

                if (!(Guid.TryParse(assetIdStr, out var assetId)))
                {
                    _logger.Runtime.LogError(Vendor.Hp, $"[AuthenticationAgentService.SignOutNotification] server context id [{serverContextId}] did not contain a valid asset id..");
                    return;
                }

                session = _sessionService.GetSessionAsync(assetId).Result;
                if (session == null)
                {
                    _logger.Runtime.LogError(Vendor.Hp, $"[AuthenticationAgentService.SignOutNotification] authSession for device with asset Id {assetId} not found.");
                    return;
                }
                using var customerContext = _customerContextHelper.BeginCustomerContext(session.CustomerId, session.Device.AssetId.ToString(), session.User.UserId);
                _logger.Runtime.Log(Vendor.Hp, $"[AuthenticationAgentService.SignOutNotification] Removing user from authSession for device with asset id {assetId}");

                // The session is converted so that the authentication context id can be cleared
                // and the device marked locked before it is handed to
                // RemoveUserDataAndSaveSessionAsync along with the user-data removal.
                var hpSession = HpSession.Convert(session);
                hpSession.AuthenticationContextId = "";
                hpSession.IsUnlocked = false;
                session = _sessionService.RemoveUserDataAndSaveSessionAsync(hpSession).Result;
                
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.Hp,
                "[AuthenticationAgentService.SignOutNotification] Failed to remove user from authSession for device with serverContextId " + serverContextId);
                _logger.Runtime.LogError(Vendor.Hp, ex,
                "Exception caught in [AuthenticationAgentService.SignOutNotification] called with serverContextId " + serverContextId);
            }
        }

        /// <summary>
        /// Returns null, with assetId left at Guid.Empty, when the asset id text does not parse.
        /// Otherwise it returns whatever the blocking lookup yields, which may also be null.
        /// </summary>
        private ISession GetSession(string serverContextId, out Guid assetId)
        {
            var assetIdStr = serverContextId.ExtractAssetId();
            if (!Guid.TryParse(assetIdStr, out assetId))
            {
                return null;
            }
            var session = _sessionService.GetSessionAsync(assetId).Result;
            return session;
        }

        /// <summary>
        /// Requires a non-null session with Device and User set. Without an access token it counts
        /// a failed kiosk login and returns Continue without saving the session; with a token it
        /// saves the session whether building the success result works or throws.
        /// </summary>
        private PrePromptResult ProcessPrePrompt(
            string authenticationContextId,
            string languageCode,
            ISession session,
            string serverContextId)
        {
            var methodName = nameof(AuthenticationAgentService) + "." + "ProcessPrePrompt";
            PrePromptResult ret = null;

            var assetIdString = session.Device.AssetId.ToString();

            _profilingService.RecordCheckpoint(
                assetIdString,
                Category.ManufacturerApiLogic,
                Vendor.Hp,
                $"[{methodName}] Beginning authentication");

            _logger.Runtime.Log(Vendor.Hp,
            "[" + methodName + "] called with serverContextId " + serverContextId + " & authContextId " + authenticationContextId);

            if (session.User.AccessToken == null)
            {
                _metrics.Counter<int>("MpsClientMfpHost", "KioskLoginSuccess", 0, 1d, new[] { "HP" });
                _logger.Runtime.Log(Vendor.Hp,
                    $"[{methodName}] Could not resolve authentication for serverContextId {serverContextId} & authContextId {authenticationContextId}: No access token in the session.");
                return CreateContinuedPrePromptResult(serverContextId, assetIdString, methodName, out var _);
            }
            
            // The converted copy carries the device's context ids and the unlock flag, and it is
            // the copy that is saved below, not the original session.
            var loginSession = HpSession.Convert(session);
            loginSession.AuthenticationContextId = authenticationContextId;
            loginSession.ServerContextId = serverContextId;

            // Only the building of the success result is timed, not the session lookup.
            var stopWatch = Stopwatch.StartNew();
            try
            {
                ret = CreateSucceededPrePromptResult(serverContextId, session, assetIdString, authenticationContextId, methodName, out var isUnlocked);
                stopWatch.Stop();
                _metrics.Counter<int>("MpsClientMfpHost", "KioskLoginSuccess", 1, 1d, new[] { "HP" });
                _metrics.Histogram<long>("MpsClientMfpHost", "KioskLoginTimeMillis", stopWatch.ElapsedMilliseconds, 1d, new[] { "HP" });
                loginSession.IsUnlocked = isUnlocked;
            }
            catch (Exception e)
            {
                _metrics.Counter<int>("MpsClientMfpHost", "KioskLoginSuccess", 0, 1d, new[] { "HP" });
                stopWatch.Stop();
                // If building the result throws, isUnlocked was never assigned, so the flag is set
                // to false explicitly before the session is saved.
                loginSession.IsUnlocked = false;  // lock device due to error
                ret = CreateFailedPrePromptResult(serverContextId, assetIdString, methodName, "Exception caught for serverContextId " + serverContextId, e);
            }
            // The save runs outside the try. If it throws, the exception reaches
            // GetPrePromptResult, which replaces even a successful result with Error.
            session = _sessionService.SaveSessionAsync(loginSession).Result;
            
            return ret;
        }

        /// <summary>
        /// isUnlocked is always false here, and both callers discard it.
        /// </summary>
        private PrePromptResult CreateContinuedPrePromptResult(string serverContextId,
            string assetIdString,
            string methodName,
            out bool isUnlocked)
        {
            _profilingService.RecordCheckpointAndFlush(
                assetIdString,
                Category.DeviceUnlock,
                Vendor.Hp,
                $"[{methodName}] Returning with {PrePromptResultCode.Continue}");
            var prepromptResult = new PrePromptResultDetails()
            {
                CardId = "Not Set",
                PrePromptResultCode = PrePromptResultCode.Continue
            };
            _promptResultProviderFactory().ConstructPrePromptResult(prepromptResult, serverContextId, out var prePromptResult);
            isUnlocked = false;
            return prePromptResult.PrePromptResult;
        }

        /// <summary>
        /// Copies the session user's fields into the user details, with DisplayName becoming Alias.
        /// isUnlocked is set to true only after the provider call returns, so if that call throws,
        /// the caller's catch locks the device instead.
        /// </summary>
        private PrePromptResult CreateSucceededPrePromptResult(
            string serverContextId,
            ISession session,
            string assetIdString,
            string authenticationContextId,
            string methodName,
            out bool isUnlocked)
        {
            var prepromptResult = new PrePromptResultDetails()
            {
                Session =  session,
                CardId = session.User.CardId,
                PrePromptResultCode = PrePromptResultCode.OK,
                UserDetailsResult = new GetUserDetailsResult()
                {
                    User = new ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Implementation.UserDetails()
                    {
                        Alias = session.User.DisplayName,
                        CardId = session.User.CardId,
                        EmailAddress = session.User.EmailAddress,
                        FirstName = session.User.FirstName,
                        LastName = session.User.LastName,
                        HomeFolder = session.User.HomeFolder
                    }
                }
            };

            _profilingService.RecordCheckpoint(
                assetIdString,
                Category.ManufacturerApiLogic,
                Vendor.Hp,
                $"[{methodName}] Constructing engine specific data before unlocking");

            _promptResultProviderFactory().ConstructPrePromptResult(prepromptResult, serverContextId, out var prePromptResult);
            _profilingService.RecordCheckpointAndFlush(
                assetIdString,
                Category.DeviceUnlock,
                Vendor.Hp,
                $"[{methodName}] Returning - unlocking with serverContextId {serverContextId}");
            _logger.Runtime.Log(Vendor.Hp,
                $"[{methodName}] unlocking with serverContextId {serverContextId} and authContextId {authenticationContextId}");

            isUnlocked = true;
            return prePromptResult.PrePromptResult;
        }

        /// <summary>
        /// The exception, when given, is logged with the message. The returned Error result always
        /// carries the "Not Set" card id and no session.
        /// </summary>
        private PrePromptResult CreateFailedPrePromptResult(string serverContextId, string assetIdString, string methodName, string errorMessage, Exception exception = null)
        {
            _profilingService.RecordCheckpointAndFlush(assetIdString,
                Category.DeviceUnlock,
                Vendor.Hp,
                $"[{methodName}] Returning with a failure: {errorMessage}");
            if (exception != null)
            {
                _logger.Runtime.LogError(Vendor.Hp, exception, $"[{methodName}] Failed: {errorMessage}");
            }
            else
            {
                _logger.Runtime.LogError(Vendor.Hp, $"[{methodName}] Failed: {errorMessage}");
            }

            var prepromptResult = new PrePromptResultDetails()
            {
                PrePromptResultCode = PrePromptResultCode.Error,
                CardId = "Not Set"
            };
            _promptResultProviderFactory().ConstructPrePromptResult(prepromptResult, serverContextId, out var prePromptResult);
            return prePromptResult.PrePromptResult;
        }
        
    }
}
