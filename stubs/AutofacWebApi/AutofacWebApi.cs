// Stand-in for Autofac.WebApi2, Autofac.Owin and Autofac.WebApi2.Owin (Autofac's Web API and OWIN integration,
// which no registry serves), on the served Autofac and Microsoft.AspNet.WebApi.Core: API controllers registered
// one per request, a dependency resolver over a lifetime scope, and the OWIN middleware that gives each request
// a lifetime scope of its own (tagged AutofacWebRequest, holding the request's IOwinContext), from which Web API
// then resolves the request's controller and services. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using System.Web.Http.Hosting;
using Autofac;
using Autofac.Builder;
using Autofac.Core.Lifetime;
using Autofac.Features.Scanning;
using Autofac.Integration.WebApi;
using Microsoft.Owin;

namespace Autofac.Integration.WebApi
{
    public static class RegistrationExtensions
    {
        /// <summary>Registers the assemblies' API controllers (IHttpController classes named *Controller), one per request.</summary>
        public static IRegistrationBuilder<object, ScanningActivatorData, DynamicRegistrationStyle> RegisterApiControllers(
            this ContainerBuilder builder, params Assembly[] assemblies) =>
            builder.RegisterAssemblyTypes(assemblies)
                .Where(type => typeof(IHttpController).IsAssignableFrom(type) && type.Name.EndsWith("Controller", StringComparison.Ordinal))
                .InstancePerRequest();
    }

    /// <summary>Resolves from one lifetime scope, which it ends when disposed.</summary>
    public class AutofacWebApiDependencyScope : IDependencyScope
    {
        public AutofacWebApiDependencyScope(ILifetimeScope lifetimeScope)
        {
            LifetimeScope = lifetimeScope;
        }

        public ILifetimeScope LifetimeScope { get; }

        public object GetService(Type serviceType) => LifetimeScope.ResolveOptional(serviceType);

        public IEnumerable<object> GetServices(Type serviceType) =>
            ((IEnumerable<object>)LifetimeScope.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType))).ToList();

        public virtual void Dispose() => LifetimeScope.Dispose();
    }

    /// <summary>Web API's resolver over the host's container: a scope begun for a request is tagged AutofacWebRequest.</summary>
    public class AutofacWebApiDependencyResolver : AutofacWebApiDependencyScope, IDependencyResolver
    {
        public AutofacWebApiDependencyResolver(ILifetimeScope container) : base(container)
        {
        }

        public IDependencyScope BeginScope() =>
            new AutofacWebApiDependencyScope(LifetimeScope.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag));

        /// <summary>The container is the host's: it ends with the host, not with Web API.</summary>
        public override void Dispose()
        {
        }
    }

    /// <summary>Hands Web API the lifetime scope that UseAutofacMiddleware began for the request.</summary>
    internal class DependencyScopeHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (request.Properties.TryGetValue("MS_OwinEnvironment", out var environment) &&
                ((IDictionary<string, object>)environment).TryGetValue(Owin.AutofacAppBuilderExtensions.LifetimeScopeKey, out var scope))
                request.Properties[HttpPropertyKeys.DependencyScope] = new AutofacWebApiDependencyScope((ILifetimeScope)scope);
            return base.SendAsync(request, cancellationToken);
        }
    }
}

namespace Owin
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public static class AutofacAppBuilderExtensions
    {
        internal const string LifetimeScopeKey = "autofac:OwinLifetimeScope";

        /// <summary>Gives each request a lifetime scope of its own, tagged AutofacWebRequest, with its IOwinContext.</summary>
        public static IAppBuilder UseAutofacMiddleware(this IAppBuilder app, ILifetimeScope container) =>
            app.Use(new Func<AppFunc, AppFunc>(next => async environment =>
            {
                using (var scope = container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag,
                    builder => builder.RegisterInstance(new OwinContext(environment)).As<IOwinContext>()))
                {
                    environment[LifetimeScopeKey] = scope;
                    await next(environment).ConfigureAwait(false);
                }
            }));

        /// <summary>Lets Web API resolve each request's controller and services from the request's lifetime scope.</summary>
        public static IAppBuilder UseAutofacWebApi(this IAppBuilder app, HttpConfiguration configuration)
        {
            configuration.MessageHandlers.Insert(0, new DependencyScopeHandler());
            return app;
        }
    }
}
