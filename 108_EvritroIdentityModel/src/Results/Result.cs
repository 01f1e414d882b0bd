using IdentityModel.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evritro.IdentityModel.Extensions;
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Evritro.IdentityModel.Results
{
    /// <summary>
    /// A simple object containing success and failure statuses for an invocation, as well
    /// as the <see cref="Response"/> that resulted from the call.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Result"/> class, indicating a successful call.
        /// </summary>
        protected Result()
            : this(new SuccessResponse())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Result"/> class with an error response.
        /// </summary>
        /// <param name="error">The error reported.</param>
        /// <param name="errorDescription">The detailed error description, if provided.</param>
        protected Result(string error, string errorDescription = null)
            : this(new ErrorResponse(error, errorDescription))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Result"/> class, indicating a call that
        /// resulted in the request provided response.
        /// </summary>
        /// <param name="response">The response.</param>
        protected Result(Response response)
        {
            // Every other constructor funnels here, so Response is set for every result; a null
            // passed in would make the properties below throw.
            this.Response = response;
        }

        /// <summary>
        /// The response.
        /// </summary>
        internal Response Response { get; }

        /// <summary>
        /// True only when an error code is present; an HTTP failure with no error field counts as
        /// success here.
        /// </summary>
        public bool IsError => Error.IsPresent();

        /// <summary>
        /// These properties pass through the wrapped response and throw if it is null.
        /// </summary>
        public string Error => Response.Error;

        /// <summary>
        /// Read from the JSON body, so this is null when the body has no such field.
        /// </summary>
        public string ErrorDescription
        {
            get
            {
                return TryGet("error_description");
            }
        }

        // Identity model bubbling.
        public string Raw => Response.Raw;

        /// <summary>
        /// Used by TryGet, so a body that is not JSON gives no error description.
        /// </summary>
        public JObject Json => Response.Json;

        /// <summary>
        /// Set only when the response came from a thrown exception.
        /// </summary>
        public Exception Exception => Response.Exception;

        /// <summary>
        /// Tells protocol, HTTP and exception failures apart.
        /// </summary>
        public ResponseErrorType ErrorType => Response.ErrorType;

        /// <summary>
        /// Status codes come only from HTTP responses; locally built success and error responses
        /// have none.
        /// </summary>
        public HttpStatusCode HttpStatusCode => Response.HttpStatusCode;

        /// <summary>
        /// Reason phrase of a failed HTTP response.
        /// </summary>
        public string HttpErrorReason => Response.HttpErrorReason;

        /// <summary>
        /// Reads a named string from the JSON body.
        /// </summary>
        public string TryGet(string name)
        {
            // Returns null when the field is absent.
            return Json.TryGetString(name);
        }
    }
}
