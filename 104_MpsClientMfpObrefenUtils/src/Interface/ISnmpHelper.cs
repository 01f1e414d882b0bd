using System.Collections.Generic;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;

namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    /// <summary>
    /// Reads and writes device settings through SNMP. Every method reports failure through its bool
    /// result instead of throwing, and res should not be used when the result is false.
    /// </summary>
    public interface ISnmpHelper
    {
        /// <summary>
        /// Pulls the requested OID value and returns the value as a string
        /// </summary>
        /// <param name="tab">SNMP OID tab</param>
        /// <param name="item">SNMP OID item</param>
        /// <param name="res">Output: SNMP Value</param>
        /// <returns>Boolean: Returns Success</returns>
        bool GetConfigValueString(string tab, string item, out string res);

        /// <summary>
        /// Pulls the OID value and returns it as a string
        /// </summary>
        /// <param name="oid">SNMP OID (without spaces)</param>
        /// <param name="res">Output: SNMP Value</param>
        /// <returns>Boolean: Returns Success</returns>
        bool GetConfigValueString(string oid, out string res);

        /// <summary>
        /// Pulls the requested OID value and returns the value as an integer
        /// </summary>
        /// <param name="tab">SNMP OID tab</param>
        /// <param name="item">SNMP OID item</param>
        /// <param name="res">Output: SNMP Value</param>
        /// <returns>Boolean: Returns Success</returns>
        bool GetConfigValueInt(string tab, string item, out int res);

        /// <summary>
        /// Sets the provided OID value for the provided setting
        /// </summary>
        /// <param name="setting">Formed SNMP OID setting</param>
        /// <returns>Boolean: Returns Success</returns>
        bool SetConfigValue(SnmpConfigSetting setting);

        /// <summary>
        /// Sets multiple OID values for the provided settings
        /// </summary>
        /// <param name="settings">Formed SNMP OID settings</param>
        /// <returns>Boolean: Returns Success</returns>
        bool SetConfigValues(List<SnmpConfigSetting> settings);
    }
}
