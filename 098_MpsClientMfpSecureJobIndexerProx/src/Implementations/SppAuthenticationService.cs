/*
 * Exchanges card ids, username and password, or PIN codes for access tokens through an
 * authentication client, registers a card by attaching a card claim to a password or PIN login,
 * and turns access tokens back into credentials or a claims identity through a user info lookup.
 * Public methods first check the fields of SppCredentials their mode needs, then call private
 * helpers that record profiling checkpoints around each client call, request one fixed scope list
 * and pass the asset id as the user location. On success the caller's credentials object is
 * updated in place. For password, PIN and registration logins, an LDAP connection error becomes a
 * network ValidationException and any other error an InvalidCredentialException.
 */
using Mps.Client.Mfp.SecureJobIndexerProxy.Extensions;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Profiling;
using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;

using Evritro.IdentityModel;
using Evritro.IdentityModel.AuthenticationMethods;
using Evritro.IdentityModel.Claims;
using Evritro.IdentityModel.Extensions;
using Evritro.IdentityModel.Results;
using Evritro.Rest;

using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// Keeps only injected dependencies; per-login state lives in the SppCredentials object passed
    /// in, which the successful login and registration paths change.
    /// </summary>
    public class SppAuthenticationService : ISppAuthenticationService
    {
        /// <summary>
        /// Space-separated scope list sent with every card, password and PIN request, so tokens
        /// from each login method ask for the same scopes.
        /// </summary>
        private const string userScopes = "openid profile email urn:mps:scope:customer-id urn:mps:scope:imfp:user urn:mps:scope:profile";
        private readonly ILogProvider _logger;
        private readonly IProfilingService _profilingService;
        private readonly IMfpAuthenticationClient _authClient;
        private readonly ISecurePullPrintEnvironment _environment;
        /// <summary>
        /// Factory for a new SppCredentials that GetCredentialsFromAccessTokenAsync fills from user
        /// info, instead of changing an object owned by the caller.
        /// </summary>
        private readonly Func<SppCredentials> _createUserInfo;

        public SppAuthenticationService(
            ILogProvider logger,
            ISecurePullPrintEnvironment environment,
            IProfilingService profilingService,
            IMfpAuthenticationClient authClient,
            Func<SppCredentials> createUserInfo)
        {
            _logger = logger;
            _profilingService = profilingService;
            _authClient = authClient;
            _environment = environment;
            _createUserInfo = createUserInfo;
        }

        /// <summary>
        /// Registration by password: username and password are checked here, and the card id is
        /// checked inside the private overload; false selects the identity-and-secret login.
        /// </summary>
        public async Task<AccessToken> RegisterCardAsync(SppCredentials credentials, Guid customerId, Guid assetId)
        {
            ThrowIfInvalidIdentityOrSecret(credentials);
            return await RegisterCardAsync(credentials, customerId, assetId, false);
        }

        /// <summary>
        /// Registration by PIN: only the PIN is checked here, and username and password are not
        /// used on this path.
        /// </summary>
        public async Task<AccessToken> RegisterCardUsingPinAsync(SppCredentials credentials, Guid customerId, Guid assetId)
        {
            ThrowIfInvalidPin(credentials);
            return await RegisterCardAsync(credentials, customerId, assetId, true);
        }

        /// <summary>
        /// Password login with no card claim; false makes the private overload use username and
        /// password.
        /// </summary>
        public async Task<AccessToken> AuthenticateUserCredentialsAsync(SppCredentials credentials, Guid customerId, Guid assetId)
        {
            ThrowIfInvalidIdentityOrSecret(credentials);
            return await AuthenticateUserCredentialsAsync(credentials, customerId, assetId, false);
        }

        /// <summary>
        /// PIN login with no card claim; only PinCode is read from the credentials.
        /// </summary>
        public async Task<AccessToken> AuthenticateUserUsingPinAsync(SppCredentials credentials, Guid customerId, Guid assetId)
        {
            ThrowIfInvalidPin(credentials);
            return await AuthenticateUserCredentialsAsync(credentials, customerId, assetId, true);
        }

        /// <summary>
        /// Unlike the password and PIN paths, an error result raises no exception here; it goes on
        /// to UpdateFromAuthenticationResult and ToAccessToken, and its only other effect is the
        /// log line written in AuthenticateUsingCardAsync.
        /// </summary>
        public async Task<AccessToken> AuthenticateCardAsync(SppCredentials credentials, Guid customerId, Guid assetId)
        {
            _logger.Runtime.Log(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{nameof(AuthenticateCardAsync)}] asset Id = [{assetId}]");
            ThrowIfInvalidCardId(credentials);

            var result = await AuthenticateUsingCardAsync(credentials.CardId, customerId, assetId);
            credentials.UpdateFromAuthenticationResult(result);

            return result.ToAccessToken();
        }

        /// <summary>
        /// Takes a bare card id and leaves no credentials object changed; when the result reports
        /// NeedAccountSelection the caller gets null instead of a token.
        /// </summary>
        public async Task<AccessToken> GetAccessTokenForCardAsync(string cardId, Guid customerId, Guid assetId)
        {
            _logger.Runtime.Log(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{nameof(GetAccessTokenForCardAsync)}] device Id = [{assetId}]");
            if (string.IsNullOrEmpty(cardId))
            {
                _logger.Runtime.LogError(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{nameof(GetAccessTokenForCardAsync)}] Card Id was null.");
                // An empty card id also lands here, and the exception carries no parameter name.
                throw new ArgumentNullException();
            }

            var result = await AuthenticateUsingCardAsync(cardId, customerId, assetId);
            return result.NeedAccountSelection() ? null : result.ToAccessToken();
        }

        /// <summary>
        /// Only an AccessTokenResponse carries the raw token string; null, any other AccessToken
        /// type or an empty token all end in ArgumentNullException.
        /// </summary>
        public async Task<SppCredentials> GetCredentialsFromAccessTokenAsync(AccessToken accessToken, Guid assetId)
        {
            var accessTokenToUse = (accessToken as AccessTokenResponse)?.AccessToken;
            if (string.IsNullOrEmpty(accessTokenToUse))
            {
                throw new ArgumentNullException();
            }

            // The two checkpoints bracket the remote user info call, keyed by asset id, so
            // profiling shows how long the lookup took.
            _profilingService.RecordCheckpoint(assetId.ToString(), Category.AuthTokenProcessing, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(GetCredentialsFromAccessTokenAsync)}] Getting access token claims.");
            var result = await _authClient.LoadUserInfo(accessTokenToUse);
            _profilingService.RecordCheckpoint(assetId.ToString(), Category.AuthTokenProcessing, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(GetCredentialsFromAccessTokenAsync)}] Done getting access token claims.");

            if (result.IsError)
            {
                // Every user info failure, whatever its cause, is reported as the same invalid
                // access token code.
                throw new ValidationException(ErrorCodes.ErrorInvalidAccessToken);
            }

            // A new object is filled, so the token's claims do not mix with any earlier
            // credentials.
            var credentials = _createUserInfo();
            credentials.UpdateFromUserInfoResult(result);

            return credentials;
        }

        public async Task<ClaimsIdentity> GetClaimsIdentityAsync(AccessToken accessToken, Guid assetId)
        {
            if (string.IsNullOrEmpty((accessToken as AccessTokenResponse)?.AccessToken))
            {
                throw new ArgumentNullException();
            }

            _profilingService.RecordCheckpoint(assetId.ToString(), Category.AuthTokenProcessing, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(GetClaimsIdentityAsync)}] Getting access token claims.");
            // The direct cast cannot fail here because the check above already rejected anything
            // that is not an AccessTokenResponse with a token.
            var result = await _authClient.LoadUserInfo(((AccessTokenResponse)accessToken).AccessToken);
            _profilingService.RecordCheckpoint(assetId.ToString(), Category.AuthTokenProcessing, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(GetClaimsIdentityAsync)}] Done getting access token claims.");

            if (result.IsError)
            {
                throw new ValidationException(ErrorCodes.ErrorInvalidAccessToken);
            }

            // Returns the principal's first identity, or null if it has none; any further
            // identities are dropped.
            return result.Principal.Identities.FirstOrDefault();
        }

        /// <summary>
        /// Rejects a null or empty PinCode; CallerMemberName fills in the public method's name for
        /// the log prefix. A null credentials object is not checked and fails on the property read.
        /// </summary>
        private void ThrowIfInvalidPin(SppCredentials credentials, [CallerMemberName] string callingMethodName = null)
        {
            if (string.IsNullOrEmpty(credentials.PinCode))
            {
                _logger.Runtime.LogError(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{callingMethodName}] Card Id was null.");
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Rejects a null or empty CardId, with the same caller-name logging as the other checks.
        /// </summary>
        private void ThrowIfInvalidCardId(SppCredentials credentials, [CallerMemberName] string callingMethodName = null)
        {
            if (string.IsNullOrEmpty(credentials.CardId))
            {
                _logger.Runtime.LogError(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{callingMethodName}] Card Id was null.");
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Username is checked before password, so when both are empty only the username message is
        /// logged before the throw.
        /// </summary>
        private void ThrowIfInvalidIdentityOrSecret(SppCredentials credentials, [CallerMemberName] string callingMethodName = null)
        {
            if (string.IsNullOrEmpty(credentials.Username))
            {
                _logger.Runtime.LogError(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{callingMethodName}] Username was null.");
                throw new ArgumentNullException();
            }

            if (string.IsNullOrEmpty(credentials.Password))
            {
                _logger.Runtime.LogError(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{callingMethodName}] Password was null.");
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Logs an error result at normal level, not error level, including the raw response;
        /// source is the calling helper's name through CallerMemberName.
        /// </summary>
        private void LogAuthenticationErrorIfNeeded(AuthenticationResult result, [CallerMemberName] string source = "")
        {
            if (result.IsError)
            {
                _logger.Runtime.Log(Constants.Vendor.HP,
                                    $"{source} failed. Description: [{result.ErrorDescription}] Raw response: [{result.Raw}]");
            }
        }

        /// <summary>
        /// Shared by AuthenticateCardAsync and GetAccessTokenForCardAsync; its checkpoint text
        /// always names AuthenticateCardAsync, whichever caller came in.
        /// </summary>
        private async Task<AuthenticationResult> AuthenticateUsingCardAsync(string card, Guid customerId, Guid assetId)
        {
            _profilingService.RecordCheckpoint(assetId.ToString(), Category.Authentication, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(AuthenticateCardAsync)}] Authenticating card.");
            var result = await _authClient.AuthenticateCardAsync(
                customerId,
                card,
                scopes: userScopes,
                additionalBodyParameters: new { UserLocation = _authClient.ForwardedFor(assetId.ToString(), "mfp") });

            _profilingService.RecordCheckpoint(assetId.ToString(), Category.Authentication, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(AuthenticateCardAsync)}] Done authenticating card.");
            LogAuthenticationErrorIfNeeded(result);

            return result;
        }

        /// <summary>
        /// Both registration modes need a card id, checked before any remote call, so a missing
        /// card fails fast without a profiling checkpoint.
        /// </summary>
        private async Task<AccessToken> RegisterCardAsync(SppCredentials credentials, Guid customerId, Guid assetId, bool shouldRegisterUsingPin)
        {
            _logger.Runtime.Log(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{nameof(RegisterCardAsync)}] asset Id = [{assetId}]  shouldRegisterUsingPin: {shouldRegisterUsingPin}");

            ThrowIfInvalidCardId(credentials);

            try
            {
                var result = await RegisterCardWithIdentityServiceAsync(
                    credentials,
                    customerId,
                    assetId,
                    shouldRegisterUsingPin
                );

                if (result.IsError)
                {
                    // For example, a PIN registration that fails with the LDAP connection error
                    // reaches the caller as a network error, not as wrong credentials.
                    if (result.Error == Constants.Error.LDAPConnectionError)
                    {
                        throw new ValidationException(ErrorCodes.ErrorNetwork);
                    }

                    // Every other error, including a wrong PIN, is reported with the invalid
                    // username or password code.
                    throw new InvalidCredentialException(ErrorCodes.ErrorInvalidUserPass);
                }

                credentials.UpdateFromAuthenticationResult(result);
                return result.ToAccessToken();
            }
            catch (InvalidCredentialException)
            {
                // Bad credentials are rethrown with no error log entry; other exceptions, such as
                // one from the client call, go to the handler below, which logs and then rethrows.
                throw;
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Constants.Vendor.HP, ex, $"Exception caught in [{nameof(SppAuthenticationService)}.{nameof(RegisterCardAsync)}]");
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        private async Task<AuthenticationResult> RegisterCardWithIdentityServiceAsync(
            SppCredentials credentials,
            Guid customerId,
            Guid assetId,
            bool shouldRegisterUsingPin)
        {
            _profilingService.RecordCheckpoint(assetId.ToString(), Category.Registration, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(RegisterCardWithIdentityServiceAsync)}] Registering card.");
            // The card claim is built before the mode is chosen, so both the PIN and the password
            // login carry the card id to be registered.
            var claims = new ClaimsCollection().AddCardAuthentication(_authClient, credentials.CardId);

            AuthenticationResult result;

            if (shouldRegisterUsingPin)
            {
                // PIN mode sends only the PIN with the card claim; username and password are not
                // sent.
                result = await _authClient.AuthenticatePinCodeAsync(
                    customerId,
                    credentials.PinCode,
                    claims,
                    scopes: userScopes,
                    additionalBodyParameters: new { UserLocation = _authClient.ForwardedFor(assetId.ToString(), "mfp") });
            }
            else
            {
                // Password mode sends username and password with the card claim; the PIN is not
                // sent.
                result = await _authClient.AuthenticateWithIdentityAndSecretAsync(
                    customerId,
                    credentials.Username,
                    credentials.Password,
                    claims,
                    scopes: userScopes,
                    additionalBodyParameters: new { UserLocation = _authClient.ForwardedFor(assetId.ToString(), "mfp") });
            }

            _profilingService.RecordCheckpoint(assetId.ToString(), Category.Registration, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.{nameof(RegisterCardWithIdentityServiceAsync)}] Done registering card.");
            LogAuthenticationErrorIfNeeded(result);

            return result;
        }

        /// <summary>
        /// Same error mapping and in-place update as registration, but no card claim is sent and no
        /// card id is required.
        /// </summary>
        private async Task<AccessToken> AuthenticateUserCredentialsAsync(
            SppCredentials credentials,
            Guid customerId,
            Guid assetId,
            bool shouldUsePin)
        {
            _logger.Runtime.Log(Constants.Vendor.HP, $"[{nameof(SppAuthenticationService)}.{nameof(AuthenticateUserCredentialsAsync)}]");

            try
            {
                AuthenticationResult result;

                result = await AuthenticateWithIdentityService(
                    credentials,
                    customerId,
                    assetId,
                    shouldUsePin
                );

                if (result.IsError)
                {
                    if (result.Error == Constants.Error.LDAPConnectionError)
                    {
                        throw new ValidationException(ErrorCodes.ErrorNetwork);
                    }

                    throw new InvalidCredentialException(ErrorCodes.ErrorInvalidUserPass);
                }

                credentials.UpdateFromAuthenticationResult(result);
                return result.ToAccessToken();
            }
            catch (InvalidCredentialException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Only presence flags are logged, never the values; because the test is a null
                // check, an empty string counts as present, though the public wrappers already
                // reject empty values for the mode they use.
                _logger.Runtime.LogError(
                    Constants.Vendor.HP,
                    ex,
                    $"Exception caught in [{nameof(SppAuthenticationService)}.{nameof(AuthenticateUserCredentialsAsync)}] logging " +
                            $"in user. Have username: {credentials?.Username != null}. Have password: {credentials?.Password != null} " +
                            $"shouldUsePin: {shouldUsePin} Have pin: {credentials?.PinCode != null}");

                throw;
            }
        }

        /// <summary>
        /// Its checkpoints and log lines are labeled AuthenticateWithIdentityAndSecretAsync, so
        /// that text, not this method's name, is what appears in profiling and runtime logs.
        /// </summary>
        private async Task<AuthenticationResult> AuthenticateWithIdentityService(
            SppCredentials credentials,
            Guid customerId,
            Guid assetId,
            bool shouldUsePin)
        {
            _profilingService.RecordCheckpoint(assetId.ToString(), Category.Authentication, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.AuthenticateWithIdentityAndSecretAsync] Authenticating with credentials. " +
                $"shouldUsePin: {shouldUsePin}");
            _logger.Runtime.Log(Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.AuthenticateWithIdentityAndSecretAsync] Attempting to log in with credentials. shouldUsePin: {shouldUsePin}");

            AuthenticationResult result;

            if (shouldUsePin)
            {
                // PIN login without claims; compare with the registration path, which adds the
                // card claim to the same call.
                result = await _authClient.AuthenticatePinCodeAsync(
                    customerId,
                    credentials.PinCode,
                    scopes: userScopes,
                    additionalBodyParameters: new { UserLocation = _authClient.ForwardedFor(assetId.ToString(), "mfp") });
            }
            else
            {
                result = await _authClient.AuthenticateWithIdentityAndSecretAsync(
                    customerId,
                    credentials.Username,
                    credentials.Password,
                    scopes: userScopes,
                    additionalBodyParameters: new { UserLocation = _authClient.ForwardedFor(assetId.ToString(), "mfp") });
            }

            _profilingService.RecordCheckpoint(assetId.ToString(), Category.Authentication, Constants.Vendor.HP,
                $"[{nameof(SppAuthenticationService)}.AuthenticateWithIdentityAndSecretAsync] Done authenticating with credentials.");
            LogAuthenticationErrorIfNeeded(result);

            return result;
        }
    }
}
