/*
 * Builds the vendor's web address once, at construction, by appending the container name and a
 * slash to the shared base URL; nothing is inserted between the two.
 */
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Implementation
{
    public class LexmarkWebEnvironment : ILexmarkWebEnvironment
    {
        /// <summary>Container name as used in all APIs and web pages.</summary>
        public const string Vendor = "lexmark";

        public LexmarkWebEnvironment(IWebServiceEnvironment environmentService)
        {
            WebAddress = environmentService.BaseUrl + Vendor + "/";
        }

        public string WebAddress { get; }
    }
}
