/*
 * Starts the event subscription; the task completes once subscribing succeeds.
 */
using System.Threading.Tasks;

namespace Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Interfaces
{
    internal interface IMpsEventSubscriber
    {
        Task StartAsync();
    }
}
