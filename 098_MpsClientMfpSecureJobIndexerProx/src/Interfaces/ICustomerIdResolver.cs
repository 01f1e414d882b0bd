/*
 * Declares an asynchronous lookup that maps an asset identifier to its customer identifier.
 */
using System;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ICustomerIdResolver
    {
        Task<Guid> CustomerIdFromAssetIdAsync(Guid assetId);
    }
}
