/*
 * Declares fetching a token string for a customer id asynchronously; the cancellation token
 * defaults to none.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface IServiceClientTokenProvider
    {
        Task<string> GetTokenAsync(Guid CustomerId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
