using System;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using OXPd.Common;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Domain.ServiceDiscoveryProxies;
using OXPd.Service.Authentication;
using OXPd.Service.Authorization;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 091's agents in the host started behind the licence check (WebHostFixture), called by an HP device of the
    /// device stand-in at which they are registered as the host's HP deployment would, with the device's attestation
    /// token (a token of the cloud stand-in) as the agents' network credentials.
    /// </summary>
    [Collection("MpsClientMfpHost")]
    public class MpsClientMfpHpAuthTests : IClassFixture<WebHostFixture>
    {
        private readonly WebHostFixture _host;

        public MpsClientMfpHpAuthTests(WebHostFixture host)
        {
            _host = host;
        }

        /// <summary>Registers the host's agents at the device as the host's HP deployment would, with the attestation token as their network credentials.</summary>
        private void Register(string hp, string address, string attestationToken)
        {
            var credentials = new NetworkCredentials { userName = WebHostFixture.Asset.ToString(), password = attestationToken };
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            try
            {
                var tree = new OXPdDiscoveryTree(new Uri("https://" + hp + "/oxpd/discovery"));
                new AuthenticationProxyFactory().CreateProxy(tree, address, "secret").RegisterAuthenticationAgent(new AuthenticationAgentRecord
                {
                    id = "host", enablePrePromptCheck = true, enableSignoutNotification = true,
                    serverContextId = WebHostFixture.Asset + "_" + Guid.NewGuid().ToString("N"),
                    authenticationAgent = new WebResourceWithTimeout
                        { uri = _host.BaseUrl + "Mps.Client.Mfp/AuthenticationAgentService/AuthenticationAgentService.svc", networkCredentials = credentials }
                });
                new AuthorizationProxyFactory().CreateProxy(tree, address, "secret").SetConfiguration(new ProxyConfiguration
                {
                    id = "host", serverContextId = WebHostFixture.Customer + "#" + WebHostFixture.Asset,
                    authorizationAgent = new WebResourceWithTimeout
                        { uri = _host.BaseUrl + "Mps.Client.Mfp/AuthorizationAgentService/AuthorizationAgentService.svc", networkCredentials = credentials }
                });
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }

        [Fact]
        public void Device_sign_in_takes_the_sessions_user_from_the_authentication_agent_and_the_permissions_from_the_authorization_agent()
        {
            int port = MpsClientMfpHostStartTests.FreePort();
            string address = HpDeviceStandIn.Address(), hp = address + ":" + port;
            Process device = HpDeviceStandIn.Serve(port, address, "password=secret");
            try
            {
                Register(hp, address, _host.UserToken);
                string signIn = HpDeviceStandIn.Run("signin", hp);
                Assert.Contains("signed in as alice", signIn);
                Assert.Contains("authorized with 97 permissions", signIn);

                // Sign-out leaves the device's session without the user, so the next pre-prompt asks for the device's prompt.
                Assert.Contains("signed out alice", HpDeviceStandIn.Run("signout", hp));
                Assert.Contains("sign-in refused: no prompt page", HpDeviceStandIn.Run("signin", hp));
                Assert.DoesNotContain("Unable to construct pre-prompt result", _host.RuntimeLog);

                // Agents registered with a made-up attestation token are refused at every sign-in, alice's session or not.
                Register(hp, address, "made-up-token");
                _host.Host.SaveSession(WebHostFixture.Customer, WebHostFixture.Asset, "alice", _host.UserToken);
                int Refusals() => Regex.Matches(_host.RuntimeLog, "Invalid Device attestation token").Count;
                var refusals = Refusals();
                Assert.Contains("sign-in refused: the agent's fault", HpDeviceStandIn.Run("signin", hp));
                Assert.Contains("sign-in refused: the agent's fault", HpDeviceStandIn.Run("signin", hp));
                Assert.Equal(refusals + 2, Refusals());
            }
            finally
            {
                device.Kill();
                device.WaitForExit();
                HpDeviceStandIn.RemoveCertificate(port);
            }
        }
    }
}
