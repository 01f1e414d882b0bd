using Mps.Client.Mfp.Obrefen.Utils.Enum;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    /// <summary>A value to write to a device setting, named by its tab and key in the master config.</summary>
    public class SnmpConfigSetting
    {
        public SnmpConfigSetting(string tab, string key, string value)
        {
            Tab = tab;
            Key = key;
            StringValue = value;
            Type = SnmpConfigType.StringType;
        }

        public SnmpConfigSetting(string tab, string key, int value)
        {
            Tab = tab;
            Key = key;
            IntValue = value;
            Type = SnmpConfigType.IntType;
        }

        public string Tab { get; }
        public string Key { get; }
        public SnmpConfigType Type { get; }
        public string StringValue { get; }
        public int IntValue { get; }
    }
}
