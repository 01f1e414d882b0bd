using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Autofac;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    public partial class WebHostRunner
    {
        /// <summary>Whether the host holds the customer's settings in its cache, after loading them from the cloud when asked.</summary>
        public bool SettingsCached(Guid customerId, bool load)
        {
            var settings = Container.Resolve<Mps.Client.Mfp.Service.Commons.Interfaces.ISppSettingsService>();
            if (load)
                settings.GetSettingsAsync(customerId).Wait();
            return Container.Resolve<Mps.Client.Mfp.Service.Commons.Interfaces.ISiteServiceCache>().GetValue<object>(customerId, settings.GetSettingsCacheKey()) != null;
        }
    }

    /// <summary>
    /// The host's cloud connector (087) linked to the Evritro cloud stand-in, which sends it JSON-RPC requests for
    /// the Obrefen device of ObrefenDeviceWebServices, as the cloud provisions a site's printers.
    /// </summary>
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpCloudConnectorTests : IClassFixture<ObrefenHostFixture>, IClassFixture<ObrefenDeviceWebServices>
    {
        private readonly ObrefenHostFixture _host;

        public MpsClientMfpCloudConnectorTests(ObrefenHostFixture host, ObrefenDeviceWebServices device)
        {
            _host = host;
            // The host's first connect waits on a busy thread pool (the in-process hosts' listeners hold many of its threads).
            Assert.NotEmpty(_host.CloudLinesWith($"Cloud connector: {ObrefenHostFixture.Customer}#imfp-deployment-service#", seconds: 120));
        }

        private static JObject Setup(string password) => new JObject
        {
            ["DeviceMake"] = "obrefen", ["WorkflowId"] = "wf-9", ["DeviceAddress"] = "127.0.0.1", ["DeviceId"] = ObrefenHostFixture.Asset.ToString(),
            ["DeviceUsername"] = "admin", ["DevicePassword"] = password, ["WorkflowCard"] = "on", ["WorkflowCredentials"] = "on"
        };

        /// <summary>Has the cloud send the connected site the request; its JSON-RPC reply.</summary>
        private JObject Send(string method, JObject parameters)
        {
            using (var client = new HttpClient { Timeout = TimeSpan.FromMinutes(6) })
            {
                var body = new JObject { ["method"] = method, ["params"] = parameters };
                var response = client.PostAsync($"http://127.0.0.1:{_host.CloudPort}/cloud-connector/requests",
                    new StringContent(body.ToString(), Encoding.UTF8, "application/json")).Result;
                return JObject.Parse(response.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void Cloud_provisions_the_printer_and_flushes_the_customers_settings_over_the_connector()
        {
            var install = Send("Install", new JObject { ["setupDetails"] = Setup(ObrefenDeviceWebServices.Password) });
            Assert.True((bool)install["result"]["Result"]["Success"], install.ToString());
            Assert.Equal("Secured", (string)install["result"]["Result"]["Code"]);
            Assert.Equal("Secured", (string)Send("Ping", new JObject { ["setupDetails"] = Setup(ObrefenDeviceWebServices.Password) })["result"]["Result"]["Code"]);
            Assert.Equal("Unsecured", (string)Send("Uninstall", new JObject { ["setupDetails"] = Setup(ObrefenDeviceWebServices.Password) })["result"]["Result"]["Code"]);

            Assert.True(_host.Host.SettingsCached(ObrefenHostFixture.Customer, load: true));
            var changed = Send("NotifySettingsChanged", null);
            Assert.Null(changed["error"]);
            Assert.False(_host.Host.SettingsCached(ObrefenHostFixture.Customer, load: false));
        }

        [Fact]
        public void A_wrong_device_password_answers_IncorrectAdminPassword_and_an_unknown_method_is_not_found()
        {
            var install = Send("Install", new JObject { ["setupDetails"] = Setup("wrong") });
            Assert.False((bool)install["result"]["Result"]["Success"]);
            Assert.Equal("IncorrectAdminPassword", (string)install["result"]["Result"]["Code"]);

            Assert.Equal(-32601, (int)Send("Reboot", new JObject())["error"]["code"]);
        }
    }
}
