using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Evritro.DataProtection;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>The site's customer key (Key.dat): customer, client, site key and RSA key.</summary>
    public class CustomerKey : ICustomerKey
    {
        public string CustomerId { get; set; }
        public string ClientId { get; set; }
        public string SiteKey { get; set; }
        public string PrivateRsaKey { get; set; }
    }

    /// <summary>Reads a customer key file (DPAPI-protected, Evritro.DataProtection's format).</summary>
    public class CustomerKeyService : ICustomerKeyService
    {
        public async Task<ICustomerKey> GetCustomerKeyAsync(string keyfile)
        {
            var key = await new MfpCustomerKeyReader(keyfile.Replace('\\', Path.DirectorySeparatorChar)).Read().ConfigureAwait(false);
            return new CustomerKey
            {
                CustomerId = key.CustomerId,
                ClientId = key.ClientId,
                SiteKey = key.SiteKey,
                PrivateRsaKey = key.PrivateRsaKey
            };
        }
    }

    /// <summary>
    /// The on-site service's licence: the customer key at ISecurePullPrintEnvironment.KeyDataPath.
    /// A key that is missing or cannot be read leaves Registration null.
    /// </summary>
    public class OnSiteCustomerKeyProvider : ICustomerKeyProvider
    {
        private readonly ICustomerKeyService _customerKeyService;
        private readonly ISecurePullPrintEnvironment _environment;
        private readonly ILogProvider _logger;

        public OnSiteCustomerKeyProvider(ICustomerKeyService customerKeyService, ISecurePullPrintEnvironment environment, ILogProvider logger)
        {
            _customerKeyService = customerKeyService;
            _environment = environment;
            _logger = logger;
        }

        public ICustomerKey Registration { get; private set; }

        public void LoadRegistration(CancellationToken cancelToken)
        {
            try
            {
                var load = _customerKeyService.GetCustomerKeyAsync(_environment.KeyDataPath);
                load.Wait(cancelToken);
                Registration = load.Result;
            }
            catch (Exception ex)
            {
                Registration = null;
                _logger.Runtime.LogError(Vendor.Core, ex, "[OnSiteCustomerKeyProvider.LoadRegistration] The customer key {0} could not be read.", _environment.KeyDataPath);
            }
        }
    }

    /// <summary>
    /// The on-site service works for the one customer of its customer key. The key provider is
    /// taken when first asked, since the log provider (which the key provider uses) needs this.
    /// </summary>
    public class OnSiteCustomerIdProvider : ICustomerIdProvider
    {
        private readonly Lazy<ICustomerKeyProvider> _customerKeyProvider;

        public OnSiteCustomerIdProvider(Lazy<ICustomerKeyProvider> customerKeyProvider)
        {
            _customerKeyProvider = customerKeyProvider;
        }

        public Guid CustomerId => Guid.TryParse(_customerKeyProvider.Value.Registration?.CustomerId, out var id) ? id : Guid.Empty;
    }

    /// <summary>The cloud-hosted service has no customer of its own; each request names it.</summary>
    public class StubCustomerIdProvider : ICustomerIdProvider
    {
        public Guid CustomerId => Guid.Empty;
    }
}
