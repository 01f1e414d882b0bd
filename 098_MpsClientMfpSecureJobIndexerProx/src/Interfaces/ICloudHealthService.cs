/*
 * Declares an asynchronous health check that yields true or false.
 */
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ICloudHealthService
    {
        Task<bool> IsHealthy();
    }
}
