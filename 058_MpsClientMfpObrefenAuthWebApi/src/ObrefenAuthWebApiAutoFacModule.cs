/*
 * Registers this Web API's controllers, environment, startup, self-hosted app and helper types
 * with Autofac. The startup is built once, with a handler list that holds the throttling handler
 * only when throttling is enabled. The app is built once from the concrete Obrefen environment and
 * startup, so it serves at the Obrefen address with those handlers.
 */
using System.Collections.Generic;
using System.Reflection;
using Autofac;
using Autofac.Integration.WebApi;

using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Implementation;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Implementation;
using ElteLix.Mps.Client.Mfp.Web.Commons.Middleware;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi
{
    public class ObrefenAuthWebApiAutoFacModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registers every ApiController in this assembly, which includes ObrefenAuthController.
            builder.RegisterApiControllers(Assembly.GetAssembly(typeof (ObrefenAuthWebApiApp)));

            builder.RegisterType<ObrefenWebEnvironment>().As<IObrefenWebEnvironment>().AsSelf();

            // With throttling disabled the handler list stays empty, and the startup runs with no
            // extra delegating handlers.
            builder.Register(ctx =>
            {
                var handlers = new List<System.Net.Http.DelegatingHandler>();
                var throttlingEnv = ctx.Resolve<IThrottlingEnvironment>();
                if (throttlingEnv.ThrottlingEnabled)
                {
                    // The resolved throttling handler must be a DelegatingHandler; any other type
                    // makes this cast throw while the startup is being resolved.
                    handlers.Add((System.Net.Http.DelegatingHandler) ctx.Resolve<IWebApiThrottlingHandler>());
                }

                return new ObrefenAuthWebApiStartup(handlers);
            })
                .As<IOwinWebAppStartup>()
                .AsSelf()
                .SingleInstance();

            // Resolved by concrete types so the app receives the Obrefen environment and startup
            // rather than other registrations of the interfaces.
            builder.Register(ctx => new ObrefenAuthWebApiApp(
                    ctx.Resolve<ObrefenWebEnvironment>(),
                    ctx.Resolve<ISecurePullPrintEnvironment>(),
                    ctx.Resolve<ObrefenAuthWebApiStartup>())
                ).As<ISelfHostedWebApp>()
                .SingleInstance();

            // Registered per dependency; the controller's Logout uses it to read the token from
            // the request headers.
            builder.RegisterType<AuthorizationHeaderParser>()
                .As<IAuthorizationHeaderParser>();

            // Both compression types are registered as themselves only, so they have to be
            // resolved by their concrete types.
            builder.RegisterType<CompressionSettings>();
            builder.RegisterType<OwinCompression>();
        }
    }
}
