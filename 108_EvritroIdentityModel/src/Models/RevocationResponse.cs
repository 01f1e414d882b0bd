using IdentityModel.Client;
using System;
using System.Net;

namespace Evritro.IdentityModel.Models
{
    /// <summary>
    /// Represents a revocationresponse.
    /// </summary>
    public class RevocationResponse : Response
    {
        /// <summary>
        /// Success response with status 200 and no body, so Json and ErrorDescription are null.
        /// </summary>
        public RevocationResponse()
             : base(HttpStatusCode.OK, "OK", null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationResponse"/> class.
        /// </summary>
        /// <param name="raw">The raw.</param>
        public RevocationResponse(string raw)
            : base(raw)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationResponse"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public RevocationResponse(Exception exception)
            : base(exception)
        {
        }

        /// <summary>
        /// Built from an HTTP status, reason and body.
        /// </summary>
        public RevocationResponse(HttpStatusCode statusCode, string reason, string content) : base(statusCode, reason, content)
        {
        }

        /// <summary>
        /// Gets the error description.
        /// </summary>
        public string ErrorDescription => this.TryGet("error_description");
    }
}
