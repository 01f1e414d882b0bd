/*
 * Kinds of device job, from copy and scan to staple.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public enum JobType
    {
        Copy,
        Scan,
        Print,
        FaxSend,
        FaxReceive,
        Staple
    }
}
