/*
 * Entry point the host calls to plug Nancy into the OWIN pipeline with the Bootstrapper that
 * Autofac built.
 */
using Nancy;
using Nancy.Bootstrapper;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Nancy.Owin;
using Owin;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using Autofac;
using System.Web.Http;

namespace Mps.Client.Mfp.WebHost.Configuration
{
    /// <summary>
    /// OWIN Startup.cs uses as Entry point to WebApi
    /// </summary>
    public class Startup : IOwinWebAppStartup
    {
        private readonly Bootstrapper _bootstrapper;

        /// <summary>
        /// Config, container and environmentService are neither set nor read in this class.
        /// </summary>
        public HttpConfiguration Config { get; set; }

        public ILifetimeScope container { get; set; }  

        public IWebEnvironment environmentService { get; set; }

        public Startup(Bootstrapper bootstrapper)
        {
            _bootstrapper = bootstrapper;
        }

        // This method is required by Katana:
        public void Configuration(IAppBuilder app)
        {
            app.UseNancy(options =>
            {
                options.Bootstrapper = _bootstrapper;
                // Not-found and server-error responses from Nancy are passed on to the next OWIN
                // middleware instead of being returned.
                options.PassThroughWhenStatusCodesAre(HttpStatusCode.NotFound, HttpStatusCode.InternalServerError);
            });
            
        }

    }
}
