/*
 * Exposes the RabbitMQ connection settings the event bus is built from.
 */
using Evritro.Mps.Events;

namespace Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Interfaces
{
    internal interface ICloudMessagingQueueConfig
    {
        RabbitMqConfig RabbitMq { get; }
    }
}
