/*
 * Builds error responses from an exception, or by serializing error and error_description into
 * JSON that the base Response reads back as its Error.
 */
using IdentityModel.Client;
using Newtonsoft.Json;
using System;

namespace Evritro.IdentityModel.Results
{
    public class ErrorResponse : Response
    {
        public ErrorResponse(string error, string errorDescription)
            : base(JsonConvert.SerializeObject(new
            {
                error = error,
                error_description = errorDescription
            }))
        {
        }

        public ErrorResponse(Exception exception)
            : base(exception)
        {
        }
    }
}
