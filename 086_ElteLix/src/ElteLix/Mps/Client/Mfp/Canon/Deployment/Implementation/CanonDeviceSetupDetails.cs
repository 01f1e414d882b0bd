/*
 * Builds device setup settings from a string dictionary. Known keys are copied into properties of
 * this type and its base, unknown keys are skipped, and properties whose key is absent keep their
 * defaults. Parsing runs once in the constructor, and Initialized records whether it completed.
 */
using System;
using System.Collections.Generic;

using Evritro.Utils.Logging;

using ElteLix.Mps.Client.Mfp.Canon.Deployment.Interface;
using mps.client.mfp.deployment.common.Implementation;

namespace ElteLix.Mps.Client.Mfp.Canon.Deployment.Implementation
{
    public class CanonDeviceSetupDetails : DeviceSetupDetails, ICanonDeviceSetupDetails
    {
        private readonly IDictionary<string, string> _setupDetails;

        /// <summary>
        /// Set true only after every entry has been read. It ends false when the loop throws, but
        /// the exception still propagates out of the constructor.
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// These defaults apply when the dictionary has no DeviceUsername or DevicePassword entry.
        /// </summary>
        public String DeviceUsername { get; set; } = "admin";
        public String DevicePassword { get; set; } = "admin";
        /// <summary>
        /// Default card reader descriptor in JSON form. String.Format writes the two hex literals
        /// as decimal numbers, and the doubled braces become literal braces. A CardReaderSupported
        /// key replaces this value.
        /// </summary>
        public String CardReaderSupported { get; set; } = String.Format("{{ \"vid\": {0}, \"pid\": {1} }}", 0x0C27, 0x3BFA);

        public CanonDeviceSetupDetails(IDictionary<string, string> setupDetails, ILogProvider logger)
        {
            _setupDetails = setupDetails;
            // Called from the constructor, so a null dictionary or any failure while reading
            // throws before the object is returned.
            Initialize();
        }

        private void Initialize()
        {
            try
            {
                // Each key is compared with a case-sensitive Equals, so "deviceid" would be
                // ignored. The continue statements stop checking once a key has matched, and since
                // dictionary keys are unique, no property is assigned twice.
                foreach (KeyValuePair<string, string> keyValuePair in _setupDetails)
                {
                    if (keyValuePair.Key.Equals("DeviceAddress"))
                    {
                        DeviceAddress = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("DeviceId"))
                    {
                        DeviceId = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("WorkflowId"))
                    {
                        WorkflowId = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("DeviceUsername"))
                    {
                        DeviceUsername = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("DevicePassword"))
                    {
                        DevicePassword = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("DeviceMake"))
                    {
                        DeviceMake = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("PullPrintAppUri"))
                    {
                        PullPrintAppUri = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("StatisticsServiceUri"))
                    {
                        StatisticsServiceUri = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("WorkflowCard"))
                    {
                        WorkflowCard = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("WorkflowCredentials"))
                    {
                        WorkflowCredentials = keyValuePair.Value;
                        continue;
                    }
                    if (keyValuePair.Key.Equals("CredentialType"))
                    {
                        CredentialType = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("CardReaderSupported"))
                    {
                        CardReaderSupported = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("HomeScreenButtonName"))
                    {
                        HomeScreenButtonName = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("HomeScreenButtonDescription"))
                    {
                        HomeScreenButtonDescription = keyValuePair.Value;
                        continue;
                    }

                    if (keyValuePair.Key.Equals("SecureAssetToken"))
                    {
                        // No continue is needed here, since no further checks follow.
                        SecureAssetToken = keyValuePair.Value;
                    }
                }

                Initialized = true;
            }
            catch (Exception ex)
            {
                // The flag is recorded before the bare throw, which keeps the original stack
                // trace.
                Initialized = false;
                throw;
            }
        }
    }
}
