/*
 * Holds the AWS environment and SQS settings the card listener needs, loading them once from a
 * YAML file when the object is constructed. The constructor calls LoadConfig, which fills five
 * string properties from the AwsEnvironment and Sqs sections. A missing key leaves its property
 * null. Any exception while building or reading the configuration is logged and swallowed, so the
 * object is still created with whatever was set before the failure. AccessoriesServiceAddress is
 * worked out from SqsServiceName on each read.
 */
using Microsoft.Extensions.Configuration;
using Mps.Client.Mfp.MessageQueue.Interfaces;
using Evritro.Core.Configuration;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;

namespace Mps.Client.Mfp.MessageQueue.Implementation
{
    /// <summary>
    /// Card listener settings read from the YAML configuration file.
    /// </summary>
    public class AmazonCardListenerEnvironment : ICardListenerEnvironment, IAccessoriesEnvironment
    {

        private readonly ILogProvider _logger;
        public string AwsEnvironmentName { get; set; }

        public string AwsEnvironmentType { get; set; }

        public string AwsRegion { get; set; }

        public string SqsQueueName { get; set; }

        public string SqsServiceName { get; set; }

        public string AccessoriesServiceAddress
        {
            get
            {
                var address = SqsServiceName;

                // The suffix is added only once: "svc-root" becomes "svc-root/Service.svc", a
                // value that already ends in it is returned as it is, and null or empty is passed
                // through unchanged.
                if (!string.IsNullOrEmpty(address) && !address.EndsWith("/Service.svc"))
                {
                    address = address + "/Service.svc";
                }

                return address;
            }
        }

        public AmazonCardListenerEnvironment(ILogProvider logProvider)
        {
            _logger = logProvider;
            LoadConfig();
        }

        private void LoadConfig()
        {
            try
            {
                var builder = new ConfigurationBuilder()
                    .AddYamlFile("App_data\\cardlistener.config.yml");

                var config = builder.Build();

                AwsEnvironmentName = config.GetSection("AwsEnvironment:EnvironmentName").Value;
                AwsEnvironmentType = config.GetSection("AwsEnvironment:EnvironmentType").Value;
                AwsRegion = config.GetSection("AwsEnvironment:Region").Value;
                SqsQueueName = config.GetSection("Sqs:QueueName").Value;
                SqsServiceName = config.GetSection("Sqs:ServiceName").Value;
            }
            catch (Exception exception)
            {
                _logger.Runtime.LogError(Vendor.Default, exception, "An error occurred while attempting to read the Card Listener configuration");
            }
        }
    }
}
