using System;
using System.Text;
using Newtonsoft.Json;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;

namespace Evritro.Mps.Events
{
    /// <summary>Where the RabbitMQ broker of the cloud events is.</summary>
    public class RabbitMqConfig
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public interface IEventBus
    {
        /// <summary>
        /// Receives every event of type T that is broadcast, on the named queue of the service.
        /// </summary>
        void SubscribeForBroadcast<T>(string serviceName, Action<T> handler, Action<Exception> onError);
    }

    /// <summary>
    /// Cloud events over RabbitMQ. A broadcast event type has a fanout exchange named after the
    /// type; each subscribing service binds its own queue to it and gets the JSON events there.
    /// </summary>
    public class EventBus : IEventBus, IDisposable
    {
        private readonly Lazy<IConnection> _connection;

        public EventBus(RabbitMqConfig config)
        {
            var factory = new ConnectionFactory
            {
                HostName = config.Host,
                Port = config.Port,
                UserName = config.Username,
                Password = config.Password
            };
            _connection = new Lazy<IConnection>(() => factory.CreateConnection());
        }

        public void SubscribeForBroadcast<T>(string serviceName, Action<T> handler, Action<Exception> onError)
        {
            var exchange = typeof(T).FullName;
            var channel = _connection.Value.CreateModel();
            channel.ExchangeDeclare(exchange, ExchangeType.Fanout, durable: true);
            channel.QueueDeclare(serviceName, durable: true, exclusive: false, autoDelete: false);
            channel.QueueBind(serviceName, exchange, string.Empty);

            var consumer = new EventingBasicConsumer(channel);
            consumer.Received += (sender, delivery) =>
            {
                try
                {
                    var json = Encoding.UTF8.GetString(delivery.Body.ToArray());
                    handler(JsonConvert.DeserializeObject<T>(json));
                }
                catch (Exception ex)
                {
                    onError?.Invoke(ex);
                }
                finally
                {
                    channel.BasicAck(delivery.DeliveryTag, false);
                }
            };
            channel.BasicConsume(serviceName, false, consumer);
        }

        public void Dispose()
        {
            if (_connection.IsValueCreated)
                _connection.Value.Dispose();
        }
    }
}
