/*
 * Builds a Flurl client for a base URI whose HTTP client factory hands back one handler supplied
 * by the caller. Settings on that handler, such as a proxy, then apply to requests this client
 * sends.
 */
using System;
using System.Net.Http;
using Flurl.Http;
using Flurl.Http.Configuration;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Extensions
{
    internal static class FlurlExtensoins
    {
        public static IFlurlClient CreateFlurlClient(this Uri uri, HttpClientHandler clientHandler)
        {
            var client = new FlurlClient(uri.ToString());
            client.Configure(settings => settings.HttpClientFactory = new ProxySupportedHttpClientFactory(clientHandler));
            return client;
        }

        private class ProxySupportedHttpClientFactory : DefaultHttpClientFactory
        {
            private HttpClientHandler _clientHandler;

            public ProxySupportedHttpClientFactory(HttpClientHandler clientHandler)
            {
                _clientHandler = clientHandler;
            }

            /// <summary>
            /// Returns the same handler instance on each call, rather than building a fresh one as
            /// the base factory would.
            /// </summary>
            public override HttpMessageHandler CreateMessageHandler()
            {
                return _clientHandler;
            }
        }

    }
}
