/*
 * Splits sign-in into one single-method interface per credential: card, user name with PIN, email
 * with PIN, user principal name, and one-time authorization code. Every method takes the
 * customer's Guid first. Claims, scope, extra and the cancellation token are optional and default
 * to null or none. ICloudAuthenticationClient joins all five and adds its options, so code that
 * needs one flow can depend on the narrow interface alone.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Evritro.IdentityModel.Results;

namespace Evritro.IdentityModel.AuthenticationMethods
{
    public interface ICardAuthenticationClient
    {
        Task<AuthenticationResult> AuthenticateCardAsync(Guid customerId, string card, IEnumerable<Claim> claims = null,
            string scope = null, object extra = null, CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IUsernameAndPinAuthenticationClient
    {
        Task<AuthenticationResult> AuthenticateUsernameAndPinAsync(Guid customerId, string userName, string pin,
            IEnumerable<Claim> claims = null, string scope = null, object extra = null,
            CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IEmailAndPinAuthenticationClient
    {
        Task<AuthenticationResult> AuthenticateEmailAndPinAsync(Guid customerId, string email, string pin,
            IEnumerable<Claim> claims = null, string scope = null, object extra = null,
            CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IUserPrincipalNameAuthenticationClient
    {
        Task<AuthenticationResult> AuthenticateUserPrincipalNameAsync(Guid customerId, string userPrincipalName,
            IEnumerable<Claim> claims = null, string scope = null, object extra = null,
            CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IOtpAuthorizationCodeAuthenticationClient
    {
        Task<AuthenticationResult> AuthenticateOtpAuthorizationCodeAsync(Guid customerId, string code,
            IEnumerable<Claim> claims = null, string scope = null, object extra = null,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}

namespace Evritro.IdentityModel
{
    using Evritro.IdentityModel.AuthenticationMethods;

    /// <summary>The sign-in flows of the cloud identity service.</summary>
    public interface ICloudAuthenticationClient<TOptions> : ICardAuthenticationClient, IUsernameAndPinAuthenticationClient,
        IEmailAndPinAuthenticationClient, IUserPrincipalNameAuthenticationClient, IOtpAuthorizationCodeAuthenticationClient
        where TOptions : CloudAuthenticationClientOptions
    {
        /// <summary>
        /// Typed by TOptions, so an implementation's own options subclass is available without a
        /// cast; the constraint keeps it a CloudAuthenticationClientOptions.
        /// </summary>
        TOptions Options { get; }
    }
}
