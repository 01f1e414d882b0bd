/*
 * Exposes the web service base URL as WebAddress, read once at construction.
 */
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;

namespace Mps.Client.Mfp.WebHost.Configuration
{
    public class WebEnvironment : IWebEnvironment
    {
        public String WebAddress { get; }

        public WebEnvironment(IWebServiceEnvironment environmentService)
        {
            // A null BaseUrl becomes an empty string.
            WebAddress = environmentService.BaseUrl ?? "";
        }
    }
}
