/*
 * Builds the pre- and post-prompt authentication results: each Construct method starts from the
 * same default authentication info, switches on the incoming result code, and fills the user info
 * either with a fixed unauthenticated identity or with the signed-in user's name, email and access
 * token. Both methods share the two private helpers, which write into the two key-value slots that
 * CreateDefaultAuthInfo allocates, so the default object must exist before either helper runs.
 * Failures inside the switch are logged rather than thrown, and both methods return true on every
 * path.
 */
namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Implementation
{
    using System;

    using Interface;
    using Mps.Client.Mfp.Constants;
    using Mps.Client.Mfp.Interfaces;
    using OXPd.Common;
    using OXPd.Domain.Security;
    using OXPd.Service.AuthenticationAgent;
    using Evritro.IdentityModel.Validation;
    using Evritro.Mfp.Services.Lib.Session;
    using Resources.Auth;

    public class PromptResultProvider : IPromptResultProvider
    {
        private readonly ILogProvider _logger;
        private readonly IEmailAddressValidator _emailValidator;

        /// <summary>
        /// Both dependencies are stored without checks; the logger is used only when building a
        /// result throws or an email address is replaced, and the validator only on the success
        /// paths.
        /// </summary>
        public PromptResultProvider(ILogProvider logger, IEmailAddressValidator emailValidator)
        {
            _logger = logger;
            _emailValidator = emailValidator;
        }

        public bool ConstructPrePromptResult(PrePromptResultDetails prePromptResultDetails, string serverContextId, out GetPrePromptResult getPrePromptResult)
        {
            // Starts as a failure with no result, but every path below overwrites it, including
            // the path after an exception.
            getPrePromptResult = new GetPrePromptResult { Success = false, ErrorMessage = string.Empty, PrePromptResult = null };
            // Built outside the try so it still exists for the assignments after the catch; the
            // result code is copied through unchanged.
            var result = new PrePromptResult
            {
                authenticationInfo = CreateDefaultAuthInfo(),
                resultCode = prePromptResultDetails.PrePromptResultCode,
            };

            try
            {
                // The Success branch can throw on a null session, user or token; the catch below
                // turns that into a logged error.
                var authSessionSession = HpSession.Convert(prePromptResultDetails.Session);

                // Convert above runs for every code, so if it throws no branch runs and the result
                // keeps its default auth info with no failure message.
                switch (prePromptResultDetails.PrePromptResultCode)
                {
                    case PrePromptResultCode.ReleaseAllPrintJobs:
                        SetDeferredAuthInfo(result.authenticationInfo.authenticatedUserInfo);

                        // The print-release outcome is reported through failureMessage while
                        // authentication itself stays deferred.
                        result.failureMessage = prePromptResultDetails.ReleaseAllPrintJobsResult.PrintActionResult;
                        break;

                    case PrePromptResultCode.Continue:
                        SetDeferredAuthInfo(result.authenticationInfo.authenticatedUserInfo);

                        result.failureMessage = GlobalResource.PRE_PROMPT_CONTINUE;
                        break;

                    case PrePromptResultCode.Error:
                        SetDeferredAuthInfo(result.authenticationInfo.authenticatedUserInfo);

                        // A null UserDetailsResult throws here and is caught, leaving
                        // failureMessage unset but the deferred identity already written.
                        result.failureMessage = prePromptResultDetails.UserDetailsResult.ErrorMessage;
                        break;

                    case PrePromptResultCode.Success:
                        // The display name comes from UserDetailsResult.User.Alias, and the
                        // username falls back to the raw session's username when the card id is
                        // null, empty or whitespace, e.g. CardId "  " yields
                        // Session.User.Username. Arguments are evaluated before the call, so if
                        // any of them throws, userInfo is left as it was.
                        SetSuccessAuthInfo(
                            result.authenticationInfo.authenticatedUserInfo,
                            prePromptResultDetails.UserDetailsResult.User.Alias,
                            prePromptResultDetails.UserDetailsResult.User.EmailAddress,
                            string.IsNullOrWhiteSpace(prePromptResultDetails.CardId) ? prePromptResultDetails.Session.User.Username : prePromptResultDetails.CardId,
                            null,
                            authSessionSession.User.AccessToken.AccessToken);

                        // The same access token goes into both the opaque token and the second
                        // key-value pair, replacing the default opaque value.
                        result.authenticationInfo.opaqueAuthenticationToken = authSessionSession.User.AccessToken.AccessToken;
                        result.failureMessage = GlobalResource.AUTHENTICATION_SUCCEEDED;
                        break;

                    default:
                        SetDeferredAuthInfo(result.authenticationInfo.authenticatedUserInfo);

                        result.failureMessage = GlobalResource.DEFAULT_ERROR_MESSAGE;
                        break;
                }
            }
            catch (Exception exception)
            {
                _logger.Runtime.LogError(Vendor.Unknown, $"Unable to construct pre-prompt result.  Error=[{exception.Message}]");
            }

            // Runs whether or not the switch threw, so the caller receives Success true with
            // whatever the result held at the point of failure.
            getPrePromptResult.Success = true;
            getPrePromptResult.ErrorMessage = string.Empty;
            getPrePromptResult.PrePromptResult = result;

            return true;
        }

        public bool ConstructPostPromptResult(PostPromptResultDetails postPromptResultDetails, out GetPostPromptResult getPostPromptResult)
        {
            // Unlike the pre-prompt path, this default is kept if anything in the try throws: the
            // caller then gets Success false and a null result, while the method still returns
            // true.
            getPostPromptResult = new GetPostPromptResult { Success = false, ErrorMessage = string.Empty, PostPromptResult = null };

            try
            {
                var result = new PostPromptResult
                {
                    authenticationInfo = CreateDefaultAuthInfo(),
                    resultCode = postPromptResultDetails.PostPromptResultCode,
                };

                // Converted before the switch, so a conversion failure aborts every code,
                // including Cancel.
                var authSessionSession = HpSession.Convert(postPromptResultDetails.Session);

                switch (postPromptResultDetails.PostPromptResultCode)
                {
                    case PostPromptResultCode.Cancel:
                        SetDeferredAuthInfo(result.authenticationInfo.authenticatedUserInfo);

                        result.failureMessage = GlobalResource.AUTH_CANCELED;
                        break;

                    case PostPromptResultCode.Error:
                        SetDeferredAuthInfo(result.authenticationInfo.authenticatedUserInfo);

                        result.failureMessage = postPromptResultDetails.UserDetailsResult.ErrorMessage;
                        break;

                    case PostPromptResultCode.Success:
                        // Unlike the pre-prompt path this uses IsNullOrEmpty, so a whitespace-only
                        // card id such as " " is passed as the username instead of falling back to
                        // the session username.
                        var username = string.IsNullOrEmpty(postPromptResultDetails.CardId)
                                        ? authSessionSession.User.Username
                                        : postPromptResultDetails.CardId;
                        // Display name and email come from the converted session user rather than
                        // from UserDetailsResult.
                        SetSuccessAuthInfo(
                            result.authenticationInfo.authenticatedUserInfo,
                            authSessionSession.User.DisplayName,
                            authSessionSession.User.EmailAddress,
                            username,
                            null,
                            authSessionSession.User.AccessToken.AccessToken);

                        result.authenticationInfo.opaqueAuthenticationToken = authSessionSession.User.AccessToken.AccessToken;
                        result.failureMessage = GlobalResource.AUTHENTICATION_SUCCEEDED;
                        break;

                    default:
                        SetDeferredAuthInfo(result.authenticationInfo.authenticatedUserInfo);

                        result.failureMessage = GlobalResource.DEFAULT_ERROR_MESSAGE;
                        break;
                }

                // Reached only when the switch completed; the catch leaves the failure default in
                // place.
                getPostPromptResult.Success = true;
                getPostPromptResult.ErrorMessage = string.Empty;
                getPostPromptResult.PostPromptResult = result;
            }
            catch (Exception exception)
            {
                _logger.Runtime.LogError(Vendor.Unknown, $"Unable to construct post-prompt result.  Error=[{exception.Message}]");
            }

            return true;
        }

        /// <summary>
        /// Create an authentication info object for a pre- or post-prompt result.
        /// </summary>
        /// <returns>an authentication info object</returns>
        private AuthenticationInfo CreateDefaultAuthInfo()
        {
            // A new object per call, with network authentication and exactly two empty key-value
            // entries; both Set helpers index slots 0 and 1 directly, so shrinking this array
            // would make them throw.
            var authInfo = new AuthenticationInfo
            {
                password = "Password",
                opaqueAuthenticationToken = "Opaque Authentication Token",
                browserCookie = "MyCookieName=My Cookie Value",
                authenticatedUserInfo = new AuthenticatedUserInfo
                {
                    authenticationType = AuthenticationType.NetworkAuthentication,
                    exchangeMailboxUri = null,
                    fullyQualifiedUserName = "FullyQualifiedUserName",
                    keyValuePairs = new KeyValuePair[2]
                    {
                        new KeyValuePair(),
                        new KeyValuePair()
                    },
                    ndsContext = null,
                    ndsTreeName = null,
                    homeFolderPath = null,
                    sidString = "Sid",
                    userDomain = "Domain",
                    ldapBindUser = null,
                    userPrincipalName = null,
                    sAMAccountName = null
                },
                userOverrides = new UserOverrides
                {
                    faxBillingCode = "Overridden"
                },
                userPreferences = new UserPreferences
                {
                    languageCode = null,
                    autoLaunchAppAccessPointId = null
                }
            };

            return authInfo;
        }

        /// <summary>
        /// Set auth info to indicate authentication should be deferred.
        /// </summary>
        /// <param name="userInfo">the user info to set</param>
        private void SetDeferredAuthInfo(AuthenticatedUserInfo userInfo)
        {
            // Fixed identity for every non-success code; slot 0 flags UI-initiated authentication
            // as the string "True", slot 1 carries no token, and homeFolderPath stays null from
            // the default.
            userInfo.displayName = "unauthenticatedUser";
            userInfo.emailAddress = "email@email.com";
            userInfo.userName = "unauthenticatedUser";
            userInfo.keyValuePairs[0].key = "UiInitiatedAuthentication";
            userInfo.keyValuePairs[0].valueString = true.ToString();
            userInfo.keyValuePairs[1].key = "beaconAccessToken.AccessToken";
            userInfo.keyValuePairs[1].valueString = null;
        }

        /// <summary>
        /// Set auth info to indicate an authentication success.
        /// </summary>
        /// <param name="userInfo">the user info to set</param>
        /// <param name="displayName">the authenticated user's display name</param>
        /// <param name="emailAddress">the authenticated user's email address</param>
        /// <param name="userName">the authenticated user's username</param>
        /// <param name="homeFolder">the authenticated user's home folder</param>
        /// <param name="beaconAccessToken">the authenticated user's access token</param>
        private void SetSuccessAuthInfo(
            AuthenticatedUserInfo userInfo,
            string displayName,
            string emailAddress,
            string userName,
            string homeFolder,
            string beaconAccessToken)
        {
            // A null or empty display name becomes a single space rather than staying empty.
            userInfo.displayName = string.IsNullOrEmpty(displayName) ? " " : displayName;
            // A rejected address becomes null and an accepted one is trimmed; only a rejected
            // non-null input is logged, since trimming alone never makes the two sides differ and
            // a null input ends as null either way.
            var emailAddressToUse = _emailValidator.IsValid(emailAddress) ? emailAddress?.Trim() : null;
            if (emailAddress?.Trim() != emailAddressToUse)
            {
                _logger.Runtime.Log(Vendor.Unknown, $"email address was [{emailAddress}] and is being set to [{emailAddressToUse}]");
            }

            userInfo.emailAddress = emailAddressToUse;
            userInfo.userName = userName;
            userInfo.homeFolderPath = homeFolder;
            userInfo.keyValuePairs[0].key = "UiInitiatedAuthentication";
            userInfo.keyValuePairs[0].valueString = true.ToString();
            userInfo.keyValuePairs[1].key = "beaconAccessToken.AccessToken";
            // An empty token is stored as null, matching the deferred case.
            userInfo.keyValuePairs[1].valueString = string.IsNullOrEmpty(beaconAccessToken) ? null : beaconAccessToken;
        }
    }
}
