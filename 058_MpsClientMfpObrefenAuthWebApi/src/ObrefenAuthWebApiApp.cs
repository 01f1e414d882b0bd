/*
 * Self-hosts the Obrefen auth Web API through OWIN's HttpListener at the environment's web
 * address, but only when the site service is not cloud based. Otherwise every method returns at
 * once. The constructor gives the shared startup the environment and a new HttpConfiguration, and
 * SetDependencyResolver hands it the Autofac scope. Start then launches the server with the
 * startup's Configuration, so the scope has to be set before Start. Stop disposes the server
 * handle that Start created.
 */
using System;
using Autofac;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using System.Net.Http;
using System.Web.Http;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi
{
    public class ObrefenAuthWebApiApp : ISelfHostedWebApp
    {
        private readonly bool _isEnabled;
        private readonly string _url;
        private readonly IOwinWebAppStartup _startup;
        private IDisposable _server;

        public ObrefenAuthWebApiApp(IWebEnvironment environmentService, ISecurePullPrintEnvironment sppEnvironment, IOwinWebAppStartup startup)
        {
            _isEnabled = !sppEnvironment.IsCloudBasedSiteService;
            if (_isEnabled)
            {
                _startup = startup;
                _startup.environmentService = environmentService;
                _startup.Config = new HttpConfiguration();
                _url = environmentService.WebAddress;
            }
        }

        public void SetDependencyResolver(ILifetimeScope scope)
        {
            if (!_isEnabled)
            {
                return;
            }

            _startup.container = scope;
        }

        public void Start()
        {
            if (!_isEnabled)
            {
                return;
            }
            Console.WriteLine("ServiceHost running on " + _url);
            _server = Microsoft.Owin.Hosting.WebApp.Start(
                new Microsoft.Owin.Hosting.StartOptions(_url) { ServerFactory = "Microsoft.Owin.Host.HttpListener" },
                _startup.Configuration);
        }

        public void Shutdown()
        {
            if (!_isEnabled)
            {
                return;
            }
            // Only writes a message: the server keeps listening until Stop disposes it.
            Console.WriteLine("ServiceHost shutting down");
        }

        public void Stop()
        {
            if (!_isEnabled)
            {
                return;
            }
            Console.WriteLine("Server shutting down");
            // Stop needs Start to have run first, because _server is assigned only in Start.
            _server.Dispose();
            Console.WriteLine("ServiceHost stopped");
        }
    }
}
