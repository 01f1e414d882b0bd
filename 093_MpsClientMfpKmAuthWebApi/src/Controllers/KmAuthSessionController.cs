/*
 * Handles the GET entry point under api/authsession that starts a device's authentication session.
 * It checks that the device and beaconDeviceId route values are Guids, then builds a KmSession
 * from all route values. It resolves the customer from beaconDeviceId and stores it on the session
 * and in the customer context. It then returns a redirect: the controller builds it itself when
 * the caller's identity is a WelcomeRedirectIdentity, and otherwise the IAwaRedirecter builds it.
 * Any exception is logged and rethrown.
 */
namespace Mps.Client.Mfp.Km.Auth.WebApi.Controllers
{
    using Mps.Client.Mfp.Km.Auth.WebApi.Implementation;
    using Mps.Client.Mfp.Km.Auth.WebApi.Interfaces;
    using Mps.Client.Mfp.Km.Commons.Interface;
    using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
    using Mps.Client.Mfp.Service.Commons.Implementation;
    using Mps.Client.Mfp.Service.Commons.Interfaces;
    using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;
    using Mps.Client.Mfp.Service.Commons.Web.Implementation;
    using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
    using Evritro.Core.CustomerContext;
    using Evritro.Core.CustomerContext.Interfaces;
    using Evritro.Mfp.Services.Lib.Session;
    using Evritro.Mfp.Services.Lib.Session.Interfaces;
    using ElteLix.Mps.Client.Mfp.Common.Implementation;
    using ElteLix.Mps.Client.Mfp.Interfaces;
    using ICustomerIdResolver = Mps.Client.Mfp.Service.Commons.Interfaces.ICustomerIdResolver;
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;

    /// <summary>
    /// Web service to determine where to redirect mfp.  It's the entry point for the authentication routine.
    /// </summary>
    [RoutePrefix("api/authsession")]
    public class KmAuthSessionController : ApiController
    {
        #region Private Fields

        /// <summary>
        /// The <see cref="ILogProvider"/> logger.
        /// </summary>
        private readonly ILogProvider _logger;
        /// <summary>
        /// The web environment.
        /// </summary>
        private readonly IKmWebEnvironment _webEnvironment;
        /// <summary>
        /// The <see cref="ISessionService"/>.
        /// </summary>
        private readonly ISessionService _sessionService;
        /// <summary>
        /// The <see cref="IAwaRedirecter"/>.
        /// </summary>
        private readonly IAwaRedirecter _awaRedirecter;
        /// <summary>
        /// The km environment.
        /// </summary>
        private readonly IKmEnvironment _kmEnvironment;
        /// <summary>
        /// The <see cref="IProfilingService"/>.
        /// </summary>
        private readonly IProfilingService _profilingService;
        /// <summary>
        /// The customer Id resolver.
        /// </summary>
        private readonly ICustomerIdResolver _customerIdResolver;

        /// <summary>
        /// The <see cref="ICustomerContextHelper"/>.
        /// </summary>
        private readonly ICustomerContextHelper _customerContextHelper;

        #endregion

        #region Public Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KmAuthSessionController"/> class.
        /// </summary>
        /// <param name="logger">
        /// The <see cref="ILogProvider"/>.
        /// </param>
        /// <param name="webEnvironment">
        /// The <see cref="IKmWebEnvironment"/>.
        /// </param>
        /// <param name="sessionService">
        /// The <see cref="ISessionService"/>.
        /// </param>
        /// <param name="awaRedirecter">
        /// The <see cref="IAwaRedirecter"/>.
        /// </param>
        /// <param name="kmEnvironment">
        /// The <see cref="IKmEnvironment"/>.
        /// </param>
        /// <param name="profilingService">
        /// The <see cref="IProfilingService"/>.
        /// </param>
        /// <param name="customerIdResolver">
        /// The <see cref="ICustomerIdResolver"/>.
        /// </param>
        /// <param name="customerContextHelper">
        /// The <see cref="ICustomerContextHelper"/>.
        /// </param>
        public KmAuthSessionController(
            ILogProvider logger, 
            IKmWebEnvironment webEnvironment,
            ISessionService sessionService, 
            IAwaRedirecter awaRedirecter,
            IKmEnvironment kmEnvironment, 
            IProfilingService profilingService, 
            ICustomerIdResolver customerIdResolver,
            ICustomerContextHelper customerContextHelper)
        {
            // Each dependency is stored as given in a readonly field, so it stays fixed for the
            // life of this controller instance.
            _logger = logger;
            _webEnvironment = webEnvironment;
            _sessionService = sessionService;
            _awaRedirecter = awaRedirecter;
            _kmEnvironment = kmEnvironment;
            _profilingService = profilingService;
            _customerIdResolver = customerIdResolver;
            _customerContextHelper = customerContextHelper;
        }

