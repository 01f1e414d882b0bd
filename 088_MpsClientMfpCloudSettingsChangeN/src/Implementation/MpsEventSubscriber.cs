/*
 * Listens for broadcast secure-release settings-changed events on the event bus. It passes each
 * event's customer ID to the settings observer. StartAsync sets up this one subscription through
 * SubscribeAsync. SubscribeAsync keeps retrying until the bus accepts it, so StartAsync's task
 * completes only after subscribing succeeds.
 */
using System;
using System.Threading.Tasks;
using Evritro.Mps.Events;
using Evritro.Mps.SecureReleaseSettingsService;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Implementation
{
    public class MpsEventSubscriber : IMpsEventSubscriber
    {
        private readonly IEventBus _eventBus;
        private readonly ILogProvider _logProvider;
        private readonly ISecureReleaseSettingsChangedEventObserver _secureReleaseSettingsChangedEventObserver;

        public MpsEventSubscriber(
            IEventBus eventBus,
            ILogProvider logProvider,
            ISecureReleaseSettingsChangedEventObserver secureReleaseSettingsChangedEventObserver)
        {
            _eventBus = eventBus;
            _logProvider = logProvider;
            _secureReleaseSettingsChangedEventObserver = secureReleaseSettingsChangedEventObserver;
        }

        public async Task StartAsync()
        {
            await SubscribeAsync<SecureReleaseSettingsChangedEvent>(evt =>
                _secureReleaseSettingsChangedEventObserver.OnSettingsChangedEvent(evt.CustomerId));
        }

        private async Task SubscribeAsync<T>(Func<T, Task> handleEvent) where T : class
        {
            var eventName = typeof(T).Name;
            // For SecureReleaseSettingsChangedEvent this gives
            // "SecureReleaseSettingsService-SecureReleaseSettingsChangedEvent".
            var serviceName = "SecureReleaseSettingsService-" + eventName;
            // The loop ends only through the break after a successful subscribe, and no failure
            // stops it.
            while (true)
            {
                try
                {
                    _logProvider.Runtime.Log(Vendor.None, "Initializing " + eventName + " subscription");
                    // The handler's task is dropped, so the bus callback returns without waiting
                    // for the observer to finish.
                    _eventBus.SubscribeForBroadcast<T>(serviceName, qEvent => { handleEvent(qEvent); }, null);
                    _logProvider.Runtime.Log(Vendor.None, "Initialized " + eventName + " subscription successfully");
                    break;
                }
                catch (Exception e)
                {
                    var retrySeconds = 60;
                    _logProvider.Runtime.LogError(Vendor.None, e, $"Failed to subscribe to {eventName}; will retry in {retrySeconds} seconds.");
                    // The delay does not block a thread between attempts.
                    await Task.Delay(TimeSpan.FromSeconds(retrySeconds));
                }
            }
        }
    }
}
