using System.Web.Http;
using Autofac;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Owin;

namespace ElteLix.Mps.Client.Mfp.Web.Commons.Interface
{
    /// <summary>
    /// The OWIN startup of a self-hosted web app: the app sets the configuration, container and web
    /// environment on it, and Katana calls Configuration to build the app's pipeline.
    /// </summary>
    public interface IOwinWebAppStartup
    {
        HttpConfiguration Config { get; set; }

        ILifetimeScope container { get; set; }

        IWebEnvironment environmentService { get; set; }

        void Configuration(IAppBuilder app);
    }
}
