/*
 * Exposes a customer-key registration plus a synchronous, cancellable LoadRegistration method.
 */
using System.Threading;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ICustomerKeyProvider
    {
        ICustomerKey Registration { get; }
        void LoadRegistration(CancellationToken cancelToken);
    }
}
