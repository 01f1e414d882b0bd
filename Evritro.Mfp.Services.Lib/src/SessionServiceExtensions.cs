using System;
using System.Threading;
using System.Threading.Tasks;
using Evritro.Rest;

namespace Evritro.Mfp.Services.Lib.Session.Interfaces
{
    /// <summary>Session look-ups by what a device request carries; sessions are kept by the device's asset id.</summary>
    public static class SessionServiceExtensions
    {
        public static Task<ISession> GetSessionFromDeviceAssetAsync(this ISessionService sessionService, Guid assetId) =>
            sessionService.GetSessionAsync(assetId);

        /// <summary>The customer of the device's session; empty when the device has none.</summary>
        public static async Task<Guid> GetCustomerIdAsync(this ISessionService sessionService, Guid assetId, CancellationToken cancellationToken) =>
            (await sessionService.GetSessionAsync(assetId).ConfigureAwait(false))?.CustomerId ?? Guid.Empty;

        /// <summary>
        /// The signed-in user's access token for a device's session token (an asset ticket: the asset id, then "_"
        /// and anything); null when the token names no device with a session.
        /// </summary>
        public static async Task<AccessToken> GetAccessTokenAsync(this ISessionService sessionService, string sessionToken) =>
            Guid.TryParse(sessionToken?.Split('_')[0], out var assetId)
                ? (await sessionService.GetSessionAsync(assetId).ConfigureAwait(false))?.User.AccessToken
                : null;
    }
}
