using System.Collections.Specialized;
using System.Configuration;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    /// <summary>
    /// Reads the name/value sections (NameValueSectionHandler) of the program's .config file. A
    /// missing section or key gives null.
    /// </summary>
    public class ConfigurationReader : IConfigurationReader
    {
        public string GetSetting(string section, string key)
        {
            var values = ConfigurationManager.GetSection(section) as NameValueCollection;
            return values?[key];
        }
    }
}
