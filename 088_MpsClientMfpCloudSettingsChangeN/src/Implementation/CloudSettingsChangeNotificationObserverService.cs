/*
 * Child service that starts the settings-change subscription only on cloud-based sites. The choice
 * is made once, in the constructor. Elsewhere the factory is never called, the subscriber stays
 * null and Start does nothing.
 */
using System;
using Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Implementation
{
    internal class CloudSettingsChangeNotificationObserverService : IChildService
    {
        private readonly IMpsEventSubscriber _mpsEventSubscriber;
        public CloudSettingsChangeNotificationObserverService(ISecurePullPrintEnvironment securePullPrintEnvironment, Func<IMpsEventSubscriber> mpsEventSubscriberFactory)
        {
            _mpsEventSubscriber = securePullPrintEnvironment.IsCloudBasedSiteService ? mpsEventSubscriberFactory.Invoke() : null;
        }

        public void Dispose()
        {
        }

        public void Start()
        {
            // The returned task is not awaited, so Start returns while subscription retries go on
            // in the background.
            _mpsEventSubscriber?.StartAsync();
        }

        public void Stop()
        {
        }
    }
}
