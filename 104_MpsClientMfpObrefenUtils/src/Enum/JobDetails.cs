/*
 * Job attributes numbered from 1, so zero names no member.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public enum JobDetails
    {
        Simplex = 1,
        Duplex,
        Color,
        Mono,
    }
}
