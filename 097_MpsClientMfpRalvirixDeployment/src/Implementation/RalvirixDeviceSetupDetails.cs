/*
 * Turns a flat dictionary of setup strings into typed device settings as soon as the object is
 * built. The constructor stores the dictionary and logger and then runs Initialize, so each
 * instance is either fully read or its constructor throws. RalvirixDeviceSetupHandler gets one
 * instance per Install or Uninstall call through its factory and reads address, credentials and
 * workflow values from it. A non-empty PasswordList takes priority there over DevicePassword.
 */
using System;
using System.Collections.Generic;
using Mps.Client.Mfp.Ralvirix.Deployment.Interface;
using Newtonsoft.Json.Linq;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Newtonsoft.Json;

namespace Mps.Client.Mfp.Ralvirix.Deployment.Implementation
{
    public class RalvirixDeviceSetupDetails : ElteLix.Mps.Client.Mfp.Deployment.Implementation.DeviceSetupDetails, IRalvirixDeviceSetupDetails
    {
        private const string DEFAULT_PASS = "";
        private readonly IDictionary<string, string> _setupDetails;
        private readonly ILogProvider _logger;

        public bool Initialized { get; set; }
        public IList<string> PasswordList { get; set; }


        public string DeviceUsername { get; set; } = "admin";
        /// <summary>
        /// Defaults to the text { "vid": 3111, "pid": 15354 }; a CardReaderSupported entry replaces
        /// it whole, with no parsing or merging.
        /// </summary>
        public string CardReaderSupported { get; set; } = $"{{ \"vid\": {3111}, \"pid\": {15354} }}";

        public RalvirixDeviceSetupDetails(IDictionary<string,string> setupDetails, ILogProvider logger)
        {
            _setupDetails = setupDetails;
            _logger = logger;

            Initialize();
        }

        private void Initialize()
        {
            try
            {
                foreach (var chunk in _setupDetails)
                {
                    // Keys match case-sensitively and unknown keys are ignored. DevicePasswordList
                    // must be a JSON array of strings, so ["p1","p2"] gives a two-entry
                    // PasswordList. Malformed JSON throws into the catch below, and the JSON
                    // literal null leaves PasswordList null.
                    if (chunk.Key.Equals("DeviceAddress")) { DeviceAddress = chunk.Value; }
                    else if (chunk.Key.Equals("DeviceId")) { DeviceId = chunk.Value; }
                    else if (chunk.Key.Equals("WorkflowId")) { WorkflowId = chunk.Value; }
                    else if (chunk.Key.Equals("DeviceUsername")) { DeviceUsername = chunk.Value; }
                    else if (chunk.Key.Equals("DevicePassword")) { DevicePassword = chunk.Value; }
                    else if (chunk.Key.Equals("DevicePasswordList")) { DevicePasswordList = chunk.Value; PasswordList = JsonConvert.DeserializeObject<List<string>>(DevicePasswordList); }
                    else if (chunk.Key.Equals("DeviceMake")) { DeviceMake = chunk.Value; }
                    else if (chunk.Key.Equals("PullPrintAppUri")) { PullPrintAppUri = chunk.Value; }
                    else if (chunk.Key.Equals("StatisticsServiceUri")) { StatisticsServiceUri = chunk.Value; }
                    else if (chunk.Key.Equals("WorkflowCard")) { WorkflowCard = chunk.Value; }
                    else if (chunk.Key.Equals("WorkflowCredentials")) { WorkflowCredentials = chunk.Value; }
                    else if (chunk.Key.Equals("CredentialType")) { CredentialType = chunk.Value; }
                    else if (chunk.Key.Equals("CardReaderSupported")) { CardReaderSupported = chunk.Value; }
                    else if (chunk.Key.Equals("HomeScreenButtonName")) { HomeScreenButtonName = chunk.Value; }
                    else if (chunk.Key.Equals("HomeScreenButtonDescription")) { HomeScreenButtonDescription = chunk.Value; }
                    else if (chunk.Key.Equals("SecureAssetToken")) { SecureAssetToken = chunk.Value; }
                }

                // This runs after the loop, so a missing, null or empty DevicePassword ends as
                // DEFAULT_PASS whatever the key order.
                if (string.IsNullOrEmpty(DevicePassword))
                {
                    DevicePassword = DEFAULT_PASS;
                }


                Initialized = true;
            }
            catch (Exception)
            {
                // The exception is rethrown, so the constructor fails. DeviceId in the log may
                // still be unset if the failure came before its key was read.
                Initialized = false;
                _logger.Deployment.LogError(Vendor.Ralvirix, $"[{nameof(RalvirixDeviceSetupDetails)}.{nameof(Initialize)}] called for device {DeviceId} ");
                throw;
            }
        }
    }
}
