using System;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ICustomerIdResolver
    {
        Task<Guid> CustomerIdFromAssetIdAsync(Guid assetId);
    }
}
