/*
 * Registers the service's shared components with Autofac and sets their lifetimes. Most
 * registrations map a concrete type to its interface. Metrics, asset-token validation and the
 * attestation inspector are built by lambdas that read settings from the container when first
 * resolved. The session service is picked by a tag read from the environment before any
 * registration runs. Components marked SingleInstance are created once per container and shared,
 * so anything they capture at construction stays fixed for the container's life.
 */
using Autofac;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Localization;
using Mps.Client.Mfp.Service.Commons.Profiling.Implementation;
using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;
using Mps.Client.Mfp.Service.Commons.Utilities.Implementation;
using Mps.Client.Mfp.Service.Commons.Utilities.Interface;
using Mps.Client.Mfp.Service.Commons.Web.Implementation;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Evritro.Core.CustomerContext.Interfaces;
using Evritro.Mfp.Services.Lib.Hp.ServerContext;
using Evritro.Mfp.Services.Lib.Hp.Interfaces.ServerContext;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Mfp.Services.Lib.Session.SessionSerialization;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.AssetTokenValidator;
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.IdentityModel;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;

namespace Mps.Client.Mfp.Service.Commons
{
    public class CommonsAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The tag is read once, when the module loads, and the session-service lambda below
            // closes over it, so later changes to the environment do not affect this container.
            var nameTag = NameTagResolver.GetNameTagFromEnvironment();

            // This is a single instance, so EnableMetrics is checked only on first resolve. When
            // it is false, every consumer shares one MetricsNoOp and no log provider is resolved.
            builder.Register<IMetrics>(c =>
            {
                IMetrics metrics;

                IMetricsEnvironment metricsEnvironment = c.Resolve<IMetricsEnvironment>();

                if (metricsEnvironment.EnableMetrics)
                {
                    metrics = new Metrics(c.Resolve<ILogProvider>(), metricsEnvironment);
                }
                else
                {
                    metrics = new MetricsNoOp();
                }

                return metrics;
            }).As<IMetrics>().SingleInstance();

            /* customer entity */
            builder.RegisterType<CustomerEntity>().As<ICustomerEntity>();
            // Explicit factory delegates let callers build an entity from just a Guid, or from a
            // Guid and two strings.
            builder.Register(
                c => new Func<Guid, ICustomerEntity>(
                    g => new CustomerEntity(g)));
            builder.Register(
                c => new Func<Guid, string, string, ICustomerEntity>(
                    (g, h, i) => new CustomerEntity(g, h, i)));
            builder.RegisterType<CustomerEntityValidator>().As<ICustomerValidator>();

            /* profiling */
            builder.RegisterType<ProfilingDataPoint>().As<IProfilingDataPoint>();
            builder.RegisterType<BulkProfilingData>().As<IBulkProfilingData>();
            // ProfilingService is shared across the container, while data points and bulk data are
            // created fresh on each resolve.
            builder.RegisterType<ProfilingService>().As<IProfilingService>().SingleInstance();

            /* credential storage */
            builder.RegisterType<CredentialStorage>().As<ICredentialStorage>();

            // Autofac uses the last registration of a service as its default, so these later
            // registrations are the ones resolved. Their types and lifetimes match the ones above.
            builder.RegisterType<ProfilingDataPoint>()
                .As<IProfilingDataPoint>();

            builder.RegisterType<BulkProfilingData>()
                .As<IBulkProfilingData>();

            builder.RegisterType<ProfilingService>()
                .As<IProfilingService>()
                .SingleInstance();

            // The per-request lifetime matters because the resolver captures the remote IP in its
            // constructor. A longer-lived instance would keep reporting the first caller's
            // address.
            builder.RegisterType<OwinWebApiIpAddressResolver>()
                .As<IOwinWebApiIpAddressResolver>()
                .InstancePerRequest();

            builder.RegisterType<StringLocalizer>().As<IStringLocalizer>();

            // helper class for host name resolving
            builder.RegisterType<DnsHelper>().As<IDnsHelper>();
            builder.RegisterType<HostIpAddressResolver>().As<IHostIpAddressResolver>();

            // user and device information
            builder.RegisterType<Evritro.Mfp.Services.Lib.Session.UserInformation>().As<IUserInformation>();
             builder.RegisterType<Evritro.Mfp.Services.Lib.Session.DeviceInformation>().As<IDeviceInformation>();
              builder.RegisterType<Evritro.Mfp.Services.Lib.Session.Session>().As<ISession>();
            
            // session management
            builder.RegisterType<RedisSessionEnvironment>()
                .As<ISessionEnvironment>()
                .SingleInstance();

            builder.RegisterType<SessionSerializer>()
                .As<ISessionSerializer>()
                .SingleInstance();

            builder.RegisterType<SessionCreationConverter>().As<Newtonsoft.Json.Converters.CustomCreationConverter<ISession>>().SingleInstance();
            builder.RegisterType<InterfaceCreationConverter<IAuthenticationWorkflows, AuthenticationWorkflows>>().As<Newtonsoft.Json.Converters.CustomCreationConverter<IAuthenticationWorkflows>>().SingleInstance();

            builder.RegisterType<LogProviderILoggerAdapter>()
                .As<ILogger>();

            builder.RegisterType<WebApiThrottleLogger>()
                .As<IWebApiThrottleLogger>();

