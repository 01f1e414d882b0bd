/*
 * Exposes a settable WebApiThrottle policy for the throttling handler.
 */
using WebApiThrottle;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IWebApiThrottlingHandler
    {
        ThrottlePolicy Policy { get; set; }
    }
}
