/*
 * Wires up, as Autofac singletons, the pieces that subscribe this client to cloud settings-change
 * events. These are the queue settings, an event bus built from them, a configuration builder and
 * the subscriber, plus a factory for the subscriber.
 */
using System;
using Autofac;
using Microsoft.Extensions.Configuration;
using Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Implementation;
using Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Interfaces;
using Evritro.Mps.Events;

namespace Mps.Client.Mfp.CloudSettingsChangeNotificationObserver
{
    public class CloudSettingsChangeNotificationObserverAutofacModule : Module
    {
        protected override void Load(
            ContainerBuilder builder)
        {
            builder.RegisterType<CloudMessagingQueueConfig>().As<ICloudMessagingQueueConfig>().SingleInstance();

            // The bus is built from the resolved queue settings, so resolving it first reads the
            // YAML file.
            builder.Register(c => new EventBus(c.Resolve<ICloudMessagingQueueConfig>().RabbitMq))
                .As<IEventBus>().SingleInstance();

            builder.RegisterType<ConfigurationBuilder>().As<IConfigurationBuilder>().SingleInstance();

            builder.RegisterType<MpsEventSubscriber>().As<IMpsEventSubscriber>().SingleInstance();

            // The factory lets a caller put off resolving the subscriber, and with it the bus and
            // file read, until it knows one is needed.
            builder.Register(c => new Func<IMpsEventSubscriber>(() => c.Resolve<IMpsEventSubscriber>()));
        }
    }
}
