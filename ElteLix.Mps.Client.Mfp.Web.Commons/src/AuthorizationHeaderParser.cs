/*
 * Pulls a bearer token from a request's Authorization header, read from either a raw header
 * dictionary or typed HttpRequestHeaders. Both TryRetrieveTokenFromHeader overloads end in
 * TokenOf, which requires the Bearer scheme and a non-blank token and throws ApplicationException
 * otherwise. GetBearerTokenFromAuthorizationHeader never throws and gives null instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;

namespace ElteLix.Mps.Client.Mfp.Web.Commons.Interface
{
    /// <summary>Reads the bearer token of a request's Authorization header.</summary>
    public interface IAuthorizationHeaderParser
    {
        /// <summary>The token; throws ApplicationException when the request carries none.</summary>
        string TryRetrieveTokenFromHeader(IDictionary<string, IEnumerable<string>> headers);

        /// <summary>The token; throws ApplicationException when the request carries none.</summary>
        string TryRetrieveTokenFromHeader(HttpRequestHeaders headers);

        /// <summary>The bearer token; null when the request carries none.</summary>
        string GetBearerTokenFromAuthorizationHeader(HttpRequestHeaders headers);
    }
}

namespace ElteLix.Mps.Client.Mfp.Web.Commons.Implementation
{
    public class AuthorizationHeaderParser : IAuthorizationHeaderParser
    {
        private const string BearerScheme = "Bearer";

        public string TryRetrieveTokenFromHeader(IDictionary<string, IEnumerable<string>> headers)
        {
            // The header name is found ignoring case, because the dictionary's own key comparison
            // may be case-sensitive.
            var key = headers?.Keys.FirstOrDefault(k => k.Equals("Authorization", StringComparison.OrdinalIgnoreCase));
            // Only the first value of the header is read.
            var value = key == null ? null : headers[key]?.FirstOrDefault();
            // A value that does not parse as an authentication header is treated like a missing
            // header.
            if (value == null || !AuthenticationHeaderValue.TryParse(value, out var header))
                throw new ApplicationException("No Authorization header in request.");
            return TokenOf(header);
        }

        public string TryRetrieveTokenFromHeader(HttpRequestHeaders headers)
        {
            if (headers?.Authorization == null)
                throw new ApplicationException("No Authorization header in request.");
            return TokenOf(headers.Authorization);
        }

        /// <summary>
        /// Null headers, a missing Authorization header or another scheme such as Basic give null;
        /// a Bearer header without a parameter also gives null, from Parameter.
        /// </summary>
        public string GetBearerTokenFromAuthorizationHeader(HttpRequestHeaders headers) =>
            BearerScheme.Equals(headers?.Authorization?.Scheme, StringComparison.OrdinalIgnoreCase) ? headers.Authorization.Parameter : null;

        private static string TokenOf(AuthenticationHeaderValue header)
        {
            // "Bearer abc" and "bearer abc" both yield "abc" because the scheme is compared
            // ignoring case; "Basic abc" or "Bearer" alone throws.
            if (!BearerScheme.Equals(header.Scheme, StringComparison.OrdinalIgnoreCase) || string.IsNullOrWhiteSpace(header.Parameter))
                throw new ApplicationException("The Authorization header holds no bearer token.");
            return header.Parameter;
        }
    }
}
