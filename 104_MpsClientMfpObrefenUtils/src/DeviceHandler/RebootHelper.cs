using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;

namespace Mps.Client.Mfp.Obrefen.Utils.DeviceHandler
{
    /// <summary>
    /// Simple class to calculate if a device needs to be rebooted after app installation
    /// </summary>
    public class RebootHelper
    {
        /// <summary>
        /// Private xml element constant
        /// </summary>
        private const string DEVICENUMBER_ELEMENT = "DeviceModelNumber";
        /// <summary>
        /// Variable to keep track of RequireReboot.xml file path
        /// </summary>
        private string _filePath;
        /// <summary>
        /// Logger
        /// </summary>
        private ILogProvider _logger;
        /// <summary>
        /// Variable to hold the list of devices that require rebooting
        /// </summary>
        private List<string> _requireRebootDeviceModels;

        /// <summary>
        /// Constructs instance of this class
        /// </summary>
        public RebootHelper(string filePath, ILogProvider logger)
        {
            _filePath = filePath;
            _logger = logger;
        }

        /// <summary>
        /// The XML file is read again on every call. If it is missing or malformed, or if model is
        /// null, the method returns false instead of throwing.
        /// </summary>
        public bool RequiresReboot(string model)
        {
            bool result = false;

            try
            {
                XDocument document = XDocument.Load(_filePath);

                IEnumerable<XElement> deviceModelNumbers = document.Root.Elements(DEVICENUMBER_ELEMENT);
                foreach (XElement model2 in deviceModelNumbers)
                {
                    string deviceModelString = model2.Value;

                    _logger.Deployment.LogVerbose(Vendor.Obrefen, "Checking " + deviceModelString);

                    // An entry containing "xx" acts as a family pattern. Its first run of digits
                    // followed by any two digits must appear in model, so "57xx" matches
                    // "WorkCentre 5755".
                    if (deviceModelString.ToLower().Contains("xx"))
                    {
                        result = Regex.IsMatch(model, "<no>\\d{2}".Replace("<no>", Regex.Match(deviceModelString, "\\d+").Value));
                    }
                    else
                    {
                        // Any other entry is used as a raw regular expression, so characters such
                        // as '.' or '+' in a model name act as metacharacters.
                        result = Regex.IsMatch(model, deviceModelString);
                    }

                    // The first matching entry wins, so the order of entries in the file does not
                    // change the result.
                    if (result)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            
            return result;
        }

    }
}