            // The validator is built once and shared, so the in-memory token cache below lives as
            // long as the container and serves every validation.
            builder.Register<IAssetTokenValidator>(c =>
            {
                // This distributed-cache instance is private to the validator. Its options factory
                // has no configure or post-configure actions, so it runs with default
                // MemoryDistributedCacheOptions.
                var memoryDistributedCache =
                    new MemoryDistributedCache(new Microsoft.Extensions.Options.OptionsManager<
                        MemoryDistributedCacheOptions>(
                        new Microsoft.Extensions.Options.OptionsFactory<
                            MemoryDistributedCacheOptions>(
                            Enumerable.Empty<
                                Microsoft.Extensions.Options.IConfigureOptions<MemoryDistributedCacheOptions>>(),
                            Enumerable.Empty<
                                Microsoft.Extensions.Options.IPostConfigureOptions<
                                    MemoryDistributedCacheOptions>>())));
                // Access tokens are validated against the identity service URI from settings, and
                // results are cached under keys prefixed with SiteService.
                var accessTokenAuthenticator = new AccessTokenAuthenticator(
                    new AccessTokenValidationOptions()
                    {
                        Authority = c.Resolve<IAttestationTokenValidationSettings>().IdentityServiceUri,
                        EnableCaching = true,
                        CacheKeyPrefix = "SiteService"
                    },
                    new Clock(),
                    memoryDistributedCache);

                return new AssetTokenValidator(c.Resolve<IBasicAuthHeaderParser>(),
                   accessTokenAuthenticator);
            }).As<IAssetTokenValidator>()
                .SingleInstance();


            // Both handlers are also exposed as DelegatingHandler. Resolving all DelegatingHandler
            // services yields both, while resolving a single one gives the one registered last.
            builder.RegisterType<WebApiThrottlingHandler>()
                .As<IWebApiThrottlingHandler>()
                .As<DelegatingHandler>();

            builder.RegisterType<WebApiVersionHandler>()
                .As<IWebApiVersionHandler>()
                .As<DelegatingHandler>();

            builder.RegisterType<BasicAuthHeaderParser>()
                .As<IBasicAuthHeaderParser>()
                .SingleInstance();

            builder.RegisterType<AttestationTokenValidationBehavior>()
                .As<IAttestationTokenValidationBehavior>();

            // The inspector is a single instance, so the requirement is evaluated only on first
            // resolve. Always selects the unconditional inspector; any other value selects the
            // conditional one, which also receives the settings.
            builder.Register<IAttestationTokenValidationInspector>(c =>
            {
                if (c.Resolve<IAttestationTokenValidationSettings>()
                    .PreCheckAssetTokenValidationRequirement() ==
                    AttestationTokenValidationRequirement.Always)
                {
                    return new AttestationTokenValidationInspector(c.Resolve<IAssetTokenValidator>(),
                        c.Resolve<ILogProvider>(),
                        c.Resolve<IWcfRequestDataResolver>());
                }

                return new ConditionalAttestationTokenValidationInspector
                (
                    c.Resolve<IAttestationTokenValidationSettings>(),
                    c.Resolve<IAssetTokenValidator>(),
                    c.Resolve<ILogProvider>(),
                    c.Resolve<IWcfRequestDataResolver>()
                );
            })
                .As<IAttestationTokenValidationInspector>()
                .SingleInstance();

          builder.RegisterType<GlobalErrorHandlerBehavior>().As
            <IGlobalErrorHandlerBehavior>();
            builder.RegisterType<GlobalErrorHandler>().As
                <IGlobalErrorHandler>();

            builder.RegisterType<CustomerContextHelper>()
               .As<ICustomerContextHelper>()
               .SingleInstance();

            // session management
            builder.Register(
                c => new Func<ConcurrentDictionary<Guid, ISession>>(
                    () => new ConcurrentDictionary<Guid, ISession>()));
            // The factory registered just above returns a new empty ConcurrentDictionary of
            // sessions on every call. Both session services are registered under names only, so
            // neither one is the unnamed ISessionService by itself.
            builder.RegisterType<SessionService>()
                .Named<ISessionService>("OnSite")
                .SingleInstance();
            builder.RegisterType<RedisSessionService>()
                .Named<ISessionService>("InCloud")
                .SingleInstance();

            // The unnamed ISessionService resolves to the named one that matches the tag read at
            // load, either OnSite or InCloud. A tag matching neither makes resolution throw.
            builder.Register(c => c.ResolveNamed<ISessionService>(nameTag))
                .As<ISessionService>()
                .SingleInstance();

            builder.RegisterType<ServerContextId>().As<IServerContextId>();

            builder.RegisterType<ServerContextIdSerializer>().As<IServerContextIdSerializer>().SingleInstance();

            builder.RegisterType<AwaRedirecter>().As<IAwaRedirecter>().SingleInstance();

            // No lifetime is given, so each resolve builds a new MemoryCache with default options.
            // The singleton SiteServiceCache keeps whichever instance it received.
            builder.Register(c => new MemoryCache(new MemoryCacheOptions()))
                .As<IMemoryCache>();

            builder.RegisterType<SiteServiceCache>().As<ISiteServiceCache>()
                .SingleInstance();
            
            builder.RegisterType<SecureReleaseSettingsChangedEventObserver>()
                .As<ISecureReleaseSettingsChangedEventObserver>()
                .SingleInstance();

            builder.RegisterType<AppVersionResolver>()
                .As<IAppVersionResolver>()
                .SingleInstance();
        }
    }
}
