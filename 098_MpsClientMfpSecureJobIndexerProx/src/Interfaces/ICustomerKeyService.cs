/*
 * Declares an asynchronous lookup returning a customer key for a key file argument.
 */
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ICustomerKeyService
    {
        Task<ICustomerKey> GetCustomerKeyAsync(string keyfile);
    }
}
