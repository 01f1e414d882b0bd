/*
 * Contract that loads HTML content as one string.
 */
namespace Mps.Client.Mfp.Service.Commons.Web.Interfaces
{
    public interface IAwaStaticFileParser
    {
        string LoadHtmlContent();
    }
}
