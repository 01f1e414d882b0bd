/*
 * Reads the AWS environment name, type and region once, during construction, from a YAML file
 * under App_data, and exposes them as read-only properties. A read failure is logged and rethrown,
 * so construction fails rather than leaving the properties unset.
 */
using Microsoft.Extensions.Configuration;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Core.Configuration;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;
using System.IO;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    public class AwsEnvironment : IAwsEnvironment
    {
        private readonly ILogProvider _logger;
        public string AwsEnvironmentName { get; private set; }
        public string AwsEnvironmentType { get; private set; }
        public string AwsRegion { get; private set; }
   
        public AwsEnvironment(ILogProvider logProvider)
        {
            _logger = logProvider;
            LoadConfig();
        }

        private void LoadConfig()
        {
            try
            {
                var configurationBuilder = new ConfigurationBuilder();
                var fileLocation = Path.Combine("App_data", "cardlistener.config.yml");
                // The file is added as required, so a missing file throws when Build runs and
                // lands in the catch block.
                configurationBuilder.AddYamlFile(fileLocation);

                var configRoot = configurationBuilder.Build();

                // A missing key gives a null Value rather than an exception, so an incomplete file
                // still constructs with null properties.
                AwsEnvironmentName = configRoot.GetSection("AwsEnvironment:EnvironmentName").Value;
                AwsEnvironmentType = configRoot.GetSection("AwsEnvironment:EnvironmentType").Value;
                AwsRegion = configRoot.GetSection("AwsEnvironment:Region").Value;
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Constants.Vendor.Ralvirix, ex, "An error occurred while attempting to read AwsEnvironment configuration");
                // Rethrowing passes the failure on to whoever resolves IAwsEnvironment, including
                // the Credstash factory in the Autofac module.
                throw;
            }
        }
    }
}
