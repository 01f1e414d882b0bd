using System;
using System.Diagnostics;
using System.Net;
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

        [Fact]
        public void Device_sign_in_takes_the_sessions_user_from_the_authentication_agent_and_the_permissions_from_the_authorization_agent()
        {
            int port = MpsClientMfpHostStartTests.FreePort();
            string address = HpDeviceStandIn.Address(), hp = address + ":" + port;
            Process device = HpDeviceStandIn.Serve(port, address, "password=secret");
            try
            {
                var credentials = new NetworkCredentials { userName = WebHostFixture.Asset.ToString(), password = _host.UserToken };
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

                string signIn = HpDeviceStandIn.Run("signin", hp);
                Assert.Contains("signed in as alice", signIn);
                Assert.Contains("authorized with 97 permissions", signIn);

                // Sign-out leaves the device's session without the user, so the next pre-prompt asks for the device's prompt.
                Assert.Contains("signed out alice", HpDeviceStandIn.Run("signout", hp));
                Assert.Contains("sign-in refused: no prompt page", HpDeviceStandIn.Run("signin", hp));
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
