using IdentityModel.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Claims;

namespace Evritro.IdentityModel.Models
{
    /// <summary>
    /// Represents a OTP token claim response.  This response is used when issued a otp-token
    /// grant request with the appropriate attributes to generate a new otp token.
    /// </summary>
    public class OtpClaimResponse : Response
    {
        /// <summary>
        /// Claims are only read on success; on an error they stay null.
        /// </summary>
        public OtpClaimResponse(string raw)
            : base(raw)
        {
            // Checked before the body is parsed, so an error body never turns into claims.
            if (IsError)
            {
                // Leaves Claims null so error bodies are not read as claims.
                return;
            }

            // Each top-level JSON field becomes a claim, listed once so it can be enumerated
            // repeatedly.
            Claims = Json.ToClaims().ToList();
        }

        /// <summary>
        /// Exception and status forms never fill Claims.
        /// </summary>
        public OtpClaimResponse(Exception exception)
            : base(exception)
        {
        }

        /// <summary>
        /// Built from a non-success HTTP status and its body.
        /// </summary>
        public OtpClaimResponse(HttpStatusCode statusCode, string reason, string content) : base(statusCode, reason, content)
        {
        }

        /// <summary>
        /// Null unless built from a raw body that was not an error.
        /// </summary>
        public IEnumerable<Claim> Claims { get; }

        /// <summary>
        /// Null when the body has no description.
        /// </summary>
        public string ErrorDescription => this.TryGet("error_description");
    }
}
