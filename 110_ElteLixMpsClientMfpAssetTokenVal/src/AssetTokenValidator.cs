/*
 * Checks a Basic auth header in two steps: the injected parser splits it into parts, then the
 * password part goes to the injected access token authenticator. The code blocks on the
 * authenticator's result. A parsing failure or an authenticator error result is raised as a new
 * exception. The method returns normally only when both steps succeed.
 */
using Evritro.IdentityModel;
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;
using System;
using System.Runtime.CompilerServices;

namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    public class AssetTokenValidator : IAssetTokenValidator
    {
        public AssetTokenValidator(IBasicAuthHeaderParser basicAuthHeaderParser, IAccessTokenAuthenticator accessTokenAuthenticator)
        {
            _accessTokenAuthenticator = accessTokenAuthenticator;
            _basicAuthHeaderParser = basicAuthHeaderParser;
        }

        public void ValidateBasicAuthHeader(string basicAuthHeader)
        {
            IBasicAuthHeaderParserResponse basicAuthResponse;

            try
            {
                basicAuthResponse = _basicAuthHeaderParser.ParseBasicAuthHeader(basicAuthHeader);
            }
            catch (Exception e)
            {
                // Only the parser exception's message is carried into the new exception.
                throw GetException("Invalid header: " + e.Message);
            }

            // GetAwaiter().GetResult() blocks the calling thread and rethrows a faulted task's
            // exception directly, not wrapped in an AggregateException.
            var authResult = _accessTokenAuthenticator.AuthenticateAsync(basicAuthResponse.Password).GetAwaiter().GetResult();

            if (authResult.IsError)
            {
                throw GetException("AuthenticateAsync falied because: " + authResult.ErrorDescription);
            }
        }

        private Exception GetException(string errorMessage, [CallerMemberName] string methodName = null)
        {
            // "GetType" is literal text here, not a call; the compiler fills methodName, giving
            // e.g. "[GetType.ValidateBasicAuthHeader] Invalid header: ...".
            return new Exception($"[GetType.{methodName}] " + errorMessage);
        }

        private readonly IAccessTokenAuthenticator _accessTokenAuthenticator;
        private readonly IBasicAuthHeaderParser _basicAuthHeaderParser;
    }
}
