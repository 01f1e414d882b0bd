/*
 * Request and response kinds, each in an App and a Dev form.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public enum MessageType
    {
        AppRequest,
        AppResponse,
        DevRequest,
        DevResponse
    }
}
