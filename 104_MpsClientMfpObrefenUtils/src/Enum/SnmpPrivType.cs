/*
 * SNMPv3 privacy choice; SnmpHelperV3 builds a DES or AES provider from it.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public enum SnmpPrivType
    {
        AES,
        DES
    }
}
