/*
 * Builds the Autofac container for the whole service and drives startup and shutdown of the
 * components found in it. The constructor loads the component assemblies, scans them into a
 * container, opens a lifetime scope on it, creates a default customer context and writes a start
 * banner to the logs. Start verifies the customer key, then runs three phases in order: service
 * host initializers, self-hosted web apps and other child services, recording each web app and
 * child service that started. Stop cancels verification and stops only the recorded items; Dispose
 * disposes the recorded child services, the scope and the default context.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Features.Scanning;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Exceptions;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Utilities.Implementation;
using Mps.Client.Mfp.Service.Commons.Utilities.Interface;
using Mps.Client.Mfp.Service.Implementation;
using Mps.Client.Mfp.Service.Services;
using Mps.Client.Mfp.WebHost.Implementation;
using Evritro.Core.CustomerContext.Implementation;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Reflection;
using System.Threading;
using Mps.Client.Mfp.SignalRHost.Interfaces;
using Mps.Client.Mfp.Km.Commons.Interface;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using Evritro.Core.CustomerContext.Interfaces;
using Mps.Client.Mfp.MessageQueue.Implementation;

namespace Mps.Client.Mfp.Service
{
    public class ServiceBootstrapper : IDisposable
    {
        /// <summary>
        /// Every resolve in this class goes through this scope.
        /// </summary>
        private readonly ILifetimeScope _container;
        /// <summary>
        /// Filled only after an item's Start returns, so Stop and Dispose never touch an item that
        /// failed or was never reached.
        /// </summary>
        private readonly List<ISelfHostedWebApp> _startedWebApps = new List<ISelfHostedWebApp>();
        private readonly List<IChildService> _startedChildServices = new List<IChildService>();
        private ILogProvider _logger;
        /// <summary>
        /// Created only by VerifyCustomer on its non-cloud path and null otherwise, hence the
        /// null-conditional cancel in Stop.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;
        /// <summary>
        /// Resolved by Start and used again by Stop for its counter.
        /// </summary>
        private IMetrics _metrics;
        /// <summary>
        /// Held only so Dispose can dispose it.
        /// </summary>
        private ICustomerContext _defaultContext;


        public ServiceBootstrapper()
        {
            // Must precede BuildContainer, which scans only assemblies already loaded in the
            // AppDomain; an assembly not loaded here would contribute no modules, initializers or
            // child services.
            LoadAssemblies();

            _container = BuildContainer().BeginLifetimeScope();

            BeginDefaultCustomerContext();

            _logger = _container.Resolve<ILogProvider>();
            LoggingTraceListener.Logger = _logger; // for the benefit of any subsequent libs using System.Diagnostic tracing!

            LogApplicationStart();
        }

        private void BeginDefaultCustomerContext()
        {
            var ctxFatory = _container.Resolve<ICustomerContextFactory>();
            // Resolves Autofac's generated factory delegate and calls it with Guid.Empty to get
            // the customer entity for the default context.
            var anon = _container.Resolve<Func<Guid, ICustomerEntity>>().Invoke(Guid.Empty);

            _defaultContext = ctxFatory.Create(anon, true);
        }

        /// <summary>
        /// Loads by name; a missing assembly makes Assembly.Load throw, which aborts the
        /// constructor and with it the host startup.
        /// </summary>
        private static void LoadAssemblies()
        {
            Assembly.Load("Mps.Client.Mfp.SecureJobIndexerProxy");
            Assembly.Load("Mps.Client.Mfp.CloudConnector");
            Assembly.Load("mps.client.mfp.deployment.common");
            Assembly.Load("Mps.Client.Mfp.Deployment");
            Assembly.Load("Mps.Client.Mfp.CloudSettingsChangeNotificationObserver");


            Assembly.Load("Mps.Client.Mfp.Canon.Deployment");

            Assembly.Load("Mps.Client.Mfp.Ralvirix.Auth.WebApi");
            Assembly.Load("Mps.Client.Mfp.Ralvirix.Deployment");

            Assembly.Load("Mps.Client.Mfp.Canon.Auth.WebApi");

            Assembly.Load("Mps.Client.Mfp.Lexmark.Auth.WebApi");

            Assembly.Load("Mps.Client.Mfp.Hp.Commons");
            Assembly.Load("Mps.Client.Mfp.Hp.Auth.WebApi");
            Assembly.Load("Mps.Client.Mfp.Hp.AccessoriesService");
            Assembly.Load("Mps.Client.Mfp.Hp.Authentication.Services");
            Assembly.Load("Mps.Client.Mfp.Hp.Statistics.Service");
            Assembly.Load("Mps.Client.Mfp.SignalRHost");
            Assembly.Load("Mps.Client.Mfp.MessageQueue");
            Assembly.Load("Mps.Client.Mfp.Hp.Deployment");

            Assembly.Load("Mps.Client.Mfp.Km.Auth.WebApi");
            Assembly.Load("Mps.Client.Mfp.Km.Commons");
            Assembly.Load("Mps.Client.Mfp.Km.Deployment");
            Assembly.Load("Mps.Client.Mfp.Km.OpenApiService");

            Assembly.Load("Mps.Client.Mfp.Obrefen.Auth.WebApi");
            Assembly.Load("Mps.Client.Mfp.Obrefen.ConvAuth");
            Assembly.Load("Mps.Client.Mfp.Obrefen.Accounting");
            Assembly.Load("Mps.Client.Mfp.Obrefen.Deployment");
            Assembly.Load("Mps.Client.Mfp.Obrefen.Utils");

            Assembly.Load("Mps.Client.Mfp.WebHost");
        }

        private IContainer BuildContainer()
        {
            // Selects which named IAccessoriesEnvironment the unnamed registration below forwards
            // to.
            var nameTag = Commons.Utilities.Implementation.NameTagResolver.GetNameTagFromEnvironment();

            var builder = new ContainerBuilder();
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();

            // Adds every Autofac module in the loaded assemblies. The explicit registrations that
            // follow come later, and Autofac uses the last registration when a single service is
            // resolved, so they win over a module registering the same service.
            builder.RegisterAssemblyModules(assemblies);
            builder.RegisterType<ConfigurationReader>().As<IConfigurationReader>().SingleInstance();

            builder.RegisterType<LoggerConfig>().As<ILoggerConfig>();
            builder.RegisterType<LogProvider>().As<ILogProvider>().SingleInstance();
            // A part that takes one logger (101's JBA parser) writes to the runtime log.
            builder.Register(c => c.Resolve<ILogProvider>().Runtime).As<ILogger>();
            builder.RegisterType<CompositeLogger>().As<ICompositeLogger>();
            builder.RegisterType<FileLogger>().As<IFileLogger>();
            builder.RegisterType<TraceLogger>().As<ITraceLogger>();
            builder.RegisterType<EtwLogger>().As<IEtwLogger>();
            builder.RegisterType<MfpSiteServiceEventSource>();

            builder.RegisterType<StringEncoder>().As<IStringEncoder>().SingleInstance();
            builder.RegisterType<AssemblyOperations>().As<IAssemblyOperations>();
            builder.RegisterType<ZipCompression>().As<ICompression>();
            builder.RegisterType<EventLogOperations>().As<IEventLogOperations>();
            builder.RegisterType<EnvironmentOperations>().As<IEnvironmentOperations>();
            builder.RegisterType<TimeProvider>().As<ITimeProvider>();
            builder.RegisterType<CredentialStorage>().As<ICredentialStorage>();

            builder.RegisterType<LocalEnvironmentAgent>().As<ILocalEnvironmentAgent>();

            builder.RegisterType<CustomerContextAccessor>().As<ICustomerContextAccessor>().SingleInstance();
            builder.RegisterType<CustomerContextFactory>().As<ICustomerContextFactory>().SingleInstance();
            builder.RegisterType<Customer>().As<ICustomerEntity>().SingleInstance();
            // Singleton configuration, enabled, whose default customer is built from the string
            // form of Guid.Empty.
            builder.Register(_ => {
                    var result = new CustomerConfiguration();

                    var emptyGuid = Guid.Empty;
                    result.DefaultCustomer = new Customer(emptyGuid.ToString());
                    result.Enabled = true;
                    return result;
                })
                .As<ICustomerContextConfiguration>()
                .SingleInstance();


            // Register service message handlers
            builder.RegisterAssemblyTypes(assemblies)
                .Where(type => type.IsAssignableTo<IServiceHostInitializer>())
                .As<IServiceHostInitializer>()
                .SingleInstance();

            // As with the initializers above, every matching type across all loaded assemblies
            // becomes a singleton, and StartOtherChildServices resolves the full set.
            builder.RegisterAssemblyTypes(assemblies)
               .Where(type => type.IsAssignableTo<IChildService>())
               .As<IChildService>()
               .SingleInstance();


            // Set up the environment by the nametag
            builder.RegisterType<EnvironmentService>()
                .As<IDeploymentEnvironment>()
                .Named<IAccessoriesEnvironment>("OnSite") // from HP
                .As<IStatisticsEnvironment>()
                .As<IAuthServiceEnvironment>()
                .As<ISecurePullPrintEnvironment>()
                .As<IWebServiceEnvironment>()
                .As<IKmEnvironment>()
                .As<IObrefenEnvironment>()
                .As<IProfileEnvironment>()
                .As<IBackChannelEnvironment>()
                .As<IMetricsEnvironment>()
                .As<ICacheControlEnvironment>()
                .As<ILoggingEnvironment>()
                .As<IExecutionEnvironment>()
                .As<IGatewayEnvironment>()
                .As<IThrottlingEnvironment>()
                .As<ITouchlessEnvironment>()
                .SingleInstance();

            // The second candidate for the named accessories service; only the one whose name
            // equals nameTag is served.
            builder.RegisterType<AmazonCardListenerEnvironment>()
                .Named<IAccessoriesEnvironment>("InCloud") // From the Cloud-based Amazon Instance
                .SingleInstance();

            // Exposes an unnamed IAccessoriesEnvironment that forwards to the registration named
            // by nameTag. The lookup runs on first resolve, not at Build, so an unknown tag fails
            // only then; with tag OnSite callers share the EnvironmentService singleton.
            builder.Register(c => c.ResolveNamed<IAccessoriesEnvironment>(nameTag)).SingleInstance();

            // InstancePerRequest needs a request-tagged lifetime scope; resolving it from the
            // plain scope held here throws.
            builder.RegisterType<DeviceRequestHeaderParser>()
                .As<IDeviceRequestHeaderParser>()
                .InstancePerRequest();

            builder.RegisterType<FileSystem>().As<IFileSystem>();

            return builder.Build();
        }

        /// <summary>
        /// Writes a separator line and then the product name, comments and file version of the
        /// running process to the runtime, deployment and timing logs.
        /// </summary>
        private void LogApplicationStart()
        {
            var version = _container.Resolve<IAssemblyOperations>().GetProcessVersion();
            var log = "------------------------------------------------------------------------------------------------------------";
            _logger.Runtime.Log(Vendor.None, log);
            _logger.Deployment.Log(Vendor.None, log);
            _logger.Timing.Log(Vendor.None, log);

            log = "Product information: Name = '" + version.ProductName + 
                "', Description = '" + version.Comments + 
                "', File Version = '" + version.FileVersion + "'";

                _logger.Runtime.Log(Vendor.None, log);
                _logger.Deployment.Log(Vendor.None, log);
            _logger.Timing.Log(Vendor.None, log);
        }


        public void Start()
        {
             // Resolved outside the try, so a failure here escapes Start; later failures are
             // caught below.
             _metrics = _container.Resolve<IMetrics>();

            var sw = Stopwatch.StartNew();
            // The phases run in order and the first exception skips all later ones; items already
            // started stay recorded so Stop can stop them.
            try
            {
                VerifyCustomer();

                /* generic init */
                StartServiceHostInitializers();

                /* notify listner(s) to start processing our self-hosted devices */
                StartSelfHostedWebApps();

                /* notify child services to start */
                StartOtherChildServices();
            }
            catch (Exception ex)
            {
                // The wrapper's message already carries the inner message and stack trace, so the
                // inner exception is logged as the exception object.
                var exToLog = ex is SiteServiceStartupException ? ex.InnerException : ex;

                Console.WriteLine(ex.Message);
                _logger.Runtime.LogError(Vendor.None, exToLog, ex.Message);

                _metrics.Counter("MpsClientMfpHost", "ServiceException");
            }
            

            // Runs whether or not startup succeeded, as do the metrics below, so the recorded
            // startup time also covers a failed start.
            if (_container.Resolve<ILocalEnvironmentAgent>().FqdnHasChanged)
            {
                _logger.Runtime.LogError(Vendor.None, "[" + GetLocale(nameof(Start)) + "] WARNING - Fully qualified domain name has changed.");
            }

            sw.Stop();
            _metrics.Histogram("MpsClientMfpHost", "MpsClientMfpHostStartupTimeMillis", sw.ElapsedMilliseconds);
            _metrics.Counter("MpsClientMfpHost", "ServiceStarted");
        }

        public void Stop()
        {
            // Cancels any pending customer key load, then stops child services before web apps.
            _cancelTokenSource?.Cancel();
            _startedChildServices.ForEach(childService => childService.Stop());
            _startedWebApps.ForEach(webApp => webApp.Stop());
            _metrics.Counter("MpsClientMfpHost", "ServiceStopped");
        }

        public void Dispose()
        {
            // Only successfully started child services are disposed; web apps and initializers are
            // not disposed here.
            _startedChildServices.ForEach(childService => childService.Dispose());
            _container?.Dispose();
            _defaultContext?.Dispose();
        }

        #region internal void VerifyCustomer()

        /// <summary>
        /// Skipped when IsCloudBasedSiteService is true. Otherwise a null Registration after
        /// loading becomes a SiteServiceStartupException, which Start catches, so no initializer,
        /// web app or child service starts.
        /// </summary>
        internal void VerifyCustomer()
        {
            var usingVeryOldLicense = _container.Resolve<ISecurePullPrintEnvironment>().IsCloudBasedSiteService;

            if (!usingVeryOldLicense)
            {
                _cancelTokenSource = new CancellationTokenSource();
                var customerKeyReader = _container.Resolve<ICustomerKeyProvider>();
                customerKeyReader.LoadRegistration(_cancelTokenSource.Token);

                if (customerKeyReader.Registration == null)
                {
                    throw new SiteServiceStartupException(
                        "An error occurred while verifying the Customer Key.  Check validity of the Key.dat or reset Isolated Storage");
                }
            }
        }
        #endregion

        /// <summary>
        /// Errors are logged and swallowed, so the console host still goes on to OnStart.
        /// </summary>
        internal void ClearCredentialStorage()
        {
            try
            {
                _container.Resolve<ICredentialStorage>().Purge();
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.None, ex,
                    "Exception caught in [ServiceBootstrapper.ClearCredentialStorage] Error clearing credential cache");
            }
        }

        /// <summary>
        /// Example: nameof(Start) gives ServiceBootstrapper.Start.
        /// </summary>
        private static string GetLocale(string method)
        {
            return $"ServiceBootstrapper.{method}";
        }

        /// <summary>
        /// Example: method StartSelfHostedWebApps and obj X give a message beginning Exception
        /// caught in [ServiceBootstrapper.StartSelfHostedWebApps] Starting service X., followed by
        /// the inner message and stack trace on their own lines.
        /// </summary>
        private static SiteServiceStartupException CreateStartupException(string method, string obj, Exception innerEx)
        {
            return new SiteServiceStartupException(
                $"Exception caught in [{GetLocale(method)}] Starting service {obj}.\n Message: {innerEx.Message}\n StackTrace: {innerEx.StackTrace}",
                innerEx);
        }

        #region startup tasks

        /// <summary>
        /// Initializers are only initialized and never recorded, so Stop does nothing for them.
        /// </summary>
        private void StartServiceHostInitializers()
        {
            Console.WriteLine("\nStarting Service Hosts...");
            _logger.Runtime.Log(Vendor.None, "Starting Service Hosts...");

            var initializers = _container.Resolve<IEnumerable<IServiceHostInitializer>>();
            foreach (var svcHost in initializers)
            {
                try
                {
                    svcHost.Initialize();
                }
                catch (Exception ex)
                {
                    throw CreateStartupException(nameof(StartServiceHostInitializers), svcHost.ToString(), ex);
                }
            }
        }

        private void StartSelfHostedWebApps()
        {
            Console.WriteLine("\nStarting Self-Hosted Web Apps...");
            _logger.Runtime.Log(Vendor.None, "Starting Self-Hosted Web Apps...");

            var webApps = _container.Resolve<IEnumerable<ISelfHostedWebApp>>();
            foreach (var webApp in webApps)
            {
                try
                {
                    // The container scope is handed over before Start, so the app has it when it
                    // begins running.
                    webApp.SetDependencyResolver(_container);
                    webApp.Start();
                    _startedWebApps.Add(webApp);
                }
                catch (Exception ex)
                {
                    throw CreateStartupException(nameof(StartSelfHostedWebApps), webApp.ToString(), ex);
                }
            }
        }

        private void StartOtherChildServices()
        {
            Console.WriteLine("\nStarting Other Child Services...");
            _logger.Runtime.Log(Vendor.None, "Starting Other Child Services...");

            var childServices = _container.Resolve<IEnumerable<IChildService>>();
            foreach (var childService in childServices)
            {
                try
                {
                    childService.Start();
                    _startedChildServices.Add(childService);
                }
                catch (Exception ex)
                {
                    throw CreateStartupException(nameof(StartOtherChildServices), childService.ToString(), ex);
                }
            }
        }

        #endregion                    
    }
}
