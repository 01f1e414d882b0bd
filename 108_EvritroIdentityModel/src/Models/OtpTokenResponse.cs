using IdentityModel.Client;
using System;
using System.Net;

namespace Evritro.IdentityModel.Models
{
    /// <summary>
    /// Represents a OTP token response.  This response is used when issued a otp-token
    /// grant request with the appropriate attributes to generate a new otp token.
    /// </summary>
    public class OtpTokenResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OtpTokenResponse"/> class.
        /// </summary>
        /// <param name="raw">Returns an instance of a the OTP token response from a raw string.</param>
        public OtpTokenResponse(string raw)
            : base(raw)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OtpTokenResponse"/> class.
        /// </summary>
        /// <param name="exception">Returns an instance of a the OTP Token Response from an exception.</param>
        public OtpTokenResponse(Exception exception)
            : base(exception)
        {
        }

        /// <summary>
        /// Gets the OTP token (as a compact string for the embedded URL on the GUI).
        /// </summary>
        public string OtpToken => this.TryGet("otp_token");

        /// <summary>
        /// Built from an HTTP status, reason and body.
        /// </summary>
        public OtpTokenResponse(HttpStatusCode statusCode, string reason, string content) : base(statusCode, reason, content)
        {
        }

        /// <summary>
        /// Gets the token type.
        /// </summary>
        public string TokenType => this.TryGet("token_type");

        /// <summary>
        /// Null when the body has no description.
        /// </summary>
        public string ErrorDescription => this.TryGet("error_description");

        /// <summary>
        /// Gets the expires in.
        /// </summary>
        public long ExpiresIn
        {
            // Returns 0 rather than throwing, so callers cannot tell a missing value from a
            // malformed one.
            get
            {
                string expiresIn = this.TryGet("expires_in");
                // A missing field means no lifetime.
                if (expiresIn is null)
                {
                    // Zero also stands for a missing field.
                    return 0L;
                }

                // A value that is not a whole number, or is too large for a long, counts as 0.
                if (!long.TryParse(expiresIn, out long value))
                {
                    return 0L;
                }

                // Seconds until the token expires.
                return value;
            }
        }
    }
}
