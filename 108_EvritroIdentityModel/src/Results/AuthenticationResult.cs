using IdentityModel.Client;
using Newtonsoft.Json;
using System.Security.Claims;

namespace Evritro.IdentityModel.Results
{
    /// <summary>
    /// Representation of an authentication results of a request.
    /// </summary>
    public class AuthenticationResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationResult"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="errorDescription">The error description.</param>
        public AuthenticationResult(string error, string errorDescription = null)
           : base(error, errorDescription)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationResult"/> class.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="principal">The principal.</param>
        public AuthenticationResult(Response response, ClaimsPrincipal principal)
            : base(response)
        {
            // Only this constructor sets Principal; the error and copy constructors leave it null.
            this.Principal = principal;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationResult"/> class, copying values
        /// from the specified result.
        /// </summary>
        /// <param name="result">The result to copy.</param>
        public AuthenticationResult(Result result)
            : base(result.Response)
        {
        }

        /// <summary>
        /// Gets the token.
        /// </summary>
        public string AccessToken => (this.Response as TokenResponse)?.AccessToken;

        /// <summary>
        /// Gets the identity token.
        /// </summary>
        public string IdentityToken => (this.Response as TokenResponse)?.IdentityToken;

        /// <summary>
        /// Gets the type of the token.
        /// </summary>
        public string TokenType => (this.Response as TokenResponse)?.TokenType;

        /// <summary>
        /// Gets the refresh token.
        /// </summary>
        public string RefreshToken => (this.Response as TokenResponse)?.RefreshToken;

        /// <summary>
        /// Gets the expires in.
        /// </summary>
        public long ExpiresIn => ((this.Response as TokenResponse)?.ExpiresIn ?? 0);

        /// <summary>
        /// Gets the claims principal.
        /// </summary>
        public ClaimsPrincipal Principal { get; }

        /// <summary>
        /// Extension helper to provide resources based ability to fail the auditory with
        /// only the <see cref="Error"/> value present).
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="errorDescription">The error description.</param>
        public static AuthenticationResult Fail(string error, string errorDescription = null) => new AuthenticationResult(error, errorDescription);

        /// <summary>
        /// Success carries an empty JSON body, so the token properties are null and ExpiresIn is 0.
        /// </summary>
        public static AuthenticationResult Success(ClaimsPrincipal claimsPrincipal) => new AuthenticationResult(new SuccessResponse(), claimsPrincipal);
    }
}
