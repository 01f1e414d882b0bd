using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Interfaces;
using System.Web;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Implementation
{
    public class ObrefenWebEnvironment : IObrefenWebEnvironment, IWebEnvironment
    {
        public string WebAddress { get; }

        public ObrefenWebEnvironment(IWebServiceEnvironment environmentService)
        {
            // Appends "obrefen/" directly, so BaseUrl needs a trailing slash to form a valid path.
            WebAddress = environmentService.BaseUrl + "obrefen/";
        }
    }
}
