/*
 * Loads the communication configuration during construction from a JSON file under the
 * application-data folder named in the general settings, and exposes it as CommunicationConfig.
 * LoadConfig is public, so a later call replaces the property with a fresh load.
 */
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System.IO;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    public class BeaconCommunicationSettings : IBeaconCommunicationSettings
    {
        private readonly ILogProvider _logger;
        private readonly IConfigurationReader _configReader;

        public BeaconCommunicationSettings(ILogProvider logger, IConfigurationReader configReader)
        {
            _logger = logger;
            _configReader = configReader;

            LoadConfig();
        }

        public void LoadConfig()
        {
            // The base folder is the appdataLocation entry of the generalSettings section, and
            // Communication.json sits in its Configuration subfolder, written with a backslash
            // separator.
            var filename = Path.Combine(_configReader.GetSetting("generalSettings", "appdataLocation"), @"Configuration\Communication.json");
            _logger.Runtime.Log(Constants.Vendor.Ralvirix, $"[BeaconCommunicationSettings.Load] loading config from {filename},");
            CommunicationConfig = CommunicationConfiguration.Load(filename);
            _logger.Runtime.Log(Constants.Vendor.Ralvirix, "[BeaconCommunicationSettings.Load] successfully loaded config.");
        }

        public CommunicationConfiguration CommunicationConfig { get; private set; }
    }
}
