/*
 * Serves a demo entry point that builds fresh authentication session data for a request, picks an
 * authentication workflow from a numeric demo id, stores the data in a session and then redirects.
 * Default creates the data with new context ids, SetupDemoConfiguration writes its AW value,
 * GetOrCreateSession saves a new or existing session keyed by the server context id, and the same
 * data becomes the redirect data passed to IAwaRedirecter. AW must be set before any session is
 * saved, because saving without it throws.
 */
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
using System.Net.Http;
using System.Web.Http;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Controllers
{
    [RoutePrefix("api/mock")]
    public class MockController : ApiController
    {
        private readonly IObrefenWebEnvironment _webEnvironment;
        private readonly IAwaRedirecter _awaRedirecter;
        private readonly ISessionService _sessionService;
        /// <summary>
        /// Shared by Default and SetupDemoConfiguration within one request; Default assigns a new
        /// instance on each call before the workflow is written into it.
        /// </summary>
        private ObrefenAuthSessionData _sessionData;
        private readonly ICustomerIdResolver _customerIdResolver;
        private readonly ISecurePullPrintEnvironment _securePullPrintEnvironment;

        public MockController(IObrefenWebEnvironment webEnvironment,
            IAwaRedirecter awaRedirecter,
            ISessionService sessionService,
            ICustomerIdResolver customerIdResolver,
            ISecurePullPrintEnvironment securePullPrintEnvironment)
        {
            _webEnvironment = webEnvironment;

            _awaRedirecter = awaRedirecter;
            _sessionService = sessionService;
            _customerIdResolver = customerIdResolver;
            _securePullPrintEnvironment = securePullPrintEnvironment;
        }

        [HttpGet]
        [HttpPost]
        [Route("")]
        public HttpResponseMessage Default(int id,
            string vendor = null,
            string ui = null,
            string custid = null)
        {
            // This one Guid is the session's asset id and the redirect's SessionId, which ties the
            // stored session to the redirect.
            var serverContextId = Guid.NewGuid();
            _sessionData = new ObrefenAuthSessionData
            {
                ServerContextId = serverContextId.ToString(),
                OxPdAuthenticationContextId = Guid.NewGuid().ToString(),
                UI = ui,
                Vendor = vendor
            };

            // Must run before GetOrCreateSession, since it sets AW and
            // UpdateAuthenticationWorkflow throws when AW is null or empty.
            SetupDemoConfiguration(id);
            GetOrCreateSession(serverContextId, _sessionData, GetCustomerId(custid));
            var data = _sessionData.ToAwaRedirectData(Request, serverContextId);

            return _awaRedirecter.GenerateRedirect(Request.CreateResponse(), data);
        }

        /// <summary>
        /// Chooses the customer id in order: an explicit custid wins, then a fixed id when the site
        /// service is cloud based, otherwise the resolver's result for a newly generated asset id,
        /// waited on synchronously.
        /// </summary>
        private string GetCustomerId(string customerId = null)
        {
            if (customerId != null)
            {
                return customerId;
            }
            
            if (_securePullPrintEnvironment.IsCloudBasedSiteService)
            {
                return "4c0ee539-1d75-4507-a633-f1d7a4f2da06";
            }
            return _customerIdResolver.CustomerIdFromAssetIdAsync(Guid.NewGuid()).Result.ToString();
        }

        /// <summary>
        /// Looks up the session for the asset id. If there is none, it creates one for the parsed
        /// customer and fills in context ids and workflows. Otherwise it only replaces the
        /// workflows. Either way the result is the session returned by SaveSessionAsync.
        /// </summary>
        private ISession GetOrCreateSession(Guid assetId, ObrefenAuthSessionData ipqfsData,string customerIdString)
        {
            var session = _sessionService.GetSessionAsync(assetId).Result;
            if (session == null)
            {
                // TryParse does not throw on malformed text; customerId then receives its default
                // value.
                Guid.TryParse(customerIdString,out Guid customerId);
                // for Obrefen tenant isn't in URL so set an arbitrary one.
                session = _sessionService.CreateSession(customerId,assetId);

                session = CreateSession(session, ipqfsData);
            }
            else
            {
                session = UpdateSession(session, ipqfsData);
            }

            return session;
        }

        /// <summary>
        /// Converts the generic session to HpSession so the authentication and server context ids
        /// from the request data can be set on it, then saves it.
        /// </summary>
        private ISession CreateSession(ISession session, ObrefenAuthSessionData ipqfsData)
        {
            var hpSession = HpSession.Convert(session);
            hpSession.AuthenticationContextId = ipqfsData.OxPdAuthenticationContextId;
            hpSession.ServerContextId = ipqfsData.ServerContextId;
            UpdateAuthenticationWorkflow(hpSession, ipqfsData.AW);
            
            return _sessionService.SaveSessionAsync(hpSession).Result;
        }

        private ISession UpdateSession(ISession session, ObrefenAuthSessionData ipqfsData)
        {
            UpdateAuthenticationWorkflow(session, ipqfsData.AW);
            return _sessionService.SaveSessionAsync(session).Result;
        }

        /// <summary>
        /// Replaces the device's workflows with ones built from the AW string; a null or empty
        /// string throws MissingFieldException instead of clearing them.
        /// </summary>
        private void UpdateAuthenticationWorkflow(ISession hpSession, string workflows)
        {
            if (string.IsNullOrEmpty(workflows))
            {
                throw new MissingFieldException("HpAuthSessionController", "AW");
            }

            hpSession.Device.AuthWorkflows = new AuthenticationWorkflows(workflows);
        }

        /// <summary>
        /// Casting any int to DemoType succeeds, so the switch sees every id. Ids 2
        /// (TappyUserCardOnly) and 4 (TappyUserCardOnlyRegisterCard) give "Card". Ids 1 and 3, and
        /// any unknown id such as 0 or 7, give "Card_UserPassword".
        /// </summary>
        private void SetupDemoConfiguration(int id)
        {
            var defaultFlow = "Card_UserPassword";
            var cardOnlyFlow = "Card";
            switch ((DemoType)id)
            {
                case DemoType.UnregisteredCardSwipe:
                    _sessionData.AW = defaultFlow;
                    break;
                case DemoType.TappyUserCardOnlyRegisterCard:
                    _sessionData.AW = cardOnlyFlow;
                    break;
                case DemoType.TappyUserCardOnly:
                    _sessionData.AW = cardOnlyFlow;
                    break;
                case DemoType.TappyUser:
                    _sessionData.AW =defaultFlow;
                    break;
                default:
                    _sessionData.AW = defaultFlow;
                    break;
            }
        }
    }

    /// <summary>
    /// Demo scenarios chosen through the mock endpoint's id parameter; these numbers are the values
    /// callers pass.
    /// </summary>
    public enum DemoType
    {
        UnregisteredCardSwipe = 1,
        TappyUserCardOnly = 2,
        TappyUser = 3,
        TappyUserCardOnlyRegisterCard = 4
    }
}
