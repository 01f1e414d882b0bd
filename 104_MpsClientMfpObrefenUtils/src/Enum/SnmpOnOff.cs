namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    /// <summary>The device's on/off values of its SNMP settings (the OV of an EIP ServicesSet).</summary>
    public enum SnmpOnOff
    {
        SNMP_ON = 1,
        SNMP_OFF = 2
    }
}
