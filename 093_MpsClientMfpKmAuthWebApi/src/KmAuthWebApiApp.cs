namespace Mps.Client.Mfp.Km.Auth.WebApi
{
    using Autofac;
    using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
    using ElteLix.Mps.Client.Mfp.Interfaces;
    using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
    using System;
    using System.Web.Http;

    /// <summary>
    /// Service Host.
    /// </summary>
    public class KmAuthWebApiApp : ISelfHostedWebApp
    {
        /// <summary>
        /// The _url
        /// </summary>
        private readonly string _url;

        /// <summary>
        /// Starts as enabled, but the constructor always overwrites it from the site-service
        /// setting.
        /// </summary>
        private readonly bool _isEnabled = true;

        /// <summary>
        /// The _owin web application startup.
        /// </summary>
        private readonly IOwinWebAppStartup _startup;

        /// <summary>
        /// The _server.
        /// </summary>
        private IDisposable _server;

        /// <summary>
        /// Initializes a new instance of the <see cref="KmAuthWebApiApp"/> class.
        /// </summary>
        /// <param name="webEnvironment">
        /// The <see cref="IWebEnvironment"/>.
        /// </param>
        /// <param name="sppEnvironment">
        /// The <see cref="ISecurePullPrintEnvironment"/>.
        /// </param>
        /// <param name="startup">
        /// The <see cref="IOwinWebAppStartup"/>.
        /// </param>
        public KmAuthWebApiApp(
            IWebEnvironment webEnvironment,
            ISecurePullPrintEnvironment sppEnvironment,
            IOwinWebAppStartup startup)
        {
            // A cloud-based site service hosts nothing here. When disabled, every other member
            // does nothing and _startup and _url stay null.
            _isEnabled = !sppEnvironment.IsCloudBasedSiteService;
            if(_isEnabled)
            {
                _startup = startup;
                // The startup gets its environment and a fresh HttpConfiguration here, before any
                // dependency resolver is assigned to it.
                _startup.environmentService = webEnvironment;
                _startup.Config = new HttpConfiguration();

                _url = webEnvironment.WebAddress;
            }
        }

        /// <summary>
        /// This method is used to set the dependency resolver after all modules have been built
        /// </summary>
        /// <param name="scope">
        /// The _scope.
        /// </param>
        public void SetDependencyResolver(ILifetimeScope scope)
        {
            if (_isEnabled)
            {
                // Called only after all modules are built, so the startup receives the finished
                // scope rather than a partly built one.
                _startup.container = scope;
            }
        }

        public void Start()
        {
            if (_isEnabled)
            {
                Console.WriteLine("ServiceHost running on " + _url);
                _server = Microsoft.Owin.Hosting.WebApp.Start(
                    new Microsoft.Owin.Hosting.StartOptions(_url) { ServerFactory = "Microsoft.Owin.Host.HttpListener" },
                    _startup.Configuration);
            }
        }

        public void Shutdown()
        {
            if (_isEnabled)
            {

                // Shutdown only logs; the server itself is released in Stop.
                Console.WriteLine("ServiceHost shutting down");

            }
        }

        public void Stop()
        {
            if (_isEnabled)
            {
                Console.WriteLine("Server shutting down");
                _server.Dispose();
                Console.WriteLine("ServiceHost stopped");
            }
        }
    }
}
