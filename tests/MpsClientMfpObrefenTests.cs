using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;
using Xunit;

namespace Backend.Tests
{
    /// <summary>An Obrefen device's SNMP agent: the SNMP agent stand-in as its own process on UDP 161 of a loopback address.</summary>
    public sealed class ObrefenSnmpDevice : IDisposable
    {
        /// <summary>The device table (processor 1, printer 2), the localization and the settings of MasterConfig.xml.</summary>
        public static readonly string[] Mib =
        {
            "1.3.6.1.2.1.25.3.2.1.1.1 int 1", "1.3.6.1.2.1.25.3.2.1.1.2 int 2",
            "1.3.6.1.2.1.25.3.2.1.2.1 oid 1.3.6.1.2.1.25.3.1.3", "1.3.6.1.2.1.25.3.2.1.2.2 oid 1.3.6.1.4.1.253.8.52.2.55",
            "1.3.6.1.2.1.43.5.1.1.2.1 int 2", "1.3.6.1.2.1.43.7.1.1.2.1.2 string en", "1.3.6.1.2.1.43.7.1.1.3.1.2 string US",
            "1.3.6.1.4.1.253.8.90.2.1.1.1 int 1", "1.3.6.1.4.1.253.8.90.2.1.3.1 int 443",
            "1.3.6.1.4.1.253.8.90.1.1.1.1 string none", "1.3.6.1.4.1.253.8.90.1.1.2.1 string", "1.3.6.1.4.1.253.8.90.1.1.3.1 string",
            "1.3.6.1.4.1.253.8.90.1.1.4.1 string", "1.3.6.1.4.1.253.8.90.1.1.5.1 string", "1.3.6.1.4.1.253.8.90.1.1.6.1 string"
        };

        private readonly Process _agent;

        public ObrefenSnmpDevice(string address, string user, string authPassword, string privPassword)
        {
            MibFile = Path.GetTempFileName();
            File.WriteAllLines(MibFile, Mib);
            _agent = Process.Start(new ProcessStartInfo("mono",
                $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SnmpAgent.exe")}\" {address}:161 {MibFile} {user} SHA {authPassword} AES {privPassword}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("SNMP agent on udp", _agent.StandardOutput.ReadLine());
        }

        public string MibFile { get; }

        /// <summary>The value the agent holds for the OID (it writes its MIB back after each SET).</summary>
        public string Value(string oid) =>
            File.ReadAllLines(MibFile).Select(l => l.Split(new[] { ' ' }, 3)).Single(p => p[0] == oid).ElementAtOrDefault(2) ?? "";

        public void Dispose()
        {
            _agent.Kill();
            _agent.WaitForExit();
            File.Delete(MibFile);
        }
    }

    /// <summary>A log provider that keeps the lines of every category.</summary>
    public class RecordingLogProvider : ILogProvider, ILogger
    {
        public readonly List<string> Lines = new List<string>();
        public ILogger Runtime => this;
        public ILogger Deployment => this;
        public ILogger Timing => this;
        public bool IncludeVerbose { get; set; } = true;
        public void Log(Vendor vendor, string messageFormat, params object[] args) => Add(messageFormat, args);
        public void LogError(Vendor vendor, string error, params object[] args) => Add(error, args);
        public void LogError(Vendor vendor, Exception exception, string messageFormat, params object[] args) => Add(messageFormat + " " + exception, args);
        public void LogVerbose(Vendor vendor, string messageFormat, params object[] args) => Add(messageFormat, args);

        private void Add(string format, object[] args)
        {
            lock (Lines)
                Lines.Add(args.Length > 0 ? string.Format(format, args) : format);
        }
    }

    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpObrefenTests
    {
        private static string MasterConfig => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app_data_orig", "Obrefen", "MasterConfig.xml");

        [Fact]
        public void SnmpClient_reads_the_devices_settings_and_writes_its_convenience_authentication_over_SNMP_v2_and_v3()
        {
            using (var device = new ObrefenSnmpDevice("127.0.19.1", "Xadmin", "auth-secret", "priv-secret"))
            {
                var clients = new[]
                {
                    new SnmpClient(new RecordingLogProvider(), "127.0.19.1", "admin-pw", 2000, "public", "private", MasterConfig),
                    new SnmpClient(new RecordingLogProvider(), "127.0.19.1", "admin-pw", 2000, "Xadmin", SnmpAuthType.SHA, "auth-secret", SnmpPrivType.AES, "priv-secret", MasterConfig)
                };
                foreach (var client in clients)
                {
                    int ssl = 0;
                    Assert.True(client.TestConnection());
                    Assert.True(client.getSSLEnabled(ref ssl));
                    Assert.Equal(1, ssl);
                    Assert.True(client.getHttpsPortNumber(out var port));
                    Assert.Equal(443, port);
                    Assert.True(client.getDeviceLanguage(out var language));
                    Assert.Equal("en-US", language);
                    Assert.False(client.getHttpPortNumber(out _));

                    var title = client == clients[0] ? "Secure Print v2" : "Secure Print v3";
                    Assert.True(client.setConvAuthEnabled(true));
                    Assert.True(client.setHostname("print.example", "4321"));
                    Assert.True(client.setServerPath("/obrefen/ca/ca.svc"));
                    Assert.True(client.setTitle(title));
                    Assert.True(client.setPrompt("Swipe your card"));
                    Assert.Equal("convenience", device.Value("1.3.6.1.4.1.253.8.90.1.1.1.1"));
                    Assert.Equal("print.example", device.Value("1.3.6.1.4.1.253.8.90.1.1.6.1"));
                    Assert.Equal("0.0.0.0.4321", device.Value("1.3.6.1.4.1.253.8.90.1.1.2.1"));
                    Assert.Equal(title, device.Value("1.3.6.1.4.1.253.8.90.1.1.4.1"));
                    Assert.True(client.getTitle(out var read));
                    Assert.Equal(title, read);
                }
            }
        }

        [Fact]
        public void SnmpV3_with_a_wrong_privacy_password_or_user_gets_no_client_and_a_v2_write_community_is_needed_to_write()
        {
            using (new ObrefenSnmpDevice("127.0.19.2", "Xadmin", "auth-secret", "priv-secret"))
            {
                Assert.ThrowsAny<Exception>(() => new SnmpClient(new RecordingLogProvider(), "127.0.19.2", "", 1000, "Xadmin", SnmpAuthType.SHA, "auth-secret", SnmpPrivType.AES, "wrong", MasterConfig));
                Assert.ThrowsAny<Exception>(() => new SnmpClient(new RecordingLogProvider(), "127.0.19.2", "", 1000, "Xadmin", SnmpAuthType.MD5, "auth-secret", SnmpPrivType.AES, "priv-secret", MasterConfig));
                var readOnly = new SnmpClient(new RecordingLogProvider(), "127.0.19.2", "", 1000, "public", "public", MasterConfig);
                Assert.True(readOnly.getTitle(out _));
                Assert.False(readOnly.setTitle("x"));
            }
        }
    }
}
