using Autofac;
using Microsoft.Owin.Hosting;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.WebHost.Configuration;
using Owin;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Http;

namespace Mps.Client.Mfp.WebHost {

    public class WebApp : ISelfHostedWebApp {

        private readonly string _url;
        private readonly IOwinWebAppStartup _startup;
        private readonly IWebEnvironment _webEnvironment;
        private readonly ISecurePullPrintEnvironment _sppEnvironment;
        private IDisposable _server;
        public static string WebRootFolder;

        private static string _relativeWebFolderRoot = "wwwroot";

        public WebApp(IWebEnvironment webEnvironment, IOwinWebAppStartup startup, ISecurePullPrintEnvironment sppEnvironment) {

            _startup = startup;
            _webEnvironment = webEnvironment;
            _sppEnvironment = sppEnvironment;

            _startup.Config = new HttpConfiguration();

            _url = String.IsNullOrEmpty(_webEnvironment.WebAddress) ? "http://localhost:8080" : _webEnvironment.WebAddress;

            WebRootFolder = Path.GetFullPath(
                Path.Combine(
                    Path.GetDirectoryName(typeof(Startup).Assembly.Location),
                    _relativeWebFolderRoot
                )
            );

            Console.WriteLine("WebRootPath " + WebRootFolder);
        }

        public void SetDependencyResolver(ILifetimeScope scope) {
            _startup.container = scope;
        }

        public void Shutdown() {

            Console.WriteLine("WebHost shutting down");
            _server.Dispose();
            Console.WriteLine("WebHost has stopped");
        }

        public void Start() {

            var environment = "Debug";

#if !DEBUG
            environment = "Release";
#endif

            Console.WriteLine("WebHost Running on " + _url + " (" + environment + " Mode)");

            if (_sppEnvironment.IsCloudBasedSiteService)
            {
                DisableCertificateValidation();

                StartOptions options = new StartOptions(_url);
                options.ServerFactory = "Microsoft.Owin.Host.HttpListener";
                options.Urls.Add("https://*:4321");

                _server = global::Microsoft.Owin.Hosting.WebApp.Start(options, _startup.Configuration);
            }
            else
            {
                _server = global::Microsoft.Owin.Hosting.WebApp.Start(
                    new StartOptions(_url) { ServerFactory = "Microsoft.Owin.Host.HttpListener" },
                    _startup.Configuration
                );
            }
        }

        public void Stop() {
            Console.WriteLine("WebHost shutting down");
            _server.Dispose();
            Console.WriteLine("WebHost has stopped");
        }

        private void DisableCertificateValidation()
        {
            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) =>
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            };
        }
    }
}
