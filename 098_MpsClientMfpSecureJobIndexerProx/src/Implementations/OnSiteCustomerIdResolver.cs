/*
 * Supplies one customer id for every asset: the asset id argument is ignored and the id comes from
 * the injected provider.
 */
using System;
using System.Threading.Tasks;

using Mps.Client.Mfp.Service.Commons.Interfaces;

using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    public class OnSiteCustomerIdResolver : ICustomerIdResolver
    {
        private readonly ICustomerIdProvider _customerIdProvider;
        private Task<Guid> _customerIdTask;

        public OnSiteCustomerIdResolver(ICustomerIdProvider customerIdProvider)
        {
            _customerIdProvider = customerIdProvider ?? throw new ArgumentNullException(nameof(customerIdProvider));
        }

        public Task<Guid> CustomerIdFromAssetIdAsync(Guid assetId)
        {
            // The provider is read only on the first call; later calls return the same completed
            // task, so a later change in the provider's value is not picked up.
            _customerIdTask = _customerIdTask ?? Task.FromResult(_customerIdProvider.CustomerId);
            return _customerIdTask;
        }
    }
}
