/*
 * Supplies the site service's identity towards the cloud, along with the credentials and tokens it
 * calls with. On site, the customer id, the signing key and the fallback client credentials all
 * come from the customer key's registration. In the cloud, the credentials are secrets from
 * ICredstash, and a device's customer comes from its session. ClientCredentialsProvider works on
 * whichever IClientCredentialStorage is registered. ServiceClientTokenProvider combines those
 * credentials with the discovery document to fetch client-credentials tokens per customer, and
 * caches each token until a minute before it expires. DocumentNameDecrypter also reads the
 * registration and derives its AES key from the site key.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Evritro.DataProtection;
using Evritro.IdentityModel;
using Evritro.IdentityModel.Client;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Mps.Credstash;
using Evritro.Rest;
using IdentityModel.Client;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Utilities.Interface;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// Who this site service is towards the cloud: its customer (from the customer key), its
    /// machine, and signatures made with the customer key's RSA key.
    /// </summary>
    public class OnSiteClientIdentity : IClientIdentity
    {
        private readonly ICustomerKeyProvider _customerKeyProvider;
        /// <summary>
        /// Set only through the CustomerId setter; while it is null, the getter reads the
        /// registration on every call.
        /// </summary>
        private Guid? _customerId;

        public OnSiteClientIdentity(ICustomerKeyProvider customerKeyProvider)
        {
            _customerKeyProvider = customerKeyProvider;
            using (var md5 = MD5.Create())
            {
                // The MD5 of the lowercased machine name in UTF-8 yields exactly 16 bytes, which
                // become the Guid. The id is therefore stable across restarts and the same for any
                // casing of the name.
                MachineId = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToLowerInvariant())));
            }
        }

        public Guid CustomerId
        {
            // A missing registration or an id that does not parse as a Guid gives Guid.Empty
            // rather than an exception.
            get => _customerId ?? (Guid.TryParse(_customerKeyProvider.Registration?.CustomerId, out var id) ? id : Guid.Empty);
            set => _customerId = value;
        }

        public Guid MachineId { get; set; }

        /// <summary>Base64 of the RSA-SHA256 signature of the tag.</summary>
        public string GetAuthorization(byte[] tag)
        {
            // Unlike CustomerId, signing needs the registration and throws when none is loaded.
            var registration = _customerKeyProvider.Registration
                ?? throw new InvalidOperationException("No customer key is loaded.");
            // The key is rebuilt from the registration on every call, so a newly loaded customer
            // key takes effect at once.
            var key = new MfpCustomerKeyBuilder()
                .CustomerId(registration.CustomerId)
                .ClientId(registration.ClientId)
                .SiteKey(registration.SiteKey)
                .PrivateRsaKey(registration.PrivateRsaKey)
                .Build();
            return Convert.ToBase64String(key.SignData("SHA256", tag));
        }
    }

    /// <summary>
    /// The on-site service's client credentials: kept in the credential storage, and taken from the
    /// customer key (client id, site key as secret) when the storage holds none.
    /// </summary>
    public class OnSiteClientCredentialService : IClientCredentialStorage, IResetClientCredentials
    {
        private readonly ICredentialStorage _storage;
        private readonly ICustomerKeyProvider _customerKeyProvider;

        public OnSiteClientCredentialService(ICredentialStorage storage, ICustomerKeyProvider customerKeyProvider)
        {
            _storage = storage;
            _customerKeyProvider = customerKeyProvider;
        }

        /// <summary>
        /// Stored credentials win. Only when the storage returns null are they built from the
        /// customer key and stored, so the next read finds them. The work runs synchronously, and
        /// the task is already complete when returned.
        /// </summary>
        public Task<IClientCredentials> ClientCredentials => Task.FromResult(_storage.Fetch() ?? FromCustomerKey());

        /// <summary>
        /// After a purge, the next read rebuilds the credentials from the customer key.
        /// </summary>
        public void ResetClientCredentials() => _storage.Purge();

        private IClientCredentials FromCustomerKey()
        {
            var registration = _customerKeyProvider.Registration
                ?? throw new InvalidOperationException("No customer key is loaded.");
            var credentials = new ClientCredentials { ClientId = registration.ClientId, ClientSecret = registration.SiteKey };
            _storage.Store(credentials);
            return credentials;
        }
    }

    /// <summary>The cloud-hosted service's client credentials, kept as the secrets ClientId and ClientSecret.</summary>
    public class CloudClientCredentialService : IClientCredentialStorage
    {
        private readonly Lazy<Task<IClientCredentials>> _credentials;

        public CloudClientCredentialService(ICredstash credstash)
        {
            // Lazy over the task, so both secrets are fetched once, on the first read. Every later
            // read gets that same task, a faulted one included if a fetch failed.
            _credentials = new Lazy<Task<IClientCredentials>>(async () => new ClientCredentials
            {
                ClientId = await credstash.GetSecretAsync(nameof(IClientCredentials.ClientId)).ConfigureAwait(false),
                ClientSecret = await credstash.GetSecretAsync(nameof(IClientCredentials.ClientSecret)).ConfigureAwait(false)
            });
        }

        public Task<IClientCredentials> ClientCredentials => _credentials.Value;
    }

    /// <summary>The site service's client credentials for the identity clients.</summary>
    public class ClientCredentialsProvider : AuthenticationClientCredentialsProvider, IClientCredentialsProvider
    {
        public ClientCredentialsProvider(IClientCredentialStorage clientCredentialStorage) : base(clientCredentialStorage)
        {
        }
    }

    /// <summary>In the cloud a device's customer is the one its session was opened for.</summary>
    public class InCloudCustomerIdResolver : ICustomerIdResolver
    {
        private readonly ISessionService _sessionService;

        public InCloudCustomerIdResolver(ISessionService sessionService)
        {
            _sessionService = sessionService;
        }

        /// <summary>
        /// A missing session gives Guid.Empty.
        /// </summary>
        public async Task<Guid> CustomerIdFromAssetIdAsync(Guid assetId) =>
            (await _sessionService.GetSessionAsync(assetId).ConfigureAwait(false))?.CustomerId ?? Guid.Empty;
    }

    /// <summary>
    /// Access tokens of the site service itself (client-credentials grant) for a customer, kept
    /// until a minute before they expire.
    /// </summary>
    public class ServiceClientTokenProvider : IServiceClientTokenProvider
    {
        private readonly IAuthenticationClientCredentialsProvider _credentialsProvider;
        private readonly DiscoveryCache _discoveryCache;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Per customer: the access token, and the UTC time after which it is no longer reused.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Tuple<string, DateTime>> _tokens = new ConcurrentDictionary<Guid, Tuple<string, DateTime>>();

        public ServiceClientTokenProvider(IAuthenticationClientCredentialsProvider credentialsProvider, DiscoveryCache discoveryCache,
            HttpClientHandler handler)
        {
            _credentialsProvider = credentialsProvider;
            _discoveryCache = discoveryCache;
            _httpClient = new HttpClient(handler);
        }

        public async Task<string> GetTokenAsync(Guid CustomerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A cached token is returned only while its stored time is still ahead. On a miss,
            // concurrent callers may each request a token, and the last one written stays.
            if (_tokens.TryGetValue(CustomerId, out var cached) && cached.Item2 > DateTime.UtcNow)
                return cached.Item1;

            var discovery = await _discoveryCache.GetAsync().ConfigureAwait(false);
            if (discovery.IsError)
                throw new InvalidOperationException("The identity service's discovery document could not be read: " + discovery.Error);
            // The customer id goes to SetTokenEndpoint together with the discovered token
            // endpoint.
            var request = new TokenRequest { GrantType = "client_credentials" }
                .SetClientCredentials(await _credentialsProvider.GetAuthenticationClientCredentialsAsync().ConfigureAwait(false))
                .SetTokenEndpoint(discovery.TokenEndpoint, CustomerId);
            var response = await _httpClient.RequestTokenAsync(request, cancellationToken).ConfigureAwait(false);
            if (response.IsError)
                throw new InvalidOperationException("No service token: " + response.Error);

            // Example: ExpiresIn 3600 keeps the token for 3540 seconds. ExpiresIn 30 gives
            // Math.Max(0, -30) = 0, so that token is returned but never reused.
            _tokens[CustomerId] = Tuple.Create(response.AccessToken, DateTime.UtcNow.AddSeconds(Math.Max(0, response.ExpiresIn - 60)));
            return response.AccessToken;
        }
    }

    /// <summary>
    /// Returns the injected dashboard client as it is.
    /// </summary>
    public class SecurePrintDashboardProvider : ISecurePrintDashboardProvider
    {
        private readonly Evritro.SecurePrintDashboard.ISecurePrintDashboard _securePrintDashboard;

        public SecurePrintDashboardProvider(Evritro.SecurePrintDashboard.ISecurePrintDashboard securePrintDashboard)
        {
            _securePrintDashboard = securePrintDashboard;
        }

        /// <summary>Null when no Secure Print Dashboard address is configured.</summary>
        public Evritro.SecurePrintDashboard.ISecurePrintDashboard Get() => _securePrintDashboard;
    }

    /// <summary>
    /// Job names arrive encrypted with the customer's site key: base64 of AES-256-CBC, key SHA-256
    /// of the site key, IV the job id. A name that is not in that form is shown as it is.
    /// </summary>
    public class DocumentNameDecrypter : IDocumentNameDecrypter
    {
        private readonly ICustomerKeyProvider _customerKeyProvider;

        public DocumentNameDecrypter(ICustomerKeyProvider customerKeyProvider)
        {
            _customerKeyProvider = customerKeyProvider;
        }

        public string Decrypt(string documentName, Guid jobId)
        {
            var siteKey = _customerKeyProvider.Registration?.SiteKey;
            // An empty name or a missing site key skips decryption and returns the name unchanged.
            if (string.IsNullOrEmpty(documentName) || string.IsNullOrEmpty(siteKey))
                return documentName;
            try
            {
                using (var sha = SHA256.Create())
                using (var aes = Aes.Create())
                {
                    // SHA-256 of the UTF-8 site key gives the 32-byte AES-256 key. The IV is the
                    // 16 bytes of ToByteArray, which matches the AES block size. ToByteArray lays
                    // out the Guid's first fields little-endian, and the encrypting side has to
                    // build the IV the same way.
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(siteKey));
                    aes.IV = jobId.ToByteArray();
                    var cipher = Convert.FromBase64String(documentName);
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        // Aes.Create defaults to CBC with PKCS7 padding, so a wrong key or damaged
                        // text usually fails the padding check with a CryptographicException.
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                // Text that is not base64 (FormatException), or that fails to decrypt, comes back
                // as received.
                return documentName;
            }
        }
    }
}
