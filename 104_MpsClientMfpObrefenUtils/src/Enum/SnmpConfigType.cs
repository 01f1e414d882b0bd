/*
 * The two value kinds an SNMP configuration setting can carry.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public enum SnmpConfigType
    {
        StringType,
        IntType
    }
}