        #endregion

        /// <summary>
        /// Every segment has a default, so shorter URLs still match this route. A missing device or
        /// beaconDeviceId then fails the Guid checks below. An example URL is
        /// api/authsession/{guid}/lobby/{guid}/print/true.
        /// </summary>
        [HttpGet]
        [Route("{device=}/{key=}/{beaconDeviceId=}/{workflow=}/{unlocked:bool=false}")]
        public async Task<HttpResponseMessage> Default(string device, string key, string beaconDeviceId, string workflow, bool unlocked)
        {
            // The catch covers the argument checks too, so invalid Guids are logged before they
            // reach the caller.
            try
            {
                Guid sessionClaim;
                // beaconDeviceId is checked before device, so when both are invalid the exception
                // names beaconDeviceId.
                if (!Guid.TryParse(beaconDeviceId, out sessionClaim))
                {
                    throw new Mps.Client.Mfp.Service.Commons.ServiceArgumentException("Expected Guid argument ", nameof(beaconDeviceId), beaconDeviceId);
                }

                Guid sessionId;
                // The parsed device Guid is used twice, as the context's SessionId and as the
                // device's AssetId.
                if (!Guid.TryParse(device, out sessionId))
                {
                    throw new Mps.Client.Mfp.Service.Commons.ServiceArgumentException("Expected Guid argument ", nameof(device), device);
                }

                // The workflow string goes both to RequestedWorkflow and into
                // AuthenticationWorkflows, key becomes Location, and unlocked becomes
                // BeaconControl. CreatedTime and EnterTransactionTime come from separate UtcNow
                // calls, so they can differ slightly.
                var session = new KmSession
                {
                    Context = new SessionContext
                    {
                        SessionClaim = sessionClaim,
                        RequestedWorkflow = workflow,
                        BeaconControl = unlocked,
                        Location = key,
                        CreatedTime = DateTime.UtcNow,
                        SessionId = sessionId,
                        EnterTransactionTime = DateTime.UtcNow
                    },
                    Device = new SessionDevice { AssetId = sessionId, DeviceType = "km", AuthWorkflows = new AuthenticationWorkflows(workflow) }
                };
                

                // The resolver gets the raw beaconDeviceId string, not the parsed Guid. Resolution
                // happens before either redirect branch, so both branches see the session's
                // CustomerId and the customer context already set.
                var customerId = await _customerIdResolver.ResolveByEncryptedDeviceId(beaconDeviceId);
                session.Context.CustomerId = customerId;
                _customerContextHelper.SetCustomerInfo(customerId);

                // Only a WelcomeRedirectIdentity principal gets the locally built redirect; that
                // path does not await anything after customer resolution. Every other identity is
                // handed to the redirecter with the full session.
                return RequestContext.Principal.Identity is WelcomeRedirectIdentity
                    ? CreateAwaRedirectData(session).CreateRedirectResponse()
                    : await _awaRedirecter.GetRedirectResponse(session).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // The plain throw keeps the original stack trace, so the Web API pipeline sees the
                // same exception after it is logged.
                _logger.LogError(ex);
                throw;
            }
        }

        private IAwaRedirectData CreateAwaRedirectData(ISession session)
        {
            // The redirect data is tied to the current Request. SessionId is the device Guid in
            // its default hyphenated text form, UI is left null, and Vendor is the constant "km".
            return new AwaRedirectData(Request)
            {
                SessionId = session.Device.AssetId.ToString(),
                UI = null,
                Vendor = KmWebEnvironment.Vendor
            };
        }
    }
}
