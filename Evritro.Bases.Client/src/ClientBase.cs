using System;
using System.Threading.Tasks;
using Flurl.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Logging;

namespace Evritro.Bases.Client
{
    /// <summary>Which service a client talks to: its name, settings key and default address.</summary>
    public class ServiceDetails
    {
        public ServiceDetails(string serviceName, string configKey, string defaultBaseUrl)
        {
            ServiceName = serviceName;
            ConfigKey = configKey;
            DefaultBaseUrl = defaultBaseUrl;
        }

        public string ServiceName { get; }
        public string ConfigKey { get; }
        public string DefaultBaseUrl { get; }
    }

    /// <summary>Marks a client class whose interfaces (in the given namespaces) describe a service.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GenerateClientAttribute : Attribute
    {
        public GenerateClientAttribute(string[] interfaceNamespaces, string className = null)
        {
            InterfaceNamespaces = interfaceNamespaces;
            ClassName = className;
        }

        public string[] InterfaceNamespaces { get; }
        public string ClassName { get; }
    }

    /// <summary>
    /// Base of the REST clients of the cloud services: the Flurl client given, or one for the
    /// address in the settings ("&lt;ConfigKey&gt;:BaseUrl") or the service's default, and the
    /// services' health endpoints.
    /// </summary>
    public abstract class ClientBase
    {
        protected ClientBase(ServiceDetails details, IFlurlClient client, IConfiguration configuration = null, ILogger logger = null)
        {
            Details = details;
            Logger = logger;
            Client = client ?? new FlurlClient(configuration?[details.ConfigKey + ":BaseUrl"] ?? details.DefaultBaseUrl);
        }

        public ServiceDetails Details { get; }

        protected IFlurlClient Client { get; }

        protected ILogger Logger { get; }

        protected Task<HealthStatus> GetHealthLiveAsync() => GetHealthAsync("live");

        protected Task<HealthStatus> GetHealthReadyAsync() => GetHealthAsync("ready");

        private async Task<HealthStatus> GetHealthAsync(string probe)
        {
            try
            {
                var response = await Client.Request("health", probe).AllowAnyHttpStatus().GetAsync().ConfigureAwait(false);
                return response.IsSuccessStatusCode ? HealthStatus.Healthy : HealthStatus.Unhealthy;
            }
            catch (FlurlHttpException)
            {
                return HealthStatus.Unhealthy;
            }
        }
    }
}
