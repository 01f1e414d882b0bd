/*
 * Checks two host start-up pieces without a full start. SetupRuntimeConfig must copy app_data_orig
 * defaults into the data folder, and EnvironmentService must build addresses from settings and
 * rewrite a plain LDAP password in ObrefenSettings.xml in encrypted form. SettingsReader and NoLog
 * supply the configuration and logging interfaces that EnvironmentService takes. The
 * EnvironmentService check runs in a separate AppDomain through EnvironmentServiceRun. Each test
 * removes the folders it creates in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Implementations;
using Mps.Client.Mfp.Service;
using Mps.Client.Mfp.Service.Services;
using Xunit;

namespace Backend.Tests
{
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpHostTests
    {
        /// <summary>The settings of the program's .config, as sections of name/value pairs.</summary>
        private sealed class SettingsReader : IConfigurationReader
        {
            /// <summary>
            /// Keys are "section/key", such as "generalSettings/httpsPort", and Set overwrites a
            /// pair already there.
            /// </summary>
            private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

            public SettingsReader Set(string section, string key, string value)
            {
                _values[section + "/" + key] = value;
                return this;
            }

            /// <summary>
            /// Any setting never set reads as null.
            /// </summary>
            public string GetSetting(string section, string key) =>
                _values.TryGetValue(section + "/" + key, out var value) ? value : null;
        }

        /// <summary>
        /// One object serves as the provider and as all three loggers and discards every message,
        /// so the code under test runs without log output.
        /// </summary>
        private sealed class NoLog : ILogProvider, ILogger
        {
            public ILogger Runtime => this;
            public ILogger Deployment => this;
            public ILogger Timing => this;
            public bool IncludeVerbose { get; set; }
            public void Log(Vendor vendor, string messageFormat, params object[] args) { }
            public void LogError(Vendor vendor, string messageFormat, params object[] args) { }
            public void LogError(Vendor vendor, Exception exception, string messageFormat, params object[] args) { }
            public void LogVerbose(Vendor vendor, string messageFormat, params object[] args) { }
        }

        [Fact]
        public void Start_copies_app_data_orig_defaults_without_overwriting_the_data_folder()
        {
            // A unique folder name keeps the test's files apart from the real defaults and from
            // earlier runs.
            var name = "copytest-" + Guid.NewGuid().ToString("N");
            var source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app_data_orig", name);
            var target = Path.Combine(AppDataLocator.GetPath(Vendor.None), name);
            try
            {
                // The source holds a nested default.txt and an edited.txt, while the target
                // already has its own edited.txt. One file checks that missing files are copied,
                // the other that existing ones are kept.
                Directory.CreateDirectory(Path.Combine(source, "sub"));
                File.WriteAllText(Path.Combine(source, "sub", "default.txt"), "default");
                File.WriteAllText(Path.Combine(source, "edited.txt"), "default");
                Directory.CreateDirectory(target);
                File.WriteAllText(Path.Combine(target, "edited.txt"), "local edit");

                var host = new MpsClientMfpHost();
                // SetupRuntimeConfig is private and reached by reflection. It works on the real
                // AppDataLocator path for Vendor.None, which finally cleans up.
                typeof(MpsClientMfpHost).GetMethod("SetupRuntimeConfig", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(host, null);

                Assert.Equal("default", File.ReadAllText(Path.Combine(target, "sub", "default.txt")));
                Assert.Equal("local edit", File.ReadAllText(Path.Combine(target, "edited.txt")));
            }
            finally
            {
                if (Directory.Exists(source)) Directory.Delete(source, true);
                if (Directory.Exists(target)) Directory.Delete(target, true);
            }
        }

        /// <summary>Runs the check in an AppDomain of its own: on Mono a WinForms run in another domain of the
        /// test process (EvraTix) can break the binding of this method in the default domain.</summary>
        public sealed class EnvironmentServiceRun : MarshalByRefObject
        {
            /// <summary>
            /// Creates a fresh test instance inside the other domain, so the whole check runs
            /// there.
            /// </summary>
            public void Run() => new MpsClientMfpHostTests().EnvironmentServiceReadsSettings();
        }

        [Fact]
        public void EnvironmentService_reads_settings_and_encrypts_plain_obrefen_secrets_in_place()
        {
            // Loaded from the test folder as the host's domains load it (not shadow-copied): Mono shares an assembly
            // between domains, and a domain mixing shadow copies with shared ones sees two LogLevel types.
            var domain = AppDomain.CreateDomain("EnvironmentService", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                ((EnvironmentServiceRun)domain.CreateInstanceAndUnwrap(typeof(EnvironmentServiceRun).Assembly.FullName, typeof(EnvironmentServiceRun).FullName)).Run();
            }
            finally
            {
                // Unloaded in finally, even when Run fails.
                AppDomain.Unload(domain);
            }
        }

        private void EnvironmentServiceReadsSettings()
        {
            var dataFolder = Path.Combine(Path.GetTempPath(), "mfphost-" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(Path.Combine(dataFolder, "Configuration"));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app_data_orig", "Configuration", "Communication.json"),
                    Path.Combine(dataFolder, "Configuration", "Communication.json"));
                var obrefenFile = Path.Combine(dataFolder, "ObrefenSettings.xml");
                // The file starts with the password in plain text and LdapPasswordEncrypted set to
                // false.
                new XDocument(new XElement("ObrefenSettings",
                    new XElement("LdapPassword", "ldap-secret"),
                    new XElement("LdapPasswordEncrypted", "false"),
                    new XElement("SnmpV3AuthType", "MD5"))).Save(obrefenFile);
                // Only these four settings are set, and any other reads as null.
                var settings = new SettingsReader()
                    .Set("generalSettings", "baseFqdn", "printhost.example")
                    .Set("generalSettings", "httpsPort", "4433")
                    .Set("generalSettings", "appdataLocation", dataFolder)
                    .Set("ObrefenSettings", "configPath", dataFolder);
                var log = new NoLog();

                var environment = new EnvironmentService(settings, new BeaconCommunicationSettings(log, settings), new FileSystem(), log);

                // BaseUrl is https with baseFqdn, httpsPort and a trailing slash, and
                // ConvAuthServiceAddress adds obrefen/ca/ca.svc to it.
                Assert.Equal("https://printhost.example:4433/", environment.BaseUrl);
                Assert.Equal("https://printhost.example:4433/obrefen/ca/ca.svc", environment.ConvAuthServiceAddress);
                // This address comes from none of the four settings set above.
                Assert.Equal("http://127.0.0.1:5001/imfp/", environment.ImfpDataServiceUri);
                Assert.Equal("ldap-secret", environment.LdapPassword);
                var stored = XDocument.Load(obrefenFile).Root;
                // Creating the service rewrote the file: the flag is now true, and the stored
                // value differs from the original yet decrypts with SimpleAesEncryptor back to it.
                Assert.Equal("true", stored.Element("LdapPasswordEncrypted").Value);
                Assert.NotEqual("ldap-secret", stored.Element("LdapPassword").Value);
                Assert.True(SimpleAesEncryptor.Decrypt(stored.Element("LdapPassword").Value, out var decrypted));
                Assert.Equal("ldap-secret", decrypted);

                // The next start reads the encrypted value back as plain text.
                var again = new EnvironmentService(settings, new BeaconCommunicationSettings(log, settings), new FileSystem(), log);
                Assert.Equal("ldap-secret", again.LdapPassword);
            }
            finally
            {
                if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
            }
        }
    }
}
