using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Xml.Linq;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Obrefen device's web services (the device stand-in XConfigUI.exe, its own process) on HTTP port 80 of
    /// 127.0.0.1, beside the SNMP agent and smart authentication service of ObrefenHostFixture's device: admin
    /// "admin"/"device-pw", the Services pathway with its home application.
    /// </summary>
    public sealed class ObrefenDeviceWebServices : IDisposable
    {
        /// <summary>
        /// The admin password the process is started with; tests pass it to succeed and any other
        /// value to be refused.
        /// </summary>
        public const string Password = "device-pw";
        private readonly Process _device;

        public ObrefenDeviceWebServices()
        {
            // Runs XConfigUI.exe under mono from the test output directory with port 80, the admin
            // name and password, and the Services pathway with its home application; standard
            // output is redirected so the ready line can be read.
            _device = Process.Start(new ProcessStartInfo("mono",
                $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XConfigUI.exe")}\" 80 admin {Password} \"Services:Services Home:Obrefen:true\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the process prints its first line, so no test calls the device before
            // it is ready; any other first line fails fixture construction.
            Assert.StartsWith("Obrefen device web services", _device.StandardOutput.ReadLine());
        }

        /// <summary>What the device's service at the path shows on a GET.</summary>
        public XElement Show(string path)
        {
            // Each call fetches the path afresh and parses it as XML, so tests see the device's
            // state after each deployment step.
            using (var client = new WebClient())
                return XElement.Parse(client.DownloadString("http://127.0.0.1/" + path));
        }

        public void Dispose()
        {
            // Waiting after Kill makes sure the process has exited before the fixture is gone.
            _device.Kill();
            _device.WaitForExit();
        }
    }

    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpObrefenDeploymentTests : IClassFixture<ObrefenHostFixture>, IClassFixture<ObrefenDeviceWebServices>
    {
        /// <summary>
        /// XML namespaces of the device's three services in XName {namespace}local form, joined to
        /// element names below.
        /// </summary>
        private const string Cui = "{http://www.obrefen.com/webservices/office/cuiregistration/1}";
        private const string Ui = "{http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1}";
        private const string Access = "{http://www.obrefen.com/webservices/office/accessconfig/1}";
        private readonly ObrefenHostFixture _host;
        private readonly ObrefenDeviceWebServices _device;

        public MpsClientMfpObrefenDeploymentTests(ObrefenHostFixture host, ObrefenDeviceWebServices device)
        {
            _host = host;
            _device = device;
        }

        /// <summary>
        /// Setup details as the deployment service takes them; only the password varies, and
        /// WorkflowId wf-7 comes back on a successful install.
        /// </summary>
        private Dictionary<string, string> Setup(string password) => new Dictionary<string, string>
        {
            ["DeviceMake"] = "obrefen", ["WorkflowId"] = "wf-7", ["DeviceAddress"] = "127.0.0.1", ["DeviceId"] = ObrefenHostFixture.Asset.ToString(),
            ["DeviceUsername"] = "admin", ["DevicePassword"] = password, ["WorkflowCard"] = "on", ["WorkflowCredentials"] = "on"
        };

        /// <summary>Calls the host's MfpDeployment.svc as the cloud connector does.</summary>
        private T Deployment<T>(Func<IMfpDeployment, T> call)
        {
            // The host's HTTPS certificate is accepted without checks for this call; the
            // process-wide callback is reset in finally so later calls are not affected.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            var factory = new ChannelFactory<IMfpDeployment>(new BasicHttpBinding(BasicHttpSecurityMode.Transport) { SendTimeout = TimeSpan.FromMinutes(3) },
                $"https://127.0.0.1:{_host.HttpsPort}/Mps.Client.Mfp/MfpDeployment/MfpDeployment.svc");
            try
            {
                // Each call uses a fresh channel; Abort in finally drops the factory without a
                // graceful close, even after a fault.
                return call(factory.CreateChannel());
            }
            finally
            {
                factory.Abort();
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }

        private bool IsInstalled()
        {
            // Packs the method's return and out result into a tuple, because a lambda cannot hand
            // back an out value; the call must succeed before IsInstalled is read.
            var response = Deployment(d => (d.IsInstalled(Setup(ObrefenDeviceWebServices.Password), out var result), result));
            Assert.True(response.Item1.Success, response.Item1.Message);
            return response.Item2.IsInstalled;
        }

        [Fact]
        public void Obrefen_device_is_checked_set_up_and_removed_through_MfpDeployment_svc_after_a_card_swipe()
        {
            // A card swipe at ConvAuth first: its query string is read with System.Web, which under Mono must not hide the program's endpoints.
            Assert.Equal("VoidResponse", MpsClientMfpObrefenHostTests.Swipe(_host, "FFFF0001").LocalName);
            // Prerequisites must be met with the right password before anything is installed.
            Assert.True(Deployment(d => d.PreRequisites(Setup(ObrefenDeviceWebServices.Password), out var result).Result && result.PrerequisitesMet));
            Assert.False(IsInstalled());

            var install = Deployment(d => (d.Install(Setup(ObrefenDeviceWebServices.Password), out var result), result));
            Assert.True(install.Item1.Success);
            Assert.Equal("wf-7", install.Item1.WorkflowId);
            // The response's Success and the result's IsInstalled are separate: the call can
            // succeed while the install fails, as the wrong-password test shows.
            Assert.True(install.Item2.IsInstalled, install.Item2.Error);

            // The device shows the Secure Print registration pointing at the host, as the default of its Services pathway.
            var registration = Assert.Single(_device.Show("webservices/office/cuiregistration/1/").Elements(Cui + "Registration"));
            Assert.Equal("Secure Print", (string)registration.Element(Cui + "Name"));
            // The registration URL carries the asset id as token, then vendorApi and vendor query
            // values.
            Assert.Equal($"https://127.0.0.1:{_host.HttpsPort}/?token={ObrefenHostFixture.Asset}&vendorApi=L29icmVmZW4v&vendor=obrefen", (string)registration.Element(Cui + "Url"));
            Assert.Equal($"https://127.0.0.1:{_host.HttpsPort}/images/obrefen/evritro_256x192.png", (string)registration.Element(Cui + "SmallIconUrl"));
            Assert.Equal("Secure Print", (string)_device.Show("XConfig-UI/").Element(Ui + "Pathway").Element(Ui + "Default"));
            // Job based accounting with the host's job limits, the Services pathway locked.
            var configuration = _device.Show("webservices/office/accessconfig/1/");
            Assert.Equal("true", (string)configuration.Element(Access + "AccountingMethodConfigurationPayload").Element(Access + "AccountingMethods").Element(Access + "JBA").Element(Access + "AccountingMethodEnabled"));
            Assert.Equal("Locked", (string)configuration.Element(Access + "AccessConfigurationPayload").Element(Access + "Pathways").Element(Access + "Pathway").Element(Access + "AccessType"));
            // Convenience authentication at the host's ConvAuth service, with its title and prompt.
            Assert.Equal("convenience", _host.Snmp.Value("1.3.6.1.4.1.253.8.90.1.1.1.1"));
            // These values are read by OID from the host fixture's SNMP agent as strings; only the
            // start of the service path is fixed, since a query string follows it.
            Assert.Equal("127.0.0.1", _host.Snmp.Value("1.3.6.1.4.1.253.8.90.1.1.6.1"));
            Assert.StartsWith("obrefen/ca/ca.svc?", _host.Snmp.Value("1.3.6.1.4.1.253.8.90.1.1.3.1"));
            Assert.Equal("Secure Print", _host.Snmp.Value("1.3.6.1.4.1.253.8.90.1.1.4.1"));
            Assert.Equal("Swipe your card, or touch Log In to enter your user name and password", _host.Snmp.Value("1.3.6.1.4.1.253.8.90.1.1.5.1"));
            // IsInstalled now reports true, agreeing with the device state checked above.
            Assert.True(IsInstalled());

            var uninstall = Deployment(d => (d.Uninstall(Setup(ObrefenDeviceWebServices.Password), out var result), result));
            Assert.True(uninstall.Item1.Success);
            Assert.True(uninstall.Item2.IsUninstalled, uninstall.Item2.Error);
            // Uninstall removes the registration, restores Services Home as the pathway default
            // and sets the authentication mode back to none.
            Assert.Empty(_device.Show("webservices/office/cuiregistration/1/").Elements());
            Assert.Equal("Services Home", (string)_device.Show("XConfig-UI/").Element(Ui + "Pathway").Element(Ui + "Default"));
            Assert.Equal("none", _host.Snmp.Value("1.3.6.1.4.1.253.8.90.1.1.1.1"));
            Assert.False(IsInstalled());
        }

        [Fact]
        public void A_wrong_device_password_is_refused_before_anything_is_registered()
        {
            // The wrong password fails at the device, yet the service call still reports Success;
            // the failure shows in the result's IsInstalled and Error.
            var install = Deployment(d => (d.Install(Setup("wrong"), out var result), result));

            Assert.True(install.Item1.Success);
            Assert.False(install.Item2.IsInstalled);
            Assert.Equal("Could not set the initial function of the device: check the device's administrator name and password.", install.Item2.Error);
            // The device holds no registration, so the refusal came before any setup on the
            // device.
            Assert.Empty(_device.Show("webservices/office/cuiregistration/1/").Elements());

            // A demo device has no setup handler: its install does nothing and succeeds.
            var demo = Setup("wrong");
            demo["DeviceMake"] = "demo";
            // The wrong password is still set, so success here means it was never checked against
            // the device.
            Assert.True(Deployment(d => d.Install(demo, out var result)).Success);
        }
    }
}
