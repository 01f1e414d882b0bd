/*
 * Declares read-only customer id, client id, site key and private RSA key strings.
 */
namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ICustomerKey
    {
        string CustomerId { get; }
        string ClientId { get; }
        string SiteKey { get; }
        string PrivateRsaKey { get; }
    }
}
