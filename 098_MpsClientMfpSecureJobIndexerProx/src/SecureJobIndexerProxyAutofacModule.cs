/*
 * Wires the proxy's services into Autofac. Most are singletons, and several interfaces pick an
 * on-site or in-cloud implementation by a tag read when the module loads. Factory lambdas build
 * the HTTP pieces from ISecurePullPrintEnvironment: a proxy-aware HttpClientHandler, Flurl clients
 * for the iMFP data service and the secure print dashboard, and an OpenID discovery cache. The
 * authentication options combine the credentials provider, the discovery cache and the logging
 * adapter with environment flags for LDAP, cloud keys and user info.
 */
using Autofac;
using IdentityModel;
using Mps.Client.Mfp.SecureJobIndexerProxy.Extensions;
using Mps.Client.Mfp.SecureJobIndexerProxy.Implementations;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Utilities.Implementation;
using Evritro.Core.Ldap;
using Evritro.DataProtection;
using Evritro.IdentityModel;
using Evritro.IdentityModel.Logging;
using Evritro.IdentityModel.Validation;
using Evritro.Mps.Credstash;
using Evritro.Mps.SecurePullPrint.iMFP;
using Evritro.Rest;
using Evritro.SecurePrintDashboard;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace Mps.Client.Mfp.SecureJobIndexerProxy
{
    public class SecureJobIndexerProxyAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The tag is read once here and captured by the named-resolution lambdas below; it
            // must match the "OnSite" or "InCloud" names, or those resolutions throw.
            var nameTag = NameTagResolver.GetNameTagFromEnvironment();

            builder.RegisterType<ServiceClientTracingLogAdapter>().AsSelf();

            // registered Ldap Authenticator.
            builder.RegisterType<LdapAuthenticator>().As<ILdapAuthenticator>();

            // registers the spp authentication service.
            builder.RegisterType<SppAuthenticationService>().As<ISppAuthenticationService>().SingleInstance();

            // registers the spp jobs sevice.
            builder.RegisterType<SppJobsService>().As<ISppJobsService>();

            // registers the spp deployment service.
            builder.RegisterType<SppDeploymentService>().As<ISppDeploymentService>();

            // regsiters the spp settings service.
            builder.RegisterType<SppSettingsService>().As<ISppSettingsService>().SingleInstance();
            // This second registration is a separate component, so ISecurePrinterSettings gets its
            // own SppSettingsService singleton, not the one resolved as ISppSettingsService.
            builder.RegisterType<SppSettingsService>().As<ISecurePrinterSettings>().SingleInstance();

            // registers the cloud health service
            builder.RegisterType<CloudHealthService>().As<ICloudHealthService>().SingleInstance();

            // registers the MfpUserInfoClient
            builder.RegisterType<MfpUserInfoClient>().AsSelf();

            // registers the SppLoggingAdapter
            builder.RegisterType<SppLoggingAdapter>().As<ILoggingAdapter>();

            builder.RegisterType<MfpCustomerKeyReader>().AsSelf().AsImplementedInterfaces().SingleInstance();

            builder.RegisterType<DocumentNameDecrypter>().As<IDocumentNameDecrypter>().SingleInstance();

            builder.RegisterType<CustomerKeyService>().As<ICustomerKeyService>().SingleInstance();
            builder.RegisterType<CustomerKey>().As<ICustomerKey>();

            builder.RegisterType<ClientCredentials>().As<IClientCredentials>();
            builder.RegisterType<OnSiteClientIdentity>().As<IClientIdentity>().SingleInstance();

            builder.RegisterType<AwsEnvironment>().As<IAwsEnvironment>().SingleInstance();

            // Credstash takes the AWS environment name and region; because AwsEnvironment reads
            // its YAML in its constructor and rethrows, a bad config file surfaces when this
            // singleton is first resolved.
            builder.Register<Credstash>(c =>
            {
                var awsEnv = c.Resolve<IAwsEnvironment>();
                return new Credstash(awsEnv.AwsEnvironmentName, awsEnv.AwsRegion);
            }).As<ICredstash>().SingleInstance();

            builder.RegisterType<OnSiteCustomerIdProvider>().Named<ICustomerIdProvider>("OnSite").SingleInstance();
            builder.RegisterType<StubCustomerIdProvider>().Named<ICustomerIdProvider>("InCloud").SingleInstance();
            // The unnamed ICustomerIdProvider delegates to the named registration that matches the
            // tag, and as a singleton it makes that choice only once.
            builder.Register(c => c.ResolveNamed<ICustomerIdProvider>(nameTag)).SingleInstance();

            builder.RegisterType<OnSiteClientCredentialService>().Named<IClientCredentialStorage>("OnSite").SingleInstance();
            builder.RegisterType<CloudClientCredentialService>().Named<IClientCredentialStorage>("InCloud").SingleInstance();
            // This registration and the IClientCredentialsProvider one further down are separate
            // components, which gives two distinct ClientCredentialsProvider singletons.
            builder.RegisterType<ClientCredentialsProvider>().AsSelf().SingleInstance();
            // Default IClientCredentialStorage, chosen by tag;
            // AuthenticationClientCredentialsProvider reads credentials through it.
            builder.Register(c => c.ResolveNamed<IClientCredentialStorage>(nameTag)).SingleInstance();

            // Only an on-site key provider is registered; AttestationTokenValidationSettings reads
            // it only when the site service is not cloud-based.
            builder.RegisterType<OnSiteCustomerKeyProvider>().As<ICustomerKeyProvider>().SingleInstance();

            builder.RegisterType<OnSiteCustomerIdResolver>().Named<ICustomerIdResolver>("OnSite");
            builder.RegisterType<InCloudCustomerIdResolver>().Named<ICustomerIdResolver>("InCloud");
            builder.Register(c => c.ResolveNamed<ICustomerIdResolver>(nameTag)).SingleInstance();

            builder.RegisterType<BeaconCommunicationSettings>().As<IBeaconCommunicationSettings>().SingleInstance();

            // Built by hand from the default IClientCredentialStorage and exposed both as itself
            // and as the interface the authentication options use, with one shared instance behind
            // both.
            builder.Register(c => new AuthenticationClientCredentialsProvider(c.Resolve<IClientCredentialStorage>()))
                .AsSelf()
                .As<IAuthenticationClientCredentialsProvider>().SingleInstance();

            builder.RegisterType<ClientCredentialsProvider>()
                .As<IClientCredentialsProvider>()
                .SingleInstance();

            builder.RegisterType<ServiceClientTokenProvider>().As<IServiceClientTokenProvider>().SingleInstance();

            builder.RegisterType<EmailAddressValidator>().As<IEmailAddressValidator>();

            // Wraps a Flurl client for ImfpDataServiceUri over a handler from the registration
            // below; a null or malformed URI makes the Uri constructor throw on first resolve.
            builder.Register(_ => new iMFPDataServiceClient
                (new System.Uri(_.Resolve<ISecurePullPrintEnvironment>().ImfpDataServiceUri).CreateFlurlClient(_.Resolve<HttpClientHandler>())))
                .As<IiMFPDataServiceClient>().SingleInstance();

            builder.Register(_ =>
                {
                    HttpClientHandler handler = _.Resolve<HttpClientHandler>();
                    var environment = _.Resolve<ISecurePullPrintEnvironment>();
                    string uri = environment.SecurePrintDashboardUri;
                    Evritro.SecurePrintDashboard.ISecurePrintDashboard? securePrintDashboard = null;

                    // An empty or missing URI leaves the dashboard null, but the provider is still
                    // built, and CloudHealthService then reports healthy without calling anything.
                    if (!string.IsNullOrEmpty(uri))
                    {
                        securePrintDashboard = new Evritro.SecurePrintDashboard.SecurePrintDashboard(new System.Uri(uri).CreateFlurlClient(handler));
                    }

                    return new SecurePrintDashboardProvider(securePrintDashboard);
                })
                .As<ISecurePrintDashboardProvider>().SingleInstance();

            builder.RegisterType<MfpAuthenticationClientSettings>().As<IMfpAuthenticationClientSettings>().SingleInstance();

            builder.RegisterType<MfpAuthenticationClient>().As<IMfpAuthenticationClient>().SingleInstance();

            builder.RegisterType<IdentityTokenValidator>().As<IIdentityTokenValidator>();
            builder.RegisterType<TokenResponseValidator>().As<ITokenResponseValidator>();

            // Registered with no lifetime, so the options are rebuilt on each resolve, with a
            // fresh domain lookup and a new MfpAuthenticationKeyProvider.
            builder.Register(c =>
            {
                MfpAuthenticationClientOptions? options = null;
                bool ldapSupport = c.Resolve<ISecurePullPrintEnvironment>().EnableLDAPSupport;
                bool isCloudEnv = c.Resolve<ISecurePullPrintEnvironment>().UseCloudAuthentication;
                bool loadUserInfo = c.Resolve<ISecurePullPrintEnvironment>().LoadUserInfo;
                string currentDomain = IPGlobalProperties.GetIPGlobalProperties().DomainName;

                try
                {
                    // ldapSupport feeds both the constructor argument and LdapAuthentication; an
                    // exception from the constructor or from any nested resolve lands in the catch
                    // below.
                    options = new MfpAuthenticationClientOptions(ldapSupport)
                    {
                        ClientCredentialsProvider = c.Resolve<IAuthenticationClientCredentialsProvider>(),
                        DiscoveryCache = c.Resolve<IdentityModel.Client.DiscoveryCache>(),
                        LdapAuthentication = ldapSupport,
                        LoadUserInfo = loadUserInfo,
                        CurrentDomain = currentDomain,
                        LoggingAdapter = c.Resolve<ILoggingAdapter>(),
                        KeyProvider = new MfpAuthenticationKeyProvider(isCloudEnv)
                    };
                }
                catch (System.Exception ex)
                {
                    string customMessage = ex.Message;
                    // An exception whose Source is System.DirectoryServices is logged with a fixed
                    // LDAP message instead of its own text.
                    if (ex.Source == "System.DirectoryServices")
                    {
                        customMessage = "The LDAP server was not reachable.";
                    }

                    c.Resolve<ILogProvider>().Runtime.LogError(Constants.Vendor.Ralvirix,
                                            "ERROR: creating an instance of the MfpAuthenticationClientOptions: " + customMessage + ".");
                }

                // After a failure, options is still null and is returned as it is, because the
                // error is only logged and not rethrown.
                return options;
            });

            builder.Register(c =>
            {
                var discoveryEndpoint = c.Resolve<ISecurePullPrintEnvironment>().IdentityServiceUri.TrimEnd('/') + "/login/.well-known/openid-configuration";
                return new IdentityModel.Client.DiscoveryCache(
                    new IdentityModel.Client.DiscoveryClient(discoveryEndpoint, c.Resolve<HttpClientHandler>())
                    {
                        Policy = new IdentityModel.Client.DiscoveryPolicy
                        {
                            AuthorityNameComparison = System.StringComparison.OrdinalIgnoreCase,
                            RequireHttps = discoveryEndpoint.StartsWith("https://")
                        }
                    });
            }).SingleInstance();

            // No lifetime is set, so each resolve gets a new handler; UseProxy is on only when the
            // environment supplies a WebProxy.
            builder.Register(c =>
            {
                IWebProxy webProxy = c.Resolve<ISecurePullPrintEnvironment>().WebProxy;
                return new HttpClientHandler
                {
                    Proxy = webProxy,
                    UseProxy = webProxy != null,
                };
            });

            // Each call of the registered factory returns a new SppCredentials object built with
            // its default constructor.
            builder.Register<System.Func<ElteLix.Mps.Client.Mfp.Types.SppCredentials>>((f) => {
                return () =>
                {
                    return new ElteLix.Mps.Client.Mfp.Types.SppCredentials();
                };
            });

            // Its constructor throws unless the logger, the environment and the settings service
            // resolve to non-null instances; the customer key provider is not checked.
            builder.RegisterType<AttestationTokenValidationSettings>().As<IAttestationTokenValidationSettings>().SingleInstance();
        }
    }
}
