using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using Autofac;
using Autofac.Integration.WebApi;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using ElteLix.Mps.Client.Mfp.Web.Commons.Middleware;
using Owin;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    /// <summary>
    /// The OWIN startup of a self-hosted Web API app: the API controllers of the startup type's own assembly, by
    /// their attribute routes, each request resolved from a lifetime scope of the host's container, with the
    /// app's handlers in the order given, and compressed answers.
    /// </summary>
    public class WebApiStartup : IOwinWebAppStartup
    {
        private readonly Type _startupType;
        private readonly List<DelegatingHandler> _handlers;

        public WebApiStartup(Type startupType, List<DelegatingHandler> handlers)
        {
            _startupType = startupType;
            _handlers = handlers;
        }

        public HttpConfiguration Config { get; set; }

        public ILifetimeScope container { get; set; }

        public IWebEnvironment environmentService { get; set; }

        public void Configuration(IAppBuilder app)
        {
            // Every app's assembly is loaded in the host, so each app finds only its own controllers.
            Config.Services.Replace(typeof(IAssembliesResolver), new StartupAssembliesResolver(_startupType.Assembly));
            Config.MapHttpAttributeRoutes();
            Config.DependencyResolver = new AutofacWebApiDependencyResolver(container);
            _handlers.ForEach(Config.MessageHandlers.Add);

            app.UseAutofacMiddleware(container);
            app.Use(new Func<AppFunc, AppFunc>(container.Resolve<OwinCompression>().Invoke));
            app.UseAutofacWebApi(Config);
            app.UseWebApi(Config);
        }

        private class StartupAssembliesResolver : IAssembliesResolver
        {
            private readonly Assembly _assembly;

            public StartupAssembliesResolver(Assembly assembly)
            {
                _assembly = assembly;
            }

            public ICollection<Assembly> GetAssemblies() => new[] { _assembly };
        }
    }
}
