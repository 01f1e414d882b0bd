using System;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ICustomerIdResolver
    {
        Task<Guid> CustomerIdFromAssetIdAsync(Guid assetId);
    }

    public static class CustomerIdResolverExtensions
    {
        /// <summary>The customer of the device that a device's browser names by its (beacon) device id.</summary>
        public static Task<Guid> ResolveByEncryptedDeviceId(this ICustomerIdResolver resolver, string encryptedDeviceId) =>
            resolver.CustomerIdFromAssetIdAsync(Guid.Parse(encryptedDeviceId));
    }
}
