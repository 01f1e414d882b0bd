using Mps.Client.Mfp.Km.Auth.WebApi.Interfaces;
using Mps.Client.Mfp.Km.Commons.Interface;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Km.Auth.WebApi.Implementation
{
    public class KmWebEnvironment : IKmWebEnvironment
    {
        public KmWebEnvironment(IWebServiceEnvironment environmentService, IKmEnvironment kmEnvironment)
        {
            // BaseUrl is used as given, so it must end with a slash: "x/" becomes "x/km/".
            WebAddress = environmentService.BaseUrl + Vendor + "/";
            // Building this object also publishes the address to the shared km environment.
            kmEnvironment.AuthenticationWebApiAddress = WebAddress;

        }
        /// <summary>
        /// Container name as used in all APIs and web pages.
        /// </summary>
        public const string Vendor = "km";
        public string WebAddress { get; }
    }
}
