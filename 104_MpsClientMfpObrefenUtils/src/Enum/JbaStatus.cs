/*
 * Three JBA states, with Unknown as the zero default.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public enum JbaStatus
    {
        Unknown,
        Enabled,
        Disabled
    }
}
