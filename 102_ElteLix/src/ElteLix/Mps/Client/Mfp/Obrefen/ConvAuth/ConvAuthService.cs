/*
 * Implements the SOAP smart-authentication port that an MFP calls during convenience
 * authentication. InitAuthenticationSession finds the customer from the asset id in the query
 * string and creates or updates that device's stored session. It records the card id parsed from
 * the payload, then asks the device over HTTP, on a background thread, to start the login
 * dialogue. ValidateAndContinue is called once per dialogue step: it logs a card in directly, or
 * prompts for username and password (registering the card when card login fails), and returns
 * access-allowed data or aborts with a SOAP fault. The session, keyed by asset id and checked
 * through MfpSessionId, is the only state shared between calls. CloseSession clears it, and each
 * successful login also posts the device's pending job records as copy or scan transactions in the
 * background.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Authentication;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Obrefen.Utils;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using Evritro.Rest;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.CardDataParser;
using ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ErrorHandler;
using ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ServiceClient;
using static ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.Enum;

namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth
{
    /// <summary>
    /// Fields are set once in the constructor and never reassigned. All per-device state lives in
    /// the session store keyed by asset id, so every SOAP call re-reads the query string and the
    /// stored session rather than relying on instance state.
    /// </summary>
    public class ConvAuthService : SmartAuthenticationServerPort
    {
        private ILogProvider logger;
        private ISessionService sessionService;
        private ISppAuthenticationService authenticationService;
        private readonly MPSResourceResolver.IResourceResolver resourceResolver;
        private ISppSettingsService sppSettingsService;
        private readonly ISppJobsService sppJobsService;
        private readonly IObrefenEnvironment obrefenEnvironment;
        private IMetrics metrics;
        private ICustomerContextHelper customerContextHelper;
        private readonly ICustomerIdResolver customerIdResolver;
        private readonly IStringLocalizer stringLocalizer;
        private ICardDataParser cardDataParser;
        private readonly IBeaconConversionHelper beaconConversionHelper;
        private ISecurePullPrintEnvironment securePullPrintEnvironment;
        /// <summary>
        /// Fixed marker stored in the session's CardId when a card payload deserializes but the
        /// parser returns no id. ValidateAndContinueAsync compares against it to abort with the
        /// blank-card message. Keyboard starts leave CardId as an empty string instead, which keeps
        /// the two cases apart.
        /// </summary>
        private const string emptyCardReadToken = "51B85912-9D9D-4E35-A755-69AF5E9F1842";

        /// <summary>
        /// Only resourceResolver is checked for null here; the other dependencies are stored as
        /// passed, so a null one surfaces on first use.
        /// </summary>
        public ConvAuthService(
            ILogProvider logger,
            ISessionService sessionService,
            ISppAuthenticationService authenticationService,
            ISppSettingsService sppSettingsService,
            global::Mps.Client.Mfp.Service.Commons.Profiling.Interfaces.IProfilingService profilingService,
            MPSResourceResolver.IResourceResolver resourceResolver,
            IMetrics metrics,
            ICustomerContextHelper customerContextHelper,
            IStringLocalizer stringLocalizer,
            ICardDataParser cardDataParser,
            ICustomerIdResolver customerIdResolver,
            ISppJobsService sppJobsService,
            IBeaconConversionHelper beaconConversionHelper,
            ISecurePullPrintEnvironment securePullPrintEnvironment,
            IObrefenEnvironment obrefenEnvironment)
        {
            this.resourceResolver = resourceResolver ?? throw new ArgumentNullException(nameof(resourceResolver));
            this.logger = logger;
            this.obrefenEnvironment = obrefenEnvironment;
            this.sessionService = sessionService;
            this.authenticationService = authenticationService;
            this.sppSettingsService = sppSettingsService;
            this.metrics = metrics;
            this.customerContextHelper = customerContextHelper;
            this.customerIdResolver = customerIdResolver;
            this.stringLocalizer = stringLocalizer;
            this.cardDataParser = cardDataParser;
            this.sppJobsService = sppJobsService;
            this.beaconConversionHelper = beaconConversionHelper;
            this.securePullPrintEnvironment = securePullPrintEnvironment;
        }

        #region Implementation of SmartAuthenticationServerPort

        /// <summary>
        /// Member of the port contract with no behaviour; it returns immediately.
        /// </summary>
        public void DefaultOperation()
        {
        }

        /// <summary>
        /// Synchronous contract entry point; it blocks on the async version and hands back its
        /// result.
        /// </summary>
        public InitAuthenticationSessionResponse InitAuthenticationSession(InitAuthenticationSessionRequest request)
        {
            return InitAuthenticationSessionAsync(request).Result;
        }

        /// <summary>
        /// Always returns an empty VoidResponse. A failed customer lookup or session save is logged
        /// and swallowed, and a bad query string is only logged, so the MFP gets no error from this
        /// call. The outcome shows up in the next ValidateAndContinue call, which finds either a
        /// matching session or none.
        /// </summary>
        public async Task<InitAuthenticationSessionResponse> InitAuthenticationSessionAsync(InitAuthenticationSessionRequest request)
        {
            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"+[{nameof(ConvAuthService)}.{nameof(this.InitAuthenticationSessionAsync)}]"); ;
            var queryParams = GetQueryParameters();

            if (queryParams != null)
            {
                try
                {
                    // The customer id must be resolved first because it scopes the customer
                    // context that the session read and save run inside.
                    var customerId = await this.customerIdResolver.CustomerIdFromAssetIdAsync(queryParams.AssetId);
                    using (this.customerContextHelper.BeginCustomerContext(customerId))
                    {
                        // Sessions are keyed by asset id, so a device has at most one stored
                        // session; a missing one is created here rather than treated as an error.
                        var session = await this.sessionService.GetSessionAsync(queryParams.AssetId);

                        if (session == null)
                        {
                            session = this.sessionService.CreateSession(customerId, queryParams.AssetId);
                        }

                        // The workflow from the current query string replaces whatever the stored
                        // device record held.
                        session.Device.AuthWorkflows = queryParams.Workflow;
                        var obrefenSession = Evritro.Mfp.Services.Lib.Session.ObrefenSession.Convert(session);

                        this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.InitAuthenticationSessionAsync)}] Detected authentication request.");
                        
                        // The asset GUID in 32-digit "N" form becomes the MFP session id; for
                        // example 6f9619ff-8b86-d011-b42d-00c04fc964ff becomes
                        // 6f9619ff8b86d011b42d00c04fc964ff. ValidateAndContinue and CloseSession
                        // act only when the device sends back this exact value.
                        obrefenSession.MfpSessionId = queryParams.AssetId.ToString("N");

                        // Yields an empty string for a keyboard start or malformed payload, the
                        // blank-card marker for an unreadable card, and the parsed id otherwise.
                        var cardId = this.GetCardId(request.InitAuthenticationSessionRequest1);
                        obrefenSession.User.CardId = cardId;

                        // Saved before the login request goes out, so the session already exists
                        // when the device answers with ValidateAndContinue.
                        await this.sessionService.SaveSessionAsync(obrefenSession);
                        // Returns at once; the device round trips run on their own thread.
                        this.SendInitiateLogin(obrefenSession.MfpSessionId);
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the block lands here and is only logged; the method still
                    // returns an empty response.
                    this.logger.Runtime.LogError(Vendor.Obrefen, e, $"[{nameof(ConvAuthService)}.{nameof(this.InitAuthenticationSessionAsync)}] Error Creating or updating session.");
                }
            }
            else
            {
                this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.InitAuthenticationSessionAsync)}] There was a problem parsing the query parameters. Check the assetId, workflow, and port parameters passed in from convenience auth.");
            }
            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"-[{nameof(ConvAuthService)}.{nameof(this.InitAuthenticationSessionAsync)}]"); ;

            return new InitAuthenticationSessionResponse(new VoidResponse());
        }

        /// <summary>
        /// Synchronous contract entry point; it blocks on the async version and hands back its
        /// result.
        /// </summary>
        public ValidateAndContinueResponse1 ValidateAndContinue(ValidateAndContinueRequest1 soapRequest)
        {
            return ValidateAndContinueAsync(soapRequest).Result;
        }


        /// <summary>
        /// The device's LastFieldID selects the dialogue step. It is empty on the first call,
        /// USERNAME after the username prompt and PASSWORD after the password prompt. Each step
        /// fills response.Prompt to ask for the next field, fills response.AccessAllowed after a
        /// login, or throws through ThrowAbort, which never returns.
        /// </summary>
        public async Task<ValidateAndContinueResponse1> ValidateAndContinueAsync(ValidateAndContinueRequest1 soapRequest)
        {

            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"+[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}]"); ;
            var request = soapRequest.ValidateAndContinueRequest;
            var response = new ValidateAndContinueResponse();

            //  Figure out what language we should use:

            var deviceAddress = this.GetIpAddress();
            // Passed as the password argument of the SNMP client; it stays empty.
            string snmpAdminUsername = string.Empty;
            var emailPinAuthEnabled = false;
            string cultureString;

            // The device language is read over SNMP on every step. If the connection test fails,
            // InitializeSnmpClient throws and the whole call fails before any session work.
            ConvAuthService.InitializeSnmpClient(deviceAddress, snmpAdminUsername, this.obrefenEnvironment, this.logger).getDeviceLanguage(out cultureString);

            // SanitizeCulture turns the reported language string into a CultureInfo.
            // GetResourceSet is asked to load the set if needed and to fall back to parent
            // cultures, so a missing regional set uses the neutral or default strings.
            CultureInfo currentCulture = resourceResolver.SanitizeCulture(cultureString);
            var resourceSet = global::Mps.Client.Mfp.Obrefen.ConvAuth.App_GlobalResources.GlobalResource.ResourceManager.GetResourceSet(currentCulture, true, true);

            // LastFieldValue is kept out of the log because on the password step it holds the
            // password or PIN.
            this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] SessionID: {request.SessionID}, LastFieldID: {request.LastFieldID}, LastFieldValue: masked for security purposes.");

            var queryParams = this.GetQueryParameters();
            if (queryParams != null)
            {
                // Resolved outside any try block, so a failure here propagates out of the call.
                var customerId = await this.customerIdResolver.CustomerIdFromAssetIdAsync(queryParams.AssetId);
                var session = await this.sessionService.GetSessionAsync(queryParams.AssetId);

                try
                {
                    // If reading this setting fails, emailPinAuthEnabled stays false and the
                    // prompts and error texts use username and password wording.
                    emailPinAuthEnabled = await this.sppSettingsService.GetEmailAuthenticationEnabledAsync(customerId);
                }
                catch (Exception e)
                {
                    this.logger.Runtime.LogError(Vendor.Obrefen, e, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Exception caught in sppSettingsService.GetEmailAuthenticationEnabledAsync");
                }

                if (session != null)
                {
                    // Converts the stored session into the device-specific view whose MfpSessionId
                    // and User fields this method reads and writes.
                    var obrefenSession = Evritro.Mfp.Services.Lib.Session.ObrefenSession.Convert(session);
                    
                    // The SessionID must equal the id stored by InitAuthenticationSession; a stale
                    // or foreign session id is aborted in the else branch below.
                    if (obrefenSession.MfpSessionId == request.SessionID)
                    {
                        // Marker set by GetCardId when the card payload held no usable id.
                        if (obrefenSession.User.CardId == emptyCardReadToken)
                        {
                            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Card id was blank or empty.");
                            // Blanking the session id stops any later call that carries the old
                            // SessionID from matching.
                            obrefenSession.MfpSessionId = "";

                            obrefenSession.User.CardId = "";
                            // Clears the stored user data for this asset before aborting, so the
                            // next card read or keyboard start begins clean.
                            await this.sessionService.RemoveUserDataAndSaveSessionAsync(queryParams.AssetId);

                            // ThrowAbort always throws, so nothing after this branch runs.
                            this.ThrowAbort(resourceSet.GetString("generic_blank_card_id_detected"));
                        }
                        else
                        {
                            // Card path: a card id was captured and this is the first call of the
                            // dialogue. A keyboard start has an empty CardId and falls through to
                            // the username prompt instead.
                            if (obrefenSession.User.CardId != null && obrefenSession.User.CardId.Length > 0 && request.LastFieldID.Length == 0)
                            {
                                try
                                {
                                    // Only CardId is set locally; the other credential fields are
                                    // read back after the authentication call.
                                    var credentials = new ElteLix.Mps.Client.Mfp.Types.SppCredentials();
                                    credentials.CardId = obrefenSession.User.CardId;

                                    // The scope adds the asset id and the stored user id to the
                                    // customer id, so the authentication calls run under the
                                    // device's context.
                                    using (var context = this.customerContextHelper.BeginCustomerContext(customerId, session.Device.AssetId.ToString(), session.User.UserId))
                                    {
                                        this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Requesting access token");
                                        // A null token means the card is not registered. Other
                                        // failures throw and are handled by the catch below.
                                        var accessToken = await this.authenticationService.AuthenticateCardAsync(credentials, customerId, queryParams.AssetId);

                                        if (accessToken != null)
                                        {
                                            obrefenSession.User.AccessToken = accessToken;
                                            this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Received access token");
                                            // Name, password, email and username are read back
                                            // from the credentials object that was passed to the
                                            // call, since only CardId was filled in locally.
                                            obrefenSession.User.DisplayName = credentials.FirstName;
                                            obrefenSession.User.Password = credentials.Password;
                                            obrefenSession.User.EmailAddress = credentials.EmailAddress;
                                            obrefenSession.User.Username = credentials.Username;
                                            // HandleSuccess also starts background recording of
                                            // the device's pending job records.
                                            response.AccessAllowed = this.HandleSuccess(obrefenSession, queryParams.AssetId, deviceAddress, queryParams.HttpsPort);
                                        }
                                        else
                                        {
                                            // Decides whether an unknown card may be linked to an
                                            // account through the username and password steps.
                                            var cardRegistrationEnabled = await this.sppSettingsService.GetCardRegistrationEnabledAsync(customerId);

                                            if (cardRegistrationEnabled)
                                            {
                                                this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Card Authentication Failed. Starting card registration process. Prompting for username.");

                                                // Registration continues through the USERNAME and
                                                // PASSWORD steps. CardId stays non-empty in the
                                                // session, and that is what later selects
                                                // RegisterCardAsync over plain login.
                                                response.Prompt = this.HandleNextPrompt(FieldID.USERNAME, resourceSet.GetString("generic_enter_username_card_registration"));
                                            }
                                            else
                                            {
                                                this.logger.Runtime.LogError(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Card Authentication Failed and Card Registration is disabled. Can't continue.");
                                                // This abort is raised inside the try block, so the
                                                // catch below handles it like any other failure on
                                                // the card path.
                                                this.ThrowAbort(resourceSet.GetString("generic_error_card_not_registered_and_card_reg_disabled"));
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {

                                    // Every failure on the card path ends here in a fresh abort
                                    // whose text the string localizer derives from the exception
                                    // and the device culture.
                                    this.logger.Runtime.LogError(Vendor.Obrefen, e, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Exception attempting to login or register card.");
                                    var authFailureMessage = this.stringLocalizer.GetAuthenticationErrorString(e, cultureString, Vendor.Obrefen);
                                    this.logger.Runtime.LogError(Vendor.Obrefen, e, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] " + authFailureMessage);

                                    this.ThrowAbort(authFailureMessage);
                                }
                            }
                            else if (request.LastFieldID.Length == 0)
                            {
                                // Keyboard start: no card id was captured, so the first step asks
                                // for identification.
                                this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Prompting for username/email");

                                // With email/PIN authentication on, the first prompt asks for an
                                // email address instead of a username.
                                if (emailPinAuthEnabled)
                                {
                                    response.Prompt = this.HandleNextPrompt(FieldID.USERNAME, resourceSet.GetString("generic_email_prompt"));
                                }
                                else
                                {
                                    response.Prompt = this.HandleNextPrompt(FieldID.USERNAME, resourceSet.GetString("generic_username_prompt"));
                                }
                            }
                            else if (request.LastFieldID == FieldID.USERNAME.Name)
                            {
                                // Username step. The value from the previous prompt is stored in
                                // the session now because the next call carries only the password.
                                this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Prompting for password/pin");
                                obrefenSession.User.Username = request.LastFieldValue;
                                await this.sessionService.SaveSessionAsync(obrefenSession);

                                var passwordPrompt = string.Empty;
                                // PIN wording matches the email prompt shown in the previous step.
                                if (emailPinAuthEnabled)
                                {
                                    passwordPrompt = resourceSet.GetString("generic_pin_prompt");
                                }
                                else
                                {
                                    passwordPrompt = resourceSet.GetString("generic_password_prompt");
                                }

                                // A non-empty CardId means card registration is in progress, and
                                // its prompt replaces both the PIN and password wording.
                                if (obrefenSession.User.CardId != null && obrefenSession.User.CardId.Length > 0)
                                {
                                    passwordPrompt = resourceSet.GetString("generic_enter_password_card_registration");
                                }

                                response.Prompt = this.HandleNextPrompt(FieldID.PASSWORD, passwordPrompt);
                            }
                            else if (request.LastFieldID == FieldID.PASSWORD.Name)
                            {
                                // Password step. The password is held in the session object and
                                // saved only after a successful login below.
                                obrefenSession.User.Password = request.LastFieldValue;

                                try
                                {
                                    using (this.customerContextHelper.BeginCustomerContext(customerId, session.Device.AssetId.ToString(), session.User.UserId))
                                    {
                                        var credentials = new ElteLix.Mps.Client.Mfp.Types.SppCredentials();
                                        credentials.CardId = obrefenSession.User.CardId;
                                        credentials.Username = obrefenSession.User.Username;
                                        credentials.Password = obrefenSession.User.Password;

                                        // An empty CardId, as set for keyboard starts, selects
                                        // plain credential login. Any other value registers the
                                        // card to these credentials and uses the token returned by
                                        // the registration.
                                        if (credentials.CardId.Length > 0)
                                        {
                                            obrefenSession.User.AccessToken = await this.authenticationService.RegisterCardAsync(credentials, customerId, queryParams.AssetId);
                                        }
                                        else
                                        {
                                            obrefenSession.User.AccessToken = await this.authenticationService.AuthenticateUserCredentialsAsync(credentials, customerId, queryParams.AssetId);
                                        }

                                        // Values are read back from the credentials object passed
                                        // to the service call, the same way as on the card path.
                                        obrefenSession.User.DisplayName = credentials.FirstName;
                                        obrefenSession.User.Password = credentials.Password;
                                        obrefenSession.User.EmailAddress = credentials.EmailAddress;
                                        obrefenSession.User.Username = credentials.Username;
                                        // Persisted only after a token was obtained; a failed
                                        // login never saves the entered password.
                                        await this.sessionService.SaveSessionAsync(obrefenSession);
                                        response.AccessAllowed = this.HandleSuccess(obrefenSession, queryParams.AssetId, deviceAddress, queryParams.HttpsPort);
                                    }
                                }
                                catch (InvalidCredentialException e)
                                {
                                    // Bad credentials end the dialogue: the session id is blanked,
                                    // user data is cleared and a localized invalid-login abort is
                                    // raised. Other exception types propagate out of the call.
                                    this.logger.Runtime.LogError(Vendor.Obrefen, e, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] InvalidCredentialException attempting to login or register card.");
                                    obrefenSession.MfpSessionId = "";
                                    await this.sessionService.RemoveUserDataAndSaveSessionAsync(queryParams.AssetId);

                                    if (emailPinAuthEnabled)
                                    {
                                        this.ThrowAbort(resourceSet.GetString("generic_invalid_email_pin"));
                                    }
                                    else
                                    {
                                        this.ThrowAbort(resourceSet.GetString("generic_invalid_username_password"));
                                    }
                                }
                                catch (ArgumentNullException e)
                                {
                                    // Missing values are treated exactly like invalid credentials.
                                    this.logger.Runtime.LogError(Vendor.Obrefen, e, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] ArgumentNullException attempting to login or register card.");
                                    obrefenSession.MfpSessionId = "";
                                    await this.sessionService.RemoveUserDataAndSaveSessionAsync(queryParams.AssetId);

                                    if (emailPinAuthEnabled)
                                    {
                                        this.ThrowAbort(resourceSet.GetString("generic_invalid_email_pin"));
                                    }
                                    else
                                    {
                                        this.ThrowAbort(resourceSet.GetString("generic_invalid_username_password"));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The device sent a SessionID that does not match the stored one, so the
                        // dialogue is aborted.
                        this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] Invalid user session for this asset id.");
                        this.ThrowAbort("Invalid user session for this asset id.");
                    }
                }
                else
                {
                    // Unlike InitAuthenticationSession, this step never creates a session; without
                    // one the dialogue is aborted.
                    this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] No session was associated with this asset id.");
                    this.ThrowAbort("No session was associated with this asset id.");
                }
            }
            else
            {
                this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}] There was a problem parsing the query parameters. Check the assetId, workflow, and port parameters passed in from convenience auth.");
                // This abort text is a fixed English string and is not taken from the resource
                // set.
                this.ThrowAbort("Invalid asset id, workflow, or port value was received from the MFP.");
            }

            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"-[{nameof(ConvAuthService)}.{nameof(this.ValidateAndContinueAsync)}]"); ;

            return new ValidateAndContinueResponse1(response);
        }

        /// <summary>
        /// Synchronous contract entry point; it blocks on the async version and hands back its
        /// result.
        /// </summary>
        public CloseSessionResponse CloseSession(CloseSessionRequest1 request)
        {
            return CloseSessionAsync(request).Result;
        }

        /// <summary>
        /// A close with reason xePowerOn is acknowledged without touching the session. Otherwise
        /// the stored user data is cleared only when the device's SessionID matches, a mismatch
        /// raises a NoSuchSession fault, and a bad query string is only logged.
        /// </summary>
        private async Task<CloseSessionResponse> CloseSessionAsync(CloseSessionRequest1 request)
        {
            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"+[{nameof(ConvAuthService)}.{nameof(this.CloseSessionAsync)}]"); ;

            if (request.CloseSessionRequest.Reason != CloseSessionReasonType.xePowerOn)
            {
                var queryParams = this.GetQueryParameters();
                if (queryParams != null)
                {
                    var customerId = await this.customerIdResolver.CustomerIdFromAssetIdAsync(queryParams.AssetId);
                    var session = await this.sessionService.GetSessionAsync(queryParams.AssetId);
                    // The session's Device and User are read for the customer context, so this
                    // path expects a stored session to exist.
                    var obrefenSession = Evritro.Mfp.Services.Lib.Session.ObrefenSession.Convert(session);
                    using (this.customerContextHelper.BeginCustomerContext(customerId, session.Device.AssetId.ToString(), session.User.UserId))
                    {
                        if (obrefenSession.MfpSessionId == request.CloseSessionRequest.SessionID)
                        {
                            this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.CloseSessionAsync)}] Log out user and remove user data from session.");

                            // Blanking the session id means a repeated close or a late
                            // ValidateAndContinue with the old id no longer matches.
                            obrefenSession.MfpSessionId = "";
                            await this.sessionService.RemoveUserDataAndSaveSessionAsync(queryParams.AssetId);
                        }
                        else
                        {
                            // Unlike the other paths, a mismatched close raises NoSuchSession
                            // rather than an abort.
                            this.ThrowNoSuchSession();
                        }
                    }
                }
                else
                {
                    this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.CloseSessionAsync)}] There was a problem parsing the query parameters. Check the assetId, workflow, and port parameters passed in from convenience auth.");
                }
            }
            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"-[{nameof(ConvAuthService)}.{nameof(this.CloseSessionAsync)}]"); ;

            return new CloseSessionResponse(new VoidResponse());
        }
        #endregion Implementation of SmartAuthenticationServerPort

        /// <summary>
        /// Throw Abort SOAP exception
        /// </summary>
        /// <param name="msg"></param>
        private void ThrowAbort(string msg)
        {
            // Always throws, so callers can treat a call to it as the end of their branch.
            logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ThrowAbort)}] Throwing Abort with msg: {msg}");

            // The fault carries msg both as ResidualText and as the fault reason, with the fixed
            // LoggedReason quitAfterBadEntry.
            var exception = new System.ServiceModel.FaultException<www.obrefen.com.webservices.office.smart_auth._1.AbortException>(
                new www.obrefen.com.webservices.office.smart_auth._1.AbortException()
                {
                    ResidualText = msg,
                    LoggedReason = "quitAfterBadEntry"
                }, msg);

            // The fault is thrown as the inner exception of EvritroWrappedException rather than
            // directly.
            throw new EvritroWrappedException(msg, exception);
        }

        /// <summary>
        /// Throw NoSuchSession SOAP exception
        /// </summary>
        private void ThrowNoSuchSession()
        {
            logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.ThrowNoSuchSession)}] Throwing NoSuchSession");

            // Thrown directly, unlike the abort fault, which is wrapped.
            throw new FaultException<www.obrefen.com.webservices.office.smart_auth._1.NoSuchSessionException>(
                new www.obrefen.com.webservices.office.smart_auth._1.NoSuchSessionException());
        }

        /// <summary>
        /// Get the MFP's ip address
        /// </summary>
        /// <returns></returns>
        private string GetIpAddress()
        {
            // Resolved from the current WCF request on each call, so callers must read it on the
            // request's thread.
            var request = new global::Mps.Client.Mfp.Service.Commons.Web.Implementation.WcfRequestDataResolver();
            return request.GetIpAddress();
        }

        /// <summary>
        /// Get authentication parameters sent up by the MFP in the URL query string.
        /// </summary>
        /// <returns></returns>
        private ConvAuthQueryParams GetQueryParameters()
        {

            // Any parse failure is logged and returned as null; every caller treats null as an
            // unusable query string.
            try
            {
                var request = new global::Mps.Client.Mfp.Service.Commons.Web.Implementation.WcfRequestDataResolver();
                // The parsed object supplies AssetId, Workflow and HttpsPort for the rest of the
                // service.
                var queryParams = ConvAuthQueryParams.Parse(request.GetQueryString());
                return queryParams;
            }
            catch (Exception e)
            {
                this.logger.Runtime.LogError(Vendor.Obrefen, e, $"[{nameof(ConvAuthService)}.{nameof(this.GetQueryParameters)}] There was a problem parsing the query parameters.");
            }

            return null;
        }

        /// <summary>
        /// Retrieve card payload sent up by the MFP and parse out its ID string. 
        /// </summary>
        /// <param name="authenticationPayload"></param>
        /// <returns></returns>
        private string GetCardId(string[] authenticationPayload)
        {
            // Three outcomes: an empty string for no payload, a malformed request or unparseable
            // XML; the parsed id; or the blank-card marker when the XML parses but no id comes
            // out.
            var cardId = string.Empty;

            if (authenticationPayload.Length == 0)
            {
                this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.GetCardId)}] Authentication initiated using the keyboard.");
            }
            else if (authenticationPayload.Length == 1)
            {
                // Exactly one payload entry is expected for a card read.
                this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.GetCardId)}] Authentication initiated using a card.");

                var payload = authenticationPayload[0];

                // An empty payload string leaves cardId empty, which later looks the same as a
                // keyboard start.
                if (payload.Length > 0)
                {
                    var serializer = new XmlSerializer(typeof(cardDataPayload));

                    try
                    {
                        // XmlSerializer reports malformed XML as InvalidOperationException. That
                        // case is caught below and leaves cardId empty, so a bad card payload
                        // leads to the username prompt like a keyboard start.
                        var cardData = (cardDataPayload)serializer.Deserialize(new StringReader(payload));

                        // Extracting the id from the card data is left to the injected parser.
                        cardId = this.cardDataParser.GetCardId(cardData);

                        // Null and empty results are both mapped to the marker, so
                        // ValidateAndContinue can report a blank card.
                        if (string.IsNullOrEmpty(cardId))
                        {
                            this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.GetCardId)}] Card id was blank or empty.");
                            cardId = emptyCardReadToken;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
            else
            {
                // Two or more payload entries are rejected; cardId stays empty.
                this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.GetCardId)}] Invalid authentication request received from the MFP. It does not have the expected format. Request will be ignored.");
            }

            return cardId;
        }

        /// <summary>
        /// Send Http Initiate login request to the MFP.
        /// </summary>
        /// <param name="sessionId"></param>
        private void SendInitiateLogin(string sessionId)
        {
            // Fixed ports for the login client; the HttpsPort from the query string is used only
            // for the job-record connection.
            var httpPort = 80;
            var httpsPort = 443;
            // Read here on the request thread; the background thread below only uses the client
            // built from this value.
            var ipAddress = this.GetIpAddress();

            var authClient = new ConvAuthClient(ipAddress, httpPort, httpsPort);

            // Runs on a new thread so the reply to InitAuthenticationSession is not held up by the
            // device round trips.
            Thread thread = new Thread(() =>
            {
                // A null version ends the thread without sending a login request.
                var interfaceVersion = authClient.SendGetInterfaceVersionRequest(true);

                if (interfaceVersion != null)
                {
                    // Only major version 1 is accepted. A minor version other than 0 or 1, such as
                    // 1.2, still gets the login request, just without a version log line.
                    if (interfaceVersion.MajorVersion == 1)
                    {
                        if (interfaceVersion.MinorVersion == 0)
                        {
                            this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.SendInitiateLogin)}] MFP reported interface version 1.0");
                        }
                        else if (interfaceVersion.MinorVersion == 1)
                        {
                            this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.SendInitiateLogin)}] MFP reported interface version 1.1");
                        }

                        authClient.SendInitiateLoginRequest(sessionId,
                                                            false); // passing false because it's meaningless
                    }
                    else
                    {
                        // Any other major version, for example 2.0, is logged and no login request
                        // is sent.
                        this.logger.Runtime.LogError(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.SendInitiateLogin)}] Device uses unsupported Convenience Authentication service version. Authentication Request will be ignored.");
                    }
                }
            });
            // The thread is not joined; the method returns at once.
            thread.Start();
        }

        /// <summary>
        /// Create the next prompt based on what piece of data we are requesting.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="prompt"></param>
        /// <returns></returns>
        private PromptType HandleNextPrompt(FieldID field, string prompt)
        {
            // Stays null only on the unknown-field branch, which throws, so callers always receive
            // a built prompt.
            PromptType smartPrompt = null;

            // Compares by Name, so any FieldID carrying the same name selects the same prompt.
            if (field.Name == FieldID.USERNAME.Name)
            {
                smartPrompt = this.BuildUserIDPrompt(prompt);
            }
            else if (field.Name == FieldID.PASSWORD.Name)
            {
                smartPrompt = this.BuildPasswordPrompt(prompt);
            }
            else
            {
                this.logger.Runtime.LogError(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.HandleNextPrompt)}] Unknown field name: {field.Name}");
                // Aborts the dialogue with the unrecognised field name in the message.
                this.ThrowAbort($"Unknown Data Request: {field.Name}");
            }

            return smartPrompt;
        }

        /// <summary>
        /// Create a prompt that requests that the user enter their password.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private PromptType BuildPasswordPrompt(string message)
        {
            PromptType prompt = new PromptType();
            prompt.WindowTitle = message;
            // Label next to the input field; the localized message is used for the title and short
            // message.
            prompt.FieldName = "Password:";
            prompt.FieldID = FieldID.PASSWORD.Name;
            prompt.ShortMessage = message;
            // MaskInputSpecified must be set too, because XmlSerializer writes an optional value
            // only when its Specified flag is true; without it the input would not be masked.
            prompt.MaskInput = true;
            prompt.MaskInputSpecified = true;

            logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.BuildPasswordPrompt)}] Prompting for password: {message}");
            return prompt;
        }

        /// <summary>
        /// Create a prompt that requests that the user enter their username or email
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private PromptType BuildUserIDPrompt(string message)
        {
            PromptType prompt = new PromptType();
            prompt.WindowTitle = message;
            // Identification input is not masked, so MaskInput is left unset.
            prompt.FieldName = "UserID:";
            prompt.FieldID = FieldID.USERNAME.Name;
            prompt.ShortMessage = message;

            logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.BuildUserIDPrompt)}] Prompting for identification: {message}");
            return prompt;
        }

        /// <summary>
        /// Handle the case when we have successfully logged the user in and return allow access response back to the MFP.
        /// </summary>
        /// <param name="obrefenSession"></param>
        /// <param name="assetId"></param>
        /// <param name="deviceAddress"></param>
        /// <param name="httpsPort"></param>
        /// <returns></returns>
        private AccessAllowedType HandleSuccess(ObrefenSession obrefenSession, Guid assetId, string deviceAddress, int httpsPort)
        {
            // Job-record recording is started and not awaited, so the access-allowed result goes
            // back to the device whatever that recording does.
            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"+[{nameof(ConvAuthService)}.{nameof(this.HandleSuccess)}]");

            // record any JBA records that are sitting on the device.
            Task.Run(async () => await this.RecordJbaRecords(deviceAddress, httpsPort, assetId, obrefenSession.User.AccessToken));

            // Each field is copied only when present; a missing value leaves the matching output
            // field unset.
            AccessAllowedType accessAllowedType = new AccessAllowedType();

            if (obrefenSession != null)
            {
                if (obrefenSession.User != null)
                {
                    if (obrefenSession.User.DisplayName != null)
                    {
                        // Display names longer than 60 characters are cut to 60 and given "...",
                        // so a 75-character name becomes 63 characters; shorter names pass through
                        // unchanged.
                        accessAllowedType.NetworkUserName = obrefenSession.User.DisplayName.Length > 60 ? obrefenSession.User.DisplayName.Substring(0, 60) + "..." : obrefenSession.User.DisplayName;
                    }

                    if (obrefenSession.User.EmailAddress != null)
                    {
                        accessAllowedType.EmailAddress = obrefenSession.User.EmailAddress;
                    }

                    if (obrefenSession.User.Username != null)
                    {
                        accessAllowedType.AcctUserID = obrefenSession.User.Username;
                    }

                    if (obrefenSession.User.Password != null)
                    {
                        // The session password is handed to the device as its network password.
                        accessAllowedType.NetworkPassword = obrefenSession.User.Password;
                    }
                }
            }

            // A new random id in 32-digit form is produced on every successful login and is not
            // stored in the session.
            accessAllowedType.AcctAcctID = Guid.NewGuid().ToString("N");

            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"-[{nameof(ConvAuthService)}.{nameof(this.HandleSuccess)}]");

            return accessAllowedType;
        }

        /// <summary>
        /// Record any JBA records that are waiting on the device for this device to process.
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <param name="httpsPort"></param>
        /// <param name="assetId"></param>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        public async Task RecordJbaRecords(string deviceAddress, int httpsPort, Guid assetId, AccessToken accessToken)
        {
            // Runs unobserved from HandleSuccess, so every failure is handled here. A failed
            // connection is logged to the deployment log, any exception only at verbose level, and
            // nothing is rethrown.
            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"+[{nameof(ConvAuthService)}.{nameof(this.RecordJbaRecords)}]");

            try
            {
                // Connects to the device address with the HTTPS port from the query string, not
                // the fixed port used for the login request.
                var jbaClient = new JbaClient(this.logger, deviceAddress, httpsPort);

                if (jbaClient.Connect())
                {
                    this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.RecordJbaRecords)}] Connected to the JBA client");
                    // Jobs are fetched only when the device reports unhandled ones.
                    if (jbaClient.HasUnhandledJobs())
                    {
                        logger.Runtime.LogVerbose(Vendor.Obrefen,
                                                  $"[{nameof(ConvAuthService)}.{nameof(this.RecordJbaRecords)}] JBA has unhandled jobs. Retreive them.");
                        var jobs = jbaClient.GetJobs();
                        // Posted with the token of the user who just logged in.
                        await this.RecordJobs(jobs, assetId, accessToken);
                    }
                    else
                    {
                        logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.RecordJbaRecords)}] JBA has no unhandled jobs.");
                    }
                }
                else
                {
                    this.logger.Deployment.LogError(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.RecordJbaRecords)}] Failed to connect to JBA on device {deviceAddress}");
                }
            }
            catch (Exception e)
            {
                this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(this.RecordJbaRecords)}] Exception in RecordJbaRecords: {e.Message}");
            }

            this.logger.Runtime.LogVerbose(Vendor.Obrefen, $"-[{nameof(ConvAuthService)}.{nameof(this.RecordJbaRecords)}]");
        }


        /// <summary>
        /// Jobs are processed one at a time in list order; an empty list is only logged.
        /// </summary>
        private async Task RecordJobs(List<ObrefenJobEvent> jobs, Guid assetId, AccessToken accessToken)
        {
            if (jobs.Count > 0)
            {
                this.logger.Runtime.Log(Vendor.Obrefen,
                                        $"[{nameof(ConvAuthService)}.{nameof(this.RecordJobs)}] Detected JBA records. Recording jobs.");

                foreach (var job in jobs)
                {
                    // ProcessBeaconData catches its own errors, so one failing job does not stop
                    // the rest.
                    await this.ProcessBeaconData(assetId, job, accessToken);
                }
            }
            else
            {
                this.logger.Runtime.Log(Vendor.Obrefen,
                    $"[{nameof(ConvAuthService)}.{nameof(this.RecordJobs)}] No JBA records detected.");
            }
        }

        private async Task ProcessBeaconData(Guid assetId, ObrefenJobEvent jobData, AccessToken token)
        {
            try
            {
                // A job with no page events carries nothing to count and is skipped.
                if (jobData.PageEvents == null || jobData.PageEvents.Count < 1)
                {
                    logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(ProcessBeaconData)}] Received job complete with no page events. Nothing to process. Asset id: {assetId}");
                    return;
                }

                // The whole job is classified by the countType of its first page event only.
                var type = (JobType)jobData.PageEvents[0].countType;

                if (type == global::Mps.Client.Mfp.Obrefen.Utils.Enum.JobType.Copy)
                {
                    logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(ProcessBeaconData)}] Processing copy job. Asset id: {assetId}");
                    var obrefenCopyJob = this.beaconConversionHelper.TranslateToBeaconCopyJob(assetId, jobData);
                    // A null translation skips the job without posting anything.
                    if (obrefenCopyJob != null)
                    {
                        var copyTransaction = new CopyTransaction()
                        {
                            AssetId = assetId,
                            Counts = obrefenCopyJob.CopyJobCounts,
                            Duplex = obrefenCopyJob.Duplex,
                            PaperSize = obrefenCopyJob.PaperSize,
                        };

                        // CancellationToken.None: the post runs to completion with no caller able
                        // to cancel it.
                        await this.sppJobsService.TransactCopyJobAsync(token, copyTransaction, CancellationToken.None);
                    }
                }
                else if (type == JobType.Scan)
                {
                    logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(ProcessBeaconData)}] Processing scan job. Asset id: {assetId}");
                    // Same shape as the copy branch, producing a scan transaction instead.
                    var obrefenScanJob = this.beaconConversionHelper.TranslateToBeaconScanJob(assetId, jobData);
                    if (obrefenScanJob != null)
                    {
                        var scanTransaction = new ScanTransaction
                        {
                            AssetId = assetId,
                            Counts = obrefenScanJob.ScanJobCounts,
                            Duplex = obrefenScanJob.Duplex,
                            PaperSize = obrefenScanJob.PaperSize,
                        };

                        await this.sppJobsService.TransactScanJobAsync(token, scanTransaction, CancellationToken.None);
                    }
                }
                else
                {
                    // Any other job type is logged and dropped.
                    this.logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(ProcessBeaconData)}] Unsupported job type received: {type} Asset id: {assetId}");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the asset id and not rethrown, so RecordJobs continues
                // with the next job.
                this.logger.Runtime.LogError(Vendor.Obrefen, ex, $"[{nameof(ConvAuthService)}.{nameof(ProcessBeaconData)}] Error processing job data. Asset id: {assetId}");
            }
        }

        /// <summary>
        /// Chooses SNMPv3 or SNMPv2 from the environment, passes the same 5000 value to both, and
        /// checks the connection before returning. A failed test throws, so callers never receive
        /// an unconnected client.
        /// </summary>
        public static SnmpClient InitializeSnmpClient(string ipAddress, string password, IObrefenEnvironment obrefenEnvironment, ILogProvider logger)
        {
            SnmpClient snmpClient = null;

            if (obrefenEnvironment.UseSnmpV3)
            {
                // Logs the account name and the auth and privacy types, but not the account or
                // privacy passwords.
                logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(InitializeSnmpClient)}] Initializing SNMPv3 client. User:{obrefenEnvironment.SnmpV3AdministratorAccountName}, Auth Type:{obrefenEnvironment.SnmpV3AuthType}, Priv Type:{obrefenEnvironment.SnmpV3PrivacyType}");

                snmpClient = new SnmpClient(
                                            logger,
                                            ipAddress,
                                            password,
                                            5000,
                                            obrefenEnvironment.SnmpV3AdministratorAccountName,
                                            obrefenEnvironment.SnmpV3AuthType,
                                            obrefenEnvironment.SnmpV3AdministratorAccountPassword,
                                            obrefenEnvironment.SnmpV3PrivacyType,
                                            obrefenEnvironment.SnmpV3PrivacyPassword, 
                                            obrefenEnvironment.MasterConfigFilePath);
            }
            else
            {
                logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(InitializeSnmpClient)}] Initializing SNMPv2 client.");

                // The v2 client takes separate get and set community names from the environment.
                snmpClient = new SnmpClient(
                                            logger,
                                            ipAddress,
                                            password,
                                            5000,
                                            obrefenEnvironment.SnmpV2GetCommunityName,
                                            obrefenEnvironment.SnmpV2SetCommunityName, 
                                            obrefenEnvironment.MasterConfigFilePath);
            }

            if (!snmpClient.TestConnection())
            {
                logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(ConvAuthService)}.{nameof(InitializeSnmpClient)}] Failed to create snmpclient connection.");
                // Callers such as ValidateAndContinueAsync let this propagate, which ends the SOAP
                // call.
                throw new Exception($"Failed to create snmpclient connection.");
            }

            return snmpClient;
        }
    }

}
