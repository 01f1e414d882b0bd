/*
 * SNMPv3 authentication choice; SnmpHelperV3 maps SHA to SHA-1 and MD5 to MD5.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public enum SnmpAuthType
    {
        SHA,
        MD5
    }
}
