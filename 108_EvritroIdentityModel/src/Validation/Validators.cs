/*
 * Provides three checks used around sign-in: whether a token endpoint's answer carries a usable
 * access token, what claims an identity token holds, and whether a string is a bare email address.
 * Each sits behind its own interface. The token response check reports failure as a message, the
 * identity token check by throwing, and the email check as a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using global::IdentityModel.Client;
using Newtonsoft.Json.Linq;

namespace Evritro.IdentityModel.Validation
{
    public interface ITokenResponseValidator
    {
        /// <summary>The reason the answer is not usable, or null.</summary>
        Task<string> ValidateAsync(TokenResponse response);
    }

    public interface IIdentityTokenValidator
    {
        /// <summary>The identity token's claims; throws ValidationException for an unusable token.</summary>
        Task<ClaimsPrincipal> ValidateAsync(string identityToken);
    }

    public interface IEmailAddressValidator
    {
        bool IsValid(string emailAddress);
    }

    /// <summary>A token answer must carry a bearer access token.</summary>
    public class TokenResponseValidator : ITokenResponseValidator
    {
        public Task<string> ValidateAsync(TokenResponse response)
        {
            if (string.IsNullOrEmpty(response.AccessToken))
                return Task.FromResult("The token response holds no access token.");
            // An absent token type is accepted. Otherwise it must be Bearer in any letter case, so
            // "bearer" passes and "mac" yields the message.
            if (!string.IsNullOrEmpty(response.TokenType) && !"Bearer".Equals(response.TokenType, StringComparison.OrdinalIgnoreCase))
                return Task.FromResult($"Unexpected token type '{response.TokenType}'.");
            // Null tells the caller the response is usable.
            return Task.FromResult<string>(null);
        }
    }

    /// <summary>
    /// Reads the claims of an identity token (a JWT) that came straight from the token endpoint
    /// over TLS, so its signature is not checked again (OpenID Connect Core 3.1.3.7); an expired
    /// token is refused.
    /// </summary>
    public class IdentityTokenValidator : IIdentityTokenValidator
    {
        private readonly IClock _clock;

        public IdentityTokenValidator() : this(new Clock())
        {
        }

        public IdentityTokenValidator(IClock clock)
        {
            _clock = clock;
        }

        public Task<ClaimsPrincipal> ValidateAsync(string identityToken)
        {
            // Only the second segment, the payload, is read, so a token with a header and payload
            // but no signature segment still passes the length check.
            var parts = identityToken.Split('.');
            if (parts.Length < 2)
                throw new ValidationException("The identity token is not a JWT.");

            var payload = JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(parts[1])));
            // A missing exp claim means no expiry check at all.
            var expires = payload["exp"]?.Value<long?>();
            // A token whose exp equals the current instant still passes; with exp 1000, it is
            // refused once the clock reads past 1000 seconds.
            if (expires.HasValue && DateTimeOffset.FromUnixTimeSeconds(expires.Value) < _clock.UtcNow)
                throw new ValidationException("The identity token has expired.");

            // Each JSON property becomes a claim named after it. An array gives one claim per
            // element, so "aud": ["a", "b"] yields two aud claims, and numbers or nested objects
            // become their JSON text.
            var claims = payload.Properties().SelectMany(p => p.Value is JArray array
                ? array.Select(v => new Claim(p.Name, v.ToString()))
                : new[] { new Claim(p.Name, p.Value.ToString()) });
            // A non-empty authentication type marks the identity as authenticated.
            return Task.FromResult(new ClaimsPrincipal(new ClaimsIdentity(claims, "Bearer")));
        }

        private static byte[] FromBase64Url(string value)
        {
            var base64 = value.Replace('-', '+').Replace('_', '/');
            // Restores the padding that base64url drops: a 10-character segment gets (4 - 10 % 4)
            // % 4 = 2 '=' characters, and a 12-character one gets none. A length of 4n + 1 cannot
            // be valid base64 and throws FormatException.
            return Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }
    }

    public class EmailAddressValidator : IEmailAddressValidator
    {
        public bool IsValid(string emailAddress)
        {
            if (string.IsNullOrWhiteSpace(emailAddress))
                return false;
            try
            {
                return new MailAddress(emailAddress).Address == emailAddress.Trim();
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
