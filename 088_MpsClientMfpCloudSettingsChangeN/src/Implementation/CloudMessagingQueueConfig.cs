/*
 * Reads the RabbitMQ connection settings from a YAML file once, at construction, and exposes them
 * for building the event bus. A missing file, or a port that is absent or not a whole number,
 * makes the constructor throw after logging. Other absent keys just leave their property null.
 */
using System;
using Microsoft.Extensions.Configuration;
using Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.Core.Configuration;
using Evritro.Mps.Events;

namespace Mps.Client.Mfp.CloudSettingsChangeNotificationObserver.Implementation
{
    public class CloudMessagingQueueConfig : ICloudMessagingQueueConfig
    {
        private readonly ILogProvider _logger;
        private readonly IConfigurationBuilder _configurationBuilder;
        private IConfiguration _configuration;
        /// <summary>
        /// Set only by LoadConfig; stays null if loading throws.
        /// </summary>
        public RabbitMqConfig RabbitMq { get; private set; }

        public CloudMessagingQueueConfig(
            ILogProvider logProvider,
            IConfigurationBuilder configurationBuilder)
        {
            _logger = logProvider;
            _configurationBuilder = configurationBuilder;
            // Loading in the constructor means RabbitMq is filled before any caller can read it.
            LoadConfig();
        }

        private void LoadConfig()
        {
            try
            {
                // The builder is the container's shared instance, so the YAML source added here
                // stays on it.
                _configuration = _configurationBuilder.AddYamlFile("App_data\\rabbitmq.config.yml")
                    .Build();

                RabbitMq = new RabbitMqConfig
                {
                    Host = _configuration.GetSection("RabbitMq:Host").Value,
                    Port = int.Parse(_configuration.GetSection("RabbitMq:Port").Value),
                    Username = _configuration.GetSection("RabbitMq:Username").Value,
                    Password = _configuration.GetSection("RabbitMq:Password").Value
                };
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.None, ex, "An error occurred while attempting to read RabbitMQ configuration.");
                // Rethrowing after the log makes construction fail instead of leaving RabbitMq
                // unset.
                throw;
            }
        }
    }
}
