/*
 * Hosts the vendor's authentication Web API as a self-hosted OWIN app and registers everything it
 * needs in Autofac. The module registers the API controllers, the web environment, one startup
 * whose handler list holds the throttling handler only when throttling is enabled, and one app
 * built from these. The app decides in its constructor whether it runs at all, and it does not run
 * when the site service is cloud based. When it is disabled, every later call does nothing.
 * SetDependencyResolver puts the container on the startup. Start then passes the startup's
 * Configuration to WebApp.Start, and Stop disposes the server that Start created.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Autofac;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Implementation;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using ElteLix.Mps.Client.Mfp.Web.Commons.Middleware;
using Autofac.Integration.WebApi;
using Microsoft.Owin.Hosting;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Implementation;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi
{
    /// <summary>The Lexmark authentication and tracking app, served at its web address unless the site service is cloud based.</summary>
    public class LexmarkAuthWebApiApp : ISelfHostedWebApp
    {
        /// <summary>
        /// Fixed at construction. When false, none of the other fields is ever set, which is why
        /// every member checks this flag first.
        /// </summary>
        private readonly bool _isEnabled;
        private readonly string _url;
        private readonly IOwinWebAppStartup _startup;
        /// <summary>
        /// Handle of the running server; only Start sets it, and Stop disposes it.
        /// </summary>
        private IDisposable _server;

        public LexmarkAuthWebApiApp(IWebEnvironment webEnvironment, ISecurePullPrintEnvironment sppEnvironment, IOwinWebAppStartup startup)
        {
            _isEnabled = !sppEnvironment.IsCloudBasedSiteService;
            if (_isEnabled)
            {
                _startup = startup;
                // The startup gets the web environment and a fresh HttpConfiguration here; its
                // container arrives later, from SetDependencyResolver.
                _startup.environmentService = webEnvironment;
                _startup.Config = new HttpConfiguration();
                _url = webEnvironment.WebAddress;
            }
        }

        public void SetDependencyResolver(ILifetimeScope scope)
        {
            if (_isEnabled)
                _startup.container = scope;
        }

        public void Start()
        {
            if (_isEnabled)
            {
                Console.WriteLine("ServiceHost running on " + _url);
                // The HttpListener server factory is named explicitly, and the returned handle
                // keeps the listener open until Stop disposes it.
                _server = WebApp.Start(new StartOptions(_url) { ServerFactory = "Microsoft.Owin.Host.HttpListener" }, _startup.Configuration);
            }
        }

        public void Shutdown()
        {
            // Shutdown only logs; the listener keeps serving until Stop.
            if (_isEnabled)
                Console.WriteLine("ServiceHost shutting down");
        }

        public void Stop()
        {
            if (_isEnabled)
            {
                Console.WriteLine("Server shutting down");
                // Disposing the handle closes the listener; Start has to have run first, since
                // _server is set only there.
                _server.Dispose();
                Console.WriteLine("ServiceHost stopped");
            }
        }
    }

    public class LexmarkAuthWebApiStartup : WebApiStartup
    {
        public LexmarkAuthWebApiStartup(List<DelegatingHandler> handlers) : base(typeof(LexmarkAuthWebApiStartup), handlers)
        {
        }
    }

    public class LexmarkAuthWebApiAutofacModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Controllers are found by scanning this assembly.
            builder.RegisterApiControllers(typeof(LexmarkAuthWebApiApp).Assembly);

            builder.RegisterType<LexmarkWebEnvironment>().AsSelf().As<ILexmarkWebEnvironment>();

            // Built once because of SingleInstance, so the throttling setting is read only at the
            // first resolve, and later changes neither add nor remove the handler.
            builder.Register(ctx =>
            {
                var handlers = new List<DelegatingHandler>();
                if (ctx.Resolve<IThrottlingEnvironment>().ThrottlingEnabled)
                    handlers.Add((DelegatingHandler)ctx.Resolve<IWebApiThrottlingHandler>());
                return new LexmarkAuthWebApiStartup(handlers);
            }).AsSelf().SingleInstance();

            // Resolves the concrete environment registered AsSelf above and exposes the app as the
            // single ISelfHostedWebApp.
            builder.Register(ctx => new LexmarkAuthWebApiApp(ctx.Resolve<LexmarkWebEnvironment>(),
                                                             ctx.Resolve<ISecurePullPrintEnvironment>(),
                                                             ctx.Resolve<LexmarkAuthWebApiStartup>()))
                .As<ISelfHostedWebApp>()
                .SingleInstance();

            // No lifetime is set for these, so Autofac creates a new instance for each resolve.
            builder.RegisterType<BeaconConversionHelper>().As<IBeaconConversionHelper>();
            builder.RegisterType<AuthorizationHeaderParser>().As<IAuthorizationHeaderParser>();
            builder.RegisterType<CompressionSettings>().AsSelf();
            builder.RegisterType<OwinCompression>().AsSelf();
        }
    }
}
