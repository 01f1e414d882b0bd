/*
 * Autofac registrations for this web API. They cover its controllers, its environment, a single
 * startup object with an optional throttling handler, the single self-hosted app built from these,
 * and a few helper services.
 */
namespace Mps.Client.Mfp.Km.Auth.WebApi
{
    using Autofac;
    using Autofac.Integration.WebApi;
    using Mps.Client.Mfp.Km.Auth.WebApi.Implementation;
    using Mps.Client.Mfp.Km.Auth.WebApi.Interfaces;
    using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
    using Mps.Client.Mfp.Service.Commons.Interfaces;
    using ElteLix.Mps.Client.Mfp.Interfaces;
    using ElteLix.Mps.Client.Mfp.Web.Commons.Implementation;
    using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
    using ElteLix.Mps.Client.Mfp.Web.Commons.Middleware;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Reflection;

    public class KmAuthWebApiAutofacModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Scans the assembly that contains KmAuthWebApiApp, so every ApiController in it,
            // including KmAuthSessionController, becomes resolvable.
            builder.RegisterApiControllers(Assembly.GetAssembly(typeof(KmAuthWebApiApp))); // Register API Controller

            // This registration is not a single instance, so each resolution builds a new
            // KmWebEnvironment and rewrites the address on IKmEnvironment again.
            builder.RegisterType<KmWebEnvironment>().AsSelf().As<IKmWebEnvironment>();

            // The handler list is built once, when the single startup instance is first resolved.
            // The throttling setting is therefore read only at that point.
            builder.Register(ctx =>
            {
            var handlers = new List<DelegatingHandler>();

            if (ctx.Resolve<IThrottlingEnvironment>().ThrottlingEnabled)
            {

                // The handler is resolved by interface and cast, so resolution throws if its
                // implementation is not a DelegatingHandler.
                handlers.Add((DelegatingHandler)ctx.Resolve<IWebApiThrottlingHandler>());
            }

            return new KmAuthWebApiStartup(handlers);

            }).AsSelf().As<IOwinWebAppStartup>().SingleInstance();

            // The app is built from the concrete KmWebEnvironment and the same single
            // KmAuthWebApiStartup registered above, which is also exposed as IOwinWebAppStartup.
            builder.Register(ctx => new KmAuthWebApiApp(ctx.Resolve<KmWebEnvironment>(),
                                                        ctx.Resolve<ISecurePullPrintEnvironment>(),
                                                        ctx.Resolve<KmAuthWebApiStartup>()))
                    .As<ISelfHostedWebApp>()
                    .SingleInstance();

            builder.RegisterType<SecurePrintRedirecter>().As<ISecurePrintRedirecter>();

            builder.RegisterType<AuthorizationHeaderParser>().As<IAuthorizationHeaderParser>();
            builder.RegisterType<CompressionSettings>().AsSelf();
            builder.RegisterType<OwinCompression>().AsSelf();
        }
    }
}
