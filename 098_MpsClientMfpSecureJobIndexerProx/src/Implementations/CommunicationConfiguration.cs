/*
 * Holds the site service's outbound proxy settings and cloud endpoints, which Load reads with
 * Json.NET from a file path. GetProxy turns the proxy settings into an IWebProxy when asked.
 */
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// The cloud endpoints and the outbound proxy of the site service, read from
    /// Configuration/Communication.json in the data folder.
    /// </summary>
    public class CommunicationConfiguration
    {
        /// <summary>
        /// These defaults apply when the JSON omits a section; an explicit null in the JSON still
        /// replaces them, which is why GetProxy checks Proxy for null.
        /// </summary>
        public ProxySettings Proxy { get; set; } = new ProxySettings();
        public ServiceEndpoints Services { get; set; } = new ServiceEndpoints();

        public static CommunicationConfiguration Load(string path)
        {
            // Backslashes become the platform's separator, so Windows-style paths also resolve
            // where the separator is '/'.
            var json = File.ReadAllText(path.Replace('\\', Path.DirectorySeparatorChar));
            return JsonConvert.DeserializeObject<CommunicationConfiguration>(json);
        }

        /// <summary>The proxy to use for cloud calls, or null when none is enabled.</summary>
        public IWebProxy GetProxy()
        {
            if (Proxy == null || !Proxy.Enabled)
                return null;
            // The WebProxy constructor throws if Url is not a valid address.
            var proxy = new WebProxy(Proxy.Url);
            // Credentials are attached only when a user name is given; a null password is passed
            // through as it is.
            if (Proxy.Username != null)
                proxy.Credentials = new NetworkCredential(Proxy.Username, Proxy.Password);
            return proxy;
        }

        public class ProxySettings
        {
            public bool Enabled { get; set; }
            public string Url { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
        }

        public class ServiceEndpoint
        {
            public Uri Endpoint { get; set; }
        }

        public class ServiceEndpoints
        {
            public ServiceEndpoint SecurePrinterApi { get; set; }
            public ServiceEndpoint SecurePrintDashboardApi { get; set; }
            public ServiceEndpoint IdentityAuthority { get; set; }
            public ServiceEndpoint LoginApi { get; set; }
            public ServiceEndpoint CloudConnector { get; set; }
        }
    }
}
