/*
 * Handles the device-facing entry request: it reads the beacon device id from the route, finds the
 * session stored for that device asset and answers with a redirect built by IAwaRedirecter. A
 * request without a device id gets 400, and a device with no session gets a plain response without
 * redirect data. Profiling messages mark the start and the point just before the redirect is
 * generated.
 */
using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;
using Mps.Client.Mfp.Service.Commons.Web.Implementation;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Extensions;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Implementation;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Interfaces;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Controllers
{
    [RoutePrefix("api/authsession")]
    public class ObrefenAuthSessionController : ApiController
    {
        private readonly ILogProvider _logger;
        private readonly IObrefenWebEnvironment _webEnvironment;
        private readonly ISessionService _sessionService;
        private readonly IAwaRedirecter _awaRedirecter;
        private readonly IProfilingService _profilingService;
        private readonly ICustomerIdResolver _customerIdResolver;

        public ObrefenAuthSessionController(ILogProvider logger,
            IObrefenWebEnvironment webEnvironment,
            ISessionService sessionService,
            IAwaRedirecter awaRedirecter,
            IProfilingService profilingService,
            ICustomerIdResolver customerIdResolver)
        {
            _logger = logger;
            _webEnvironment = webEnvironment;
            _sessionService = sessionService;
            _awaRedirecter = awaRedirecter;
            _profilingService = profilingService;
            _customerIdResolver = customerIdResolver;
        }

        [HttpGet]
        [Route("{key=}/{beaconDeviceId=}/{workflow=}")]
        public async Task<HttpResponseMessage> Default(string key, string beaconDeviceId, string workflow)
        {
            _profilingService.Log("ObrefenAuthSessionController.Default start");

            if (string.IsNullOrWhiteSpace(beaconDeviceId))
            {
                _logger.Warn("The beaconDeviceId parameter is empty, request invalid.");

                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }

            var redirect = ControllerContext.Request.CreateResponse();
            // A value that is not a GUID makes Guid.Parse throw FormatException; only blank values
            // are answered with 400 above.
            var deviceId = Guid.Parse(beaconDeviceId);
            var session = await _sessionService.GetSessionFromDeviceAssetAsync(deviceId).ConfigureAwait(false);
            if (session == null)
            {
                _logger.Warn("Unable to create nor find a session for asset: " + beaconDeviceId + ".");

                // Returns the response created above, with no redirect added.
                return redirect;
            }

            _profilingService.Log("ObrefenAuthSessionController.Default redirecting... Ready to call GenerateRedirect");
            return _awaRedirecter.GenerateRedirect(redirect, CreateAwaRedirectData(session));
        }

        /// <summary>
        /// SessionId is the device asset id, the same key the session was looked up by; UI is
        /// always null and Vendor always "obrefen".
        /// </summary>
        private IAwaRedirectData CreateAwaRedirectData(ISession session)
        {
            return new AwaRedirectData(Request)
            {
                SessionId = session.Device.AssetId.ToString(),
                UI = null,
                Vendor = "obrefen"
            };
        }
    }
}
