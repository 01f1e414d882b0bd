/*
 * Wraps either an error or a user info response in a Result and exposes the returned claims as a
 * principal.
 */
using IdentityModel.Client;
using System.Security.Claims;
using System.Security.Principal;

namespace Evritro.IdentityModel.Results
{
    public class UserInfoResult : Result
    {
        public UserInfoResult(string error, string errorDescription = null)
           : base(error, errorDescription)
        {
        }

        public UserInfoResult(UserInfoResponse response)
            : base(response)
        {
            // Error results get an empty principal instead of one built from the response's
            // claims.
            this.Principal = this.IsError ? new ClaimsPrincipal() : new ClaimsPrincipal(new ClaimsIdentity(response.Claims));
        }


        public ClaimsPrincipal Principal { get; }
    }
}
