/*
 * Starts the host's ServiceBootstrapper inside a separate AppDomain. That domain's config file is
 * a copy of the program's .config, with its data, Obrefen config and log folders pointed at a
 * temporary folder. CreateHost builds the folder and config and returns a HostRunner proxy. Each
 * test then drives the bootstrapper through that proxy and reads the Runtime.log it writes.
 * HostRunner reaches the bootstrapper's non-public methods and fields by reflection, so their
 * names must match those strings.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Linq;
using Evritro.Rest;
using Mps.Client.Mfp.Service;
using Mps.Client.Mfp.Service.Commons.Utilities.Implementation;
using Xunit;

namespace Backend.Tests
{
    /// <summary>The host's tests start whole services, so they run on their own, after the others.</summary>
    [CollectionDefinition("MpsClientMfpHost", DisableParallelization = true)]
    public class MpsClientMfpHostCollection
    {
    }

    /// <summary>
    /// Runs the host's own ServiceBootstrapper in an AppDomain of its own, with the program's .config
    /// (its folders moved to a temporary one), the way MpsClientMfpHost does.
    /// </summary>
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpHostStartTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance; Dispose deletes it together with everything the host wrote
        /// there.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "mfphost-" + Guid.NewGuid().ToString("N"));
        private readonly HostRunner _host;

        public MpsClientMfpHostStartTests()
        {
            // A free loopback port becomes the host's httpsPort setting.
            _host = CreateHost<HostRunner>(_folder, FreePort());
        }

        /// <summary>A host runner in an AppDomain of its own, with the program's .config and data folder moved under
        /// folder and the given HTTPS port.</summary>
        internal static T CreateHost<T>(string folder, int httpsPort) where T : HostRunner
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            // Copies the two settings files the host reads, Communication.json and
            // ObrefenSettings.xml, from app_data_orig into the redirected folders.
            Directory.CreateDirectory(Path.Combine(folder, "App_data", "Configuration"));
            Directory.CreateDirectory(Path.Combine(folder, "Obrefen"));
            File.Copy(Path.Combine(bin, "app_data_orig", "Configuration", "Communication.json"),
                Path.Combine(folder, "App_data", "Configuration", "Communication.json"));
            File.Copy(Path.Combine(bin, "app_data_orig", "Obrefen", "ObrefenSettings.xml"), Path.Combine(folder, "Obrefen", "ObrefenSettings.xml"));

            var config = XDocument.Load(Path.Combine(bin, "Mps.Client.Mfp.Service.exe.config"));
            // Single throws if the section does not have exactly one add element with that key, so
            // a changed .config fails here rather than leaving a setting unredirected.
            void Set(string section, string key, string value) =>
                config.Root.Element(section).Elements("add").Single(e => (string)e.Attribute("key") == key).SetAttributeValue("value", value);
            Set("generalSettings", "appdataLocation", Path.Combine(folder, "App_data"));
            Set("generalSettings", "httpsPort", httpsPort.ToString());
            Set("ObrefenSettings", "configPath", Path.Combine(folder, "Obrefen"));
            Set("LoggingSettings", "LogPath", Path.Combine(folder, "Logs"));
            // Saved under the temporary folder, so the program's own .config in the bin folder is
            // left as it was.
            config.Save(Path.Combine(folder, "host.config"));

            // ApplicationBase stays the bin folder, so the host's assemblies load from there,
            // while ConfigurationFile makes the domain read the rewritten settings.
            var domain = AppDomain.CreateDomain("MpsClientMfpHost", null,
                new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(folder, "host.config") });
            // T derives from HostRunner, a MarshalByRefObject, so the caller gets a proxy and
            // every call on it runs in the new domain.
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        /// <summary>The domain is not unloaded: on Mono a closed WCF host can leave a pool thread waiting in it for
        /// the binding's ten-minute receive timeout, and the unload would wait that long.</summary>
        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Read fresh on each call, so repeated calls see lines the host adds later.
        /// </summary>
        private string RuntimeLog() => File.ReadAllText(Path.Combine(_folder, "Logs", "Runtime.log"));

        [Fact]
        public void Start_without_a_customer_key_logs_the_failed_licence_check_and_starts_nothing()
        {
            // Start runs with the copied settings, and the log must show the failed Customer Key
            // check and no service-host start.
            _host.Start();

            Assert.Contains("An error occurred while verifying the Customer Key", RuntimeLog());
            Assert.DoesNotContain("Starting Service Hosts...", RuntimeLog());
            _host.Stop();
        }

        [Fact]
        public void Behind_the_licence_check_the_initializers_web_apps_and_child_services_start_and_stop()
        {
            _host.Start();

            // Start must run first, because it creates the bootstrapper that the reflected steps
            // run on.
            var started = _host.StartBehindTheCheck();

            // Three groups separated by " | ", each sorted by type name, so the order in which
            // parts start does not matter.
            Assert.Equal("AccountingServiceHostInitializer AuthorizationServiceHostInitializer AuthServiceHostInitializer ConvAuthServiceHostInitializer MfpDeploymentServiceHostInitializer | KmAuthWebApiApp LexmarkAuthWebApiApp ObrefenAuthWebApiApp WebApp | CloudSettingsChangeNotificationObserverService DeviceControllerService QueueListeningService", started);
            Assert.Contains("Starting Other Child Services...", RuntimeLog());
            _host.Stop();
            // The queue listener sees the stop on a pool thread.
            var waited = Stopwatch.StartNew();
            while (!RuntimeLog().Contains("Memory Queue listener cancelled by client.") && waited.Elapsed.TotalSeconds < 60) Thread.Sleep(100);
            Assert.Contains("Memory Queue listener cancelled by client.", RuntimeLog());
        }

        [Fact]
        public void Clearing_the_credentials_purges_the_credential_storage()
        {
            Assert.True(_host.StoreCredentialsAndClear());
        }

        public class HostRunner : MarshalByRefObject
        {
            protected ServiceBootstrapper _bootstrapper;

            public void Start()
            {
                // A new bootstrapper on each Start, so Stop and Dispose act on the one just
                // started.
                _bootstrapper = new ServiceBootstrapper();
                _bootstrapper.Start();
            }

            /// <summary>Starts what Start starts behind the check; gives the started initializers, web apps and child services.</summary>
            public string StartBehindTheCheck()
            {
                Invoke("StartServiceHostInitializers");
                Invoke("StartSelfHostedWebApps");
                Invoke("StartOtherChildServices");
                // Reads the private _container field to resolve every registered
                // IServiceHostInitializer. This lists the registered initializers, not a record of
                // which ones started.
                var container = (Autofac.ILifetimeScope)typeof(ServiceBootstrapper)
                    .GetField("_container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_bootstrapper);
                string Names(System.Collections.IEnumerable parts) => string.Join(" ", parts.Cast<object>().Select(p => p.GetType().Name).OrderBy(n => n));
                return Names(Autofac.ResolutionExtensions.Resolve<System.Collections.Generic.IEnumerable<Mps.Client.Mfp.Service.Commons.Interfaces.IServiceHostInitializer>>(container))
                    + " | " + Names(Started("_startedWebApps")) + " | " + Names(Started("_startedChildServices"));
            }

            /// <summary>
            /// Returns the bootstrapper's private collection of started parts named by field.
            /// </summary>
            private System.Collections.IEnumerable Started(string field) =>
                (System.Collections.IEnumerable)typeof(ServiceBootstrapper).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_bootstrapper);

            public void Stop()
            {
                _bootstrapper.Stop();
                _bootstrapper.Dispose();
            }

            /// <summary>
            /// Stores credentials with one CredentialStorage and runs the private
            /// ClearCredentialStorage on a new bootstrapper. It returns true only if a second
            /// CredentialStorage then fetches nothing, so the clear must reach storage shared by
            /// separate instances.
            /// </summary>
            public bool StoreCredentialsAndClear()
            {
                new CredentialStorage().Store(new ClientCredentials { ClientId = "site", ClientSecret = "secret" });
                _bootstrapper = new ServiceBootstrapper();
                typeof(ServiceBootstrapper).GetMethod("ClearCredentialStorage", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(_bootstrapper, null);
                _bootstrapper.Dispose();
                return new CredentialStorage().Fetch() == null;
            }

            private void Invoke(string method)
            {
                try
                {
                    typeof(ServiceBootstrapper).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_bootstrapper, null);
                }
                catch (TargetInvocationException ex)
                {
                    // Replaces reflection's TargetInvocationException with one carrying the inner
                    // message, so a failing step reports its own error. The inner stack trace is
                    // not kept.
                    throw new InvalidOperationException(ex.InnerException.Message);
                }
            }
        }
    }
}
