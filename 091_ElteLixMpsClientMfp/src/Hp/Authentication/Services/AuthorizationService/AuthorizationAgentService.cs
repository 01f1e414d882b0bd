/*
 * WCF authorization agent for HP devices: answers a device's request to authorize a user with a
 * list of permission ids. Each call first checks its input and decodes the server context id. It
 * then fetches the device session and opens a customer context from the customer, asset and user
 * ids. Only inside that context does it build the result. The permission list is loaded once per
 * instance in the constructor, from an XML file in the HP app-data folder or, failing that, from a
 * built-in list. Every authorized user gets that same list. All fault paths share one sender fault
 * code built once when the type is first used.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Linq;
using OXPd.Faults;
using OXPd.Service.AuthorizationAgent;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using Evritro.Mfp.Services.Lib.Hp.Interfaces.ServerContext;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthorizationService
{
    /// <summary>
    /// AddressFilterMode.Any makes WCF accept messages whatever their To address is, instead of
    /// requiring it to match the endpoint address exactly.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class AuthorizationAgentService : IAuthorizationAgentService
    {
        private readonly ILogProvider _logger;
        private readonly IMetrics _metrics;
        private readonly ICustomerContextHelper _customerContextHelper;
        private readonly IServerContextIdSerializer _serverContextIdSerializer;
        private readonly ISessionService _sessionService;
        /// <summary>
        /// Set once by InitializePermissionSet during construction, either from the parsed file or
        /// from DefaultPermissions, and read unchanged by every AuthorizeUser call on this
        /// instance.
        /// </summary>
        private string[] _permissionSet;

        /// <summary>
        /// The permission file is read here, in the constructor, so a missing or bad file is logged
        /// and the defaults are used before any request is served.
        /// </summary>
        public AuthorizationAgentService(ILogProvider logger, ISessionService sessionService, IMetrics metrics, IServerContextIdSerializer serverContextIdSerializer, ICustomerContextHelper customerContextHelper)
        {
            _logger = logger;
            _sessionService = sessionService;
            _metrics = metrics;
            _serverContextIdSerializer = serverContextIdSerializer;
            _customerContextHelper = customerContextHelper;

            InitializePermissionSet();
        }

        /// <summary>
        /// Order matters: validate the data, decode the context id, load the session, then open the
        /// customer context. Each later step uses values from the earlier ones, and any failure
        /// before the context opens ends the call with a fault.
        /// </summary>
        public UserAuthorizationResult AuthorizeUser(UserAuthorizationData userAuthorizationData, string serverContextId)
        {
            /////////////////////////
            // BEGIN Common Code for all HP WCF Calls
            //
            var methodLogTag = $"[{nameof(AuthorizationAgentService)}.{nameof(AuthorizeUser)}] - serverContextId: '{serverContextId}' userAuthorizationData '{userAuthorizationData}' error: ";

            // first check the userAuthorizationData for null
            if (userAuthorizationData == null)
            {
                // Checked before any other work so a null payload fails fast, before the context
                // is decoded or the session is loaded.
                _logger.Runtime.LogError(Vendor.HP, $"{methodLogTag}userAuthorizationData is null");
                // Sender fault codes mark the request itself as invalid, as opposed to a
                // server-side failure.
                throw new FaultException("userAuthorizationData is null", FaultCode.CreateSenderFaultCode(InvalidParameterFaultCode));
            }

            // need to parse serverContextId 
            if (!_serverContextIdSerializer.TryDeserialize(serverContextId, out var serverContext))
            {
                // A context id that cannot be decoded leaves no customer or asset id to work with,
                // so the call stops here with the same invalid-request fault.
                _logger.Runtime.LogError(Vendor.HP, $"{methodLogTag}Unable to parse servercontextId");
                throw new FaultException("Unable to parse servercontextId", FaultCode.CreateSenderFaultCode(InvalidParameterFaultCode));
            }

            // need to retrieve the session for this request
            var session = _sessionService.GetSessionAsync(serverContext.AssetId).Result;

            // can use this logger inside of this using block
            // This ensures that all logging and calls to other services have access to the correct
            // Customer Context, ensuring that all database calls are made to the underlying customer
            // this service is running for
            using (var customerContext = _customerContextHelper.BeginCustomerContext(serverContext.CustomerId, session.Device.AssetId.ToString(), session.User.UserId))
            {
                //
                // END Common Code for all HP WCF Calls
                ///////////////////////////

                try
                {
                    // Returning inside the using block means the customer context is disposed only
                    // after the result has been built.
                    return GetAuthorizeUserResult(userAuthorizationData, serverContextId);
                }
                catch (Exception ex)
                {
                    // The full exception goes to the log only; the client receives just the
                    // generic text "Exception".
                    _logger.Runtime.LogError(Vendor.HP, ex, $"{methodLogTag}Exception caught");
                    // Every failure while building the result is reported with the same
                    // invalid-request sender fault, whatever its cause.
                    throw new FaultException("Exception", FaultCode.CreateSenderFaultCode(InvalidParameterFaultCode));
                }
            }
        }

        /// <summary>
        /// Returns at once, so change notifications are accepted and dropped without logging or a
        /// fault.
        /// </summary>
        public void ChangeNotification(ChangeNotificationEventData changeNotificationEventData, string serverContextId)
        {
            // Implementation of the ChangeNotification event is optional and may be deferred to a future release
        }

        /// <summary>
        /// Neither argument is read. The result is the same permission set for every user and
        /// context handled by this instance.
        /// </summary>
        private UserAuthorizationResult GetAuthorizeUserResult(UserAuthorizationData uad, string serverContextId)
        {
            // Counts one success per call that reaches this point, tagged with the vendor label
            // HP.
            _metrics.Counter("MpsClientMfpHost", "AuthorizationSuccess", 1, 1, new[] { "HP" });

            var authorizeResult = new UserAuthorizationResult
            {
                userPermissionSet = _permissionSet
            };
            return authorizeResult;
        }

        #region Permissions

        /// <summary>
        /// Default permission guids used when the permission set file cannot be read
        /// </summary>
        private static readonly string[] DefaultPermissions = new[] {"56ce9217-377d-4d5c-a950-a2ad37c07882",
            "3c40cf32-1d3d-4051-9ba2-0a7b839b0288",
            "4068badd-7fa0-4c8f-b875-bf7e04dec26e",
            "ef4dbcd9-34d5-46e2-af53-1bacda9e2a34",
            "3dfe6950-5cf9-41c2-a3b2-6154868ab45d",
            "a062b6d9-8475-4663-8bbf-c9ed15e8d460",
            "defd075a-d6a7-498e-9efb-4b9465a8c091",
            "fdc59fb8-3a54-426d-9f5a-2d9087233bb0",
            "b532012c-4017-472a-97d7-625f628bf75b",
            "1a2d31a0-b6c8-4497-a708-707792bd2609",
            "8e5bbd50-c488-4791-9bd1-c84b339014e5",
            "74425807-8557-49ae-820c-ce203f15e96b",
            "cdd8157e-c605-473d-939b-98994607a436",
            "4fdcd8b2-6e7e-44da-924a-85981a727c1b",
            "4692a241-8998-4aa8-9d31-1f8ccb43ea14",
            "3c06acc4-f0e9-4248-8933-4aa500cee7b8",
            "dceabb35-81d0-4c5f-a2f8-4c9c318b043b",
            "fbd10c44-f550-498a-bfa0-b7e634afa551",
            "7389ff49-20e5-41ff-9b96-5c1df60d7e67",
            "07799ea1-52ea-4cc8-8dbf-1458dc2f39d1",
            "d41cc382-c023-46dc-b722-4178a599901a",
            "7b8e9297-1c88-4316-b1c8-ed7a5b8eb4c7",
            "2565f335-e4ad-4cde-966d-30d9f3f1999f",
            "c980a35a-3e93-4971-b8c6-f76cbfbeedcf",
            "a639160a-7b18-4c02-b4a4-00b9026f00d6",
            "52099d81-6fd5-481f-84ef-588c8ce39a3c",
            "74d83bcd-0cd0-4f89-aca5-39df93cb0b0d",
            "4d1dc259-0d38-4bfd-b121-b11c22bc67bc",
            "965dabb4-8d1a-42df-943a-74c368a4c144",
            "eca4c819-4f03-458c-9aff-62f4be730e0b",
            "1d370ecf-fb74-44ae-8934-39740a6911ed",
            "a9e3da1b-8173-419f-bd6a-2cc325567c4c",
            "e4835c1f-7f0e-446b-9fc2-f18ef145698f",
            "34876b06-05be-4044-b61c-40cca9dfe4cb",
            "7bb1b399-d731-4f3e-a013-82ce9ea9434f",
            "c4fc5dcf-d03f-46e0-8e42-085ec5c3c108",
            "7e162dc5-a9af-4af2-b3a3-48c2d6e6bb7b",
            "a12676bb-aa09-44bf-9608-a8d14cde50d7",
            "f22bab25-0bde-4983-9e28-24e536f13981",
            "84fc50f6-338d-4f5c-baba-e3a90418f364",
            "5d1f0b3f-131e-4901-9807-a17d21ed11ba",
            "8591cb93-584c-43db-af22-eb9a817add9c",
            "d13fe446-6403-40c4-8f95-c734978d3dd3",
            "81fbf819-ac36-481d-8736-c66a20a3ce75",
            "978af7de-4501-4709-b4e6-ecc056d41917",
            "ff217942-3d41-4c9d-b270-a49b987fe104",
            "a5e59604-d216-4977-a901-4774fcacbcb4",
            "4443C06A-0B8A-4442-AAD7-AC773C9B9CEE",
            "87550e5e-f927-11df-950b-00306e48bff7",
            "d544b0ba-a3fb-4911-a82b-bf4f891b3308",
            "a4dfaedc-7724-48ea-948a-5cd7b11407f0",
            "535ea693-db6d-4beb-b548-f1693460eab3",
            "cedab422-33b3-4638-b6a1-604e54525215",
            "7deecd46-5c05-4ce7-9c23-0c6fa1d5fc01",
            "8a31ba78-dd0d-11d9-83a3-00306e2bb999",
            "1fc3f42a-f887-461c-a27a-66a73156308a",
            "6b27ea0c-5311-4ce7-b0a8-aa4d21afe76b",
            "57325ed2-49cd-4253-86f4-dc9af7103bda",
            "a87d3659-c5fc-4538-9440-42ff722d0728",
            "e402dfff-566a-45c9-a0d3-18350436666e",
            "12642a24-5e74-41a2-a154-20d20436abee",
            "68bccf58-bfd7-422e-9788-29a36dc061cd",
            "EE0DB66A-DEA1-4A9C-8F32-61930B6385AA",
            "44aa632b-cfa3-4c10-8cab-697a9bef610b",
            "922cd28d-77a8-47a8-85c4-f117f5f69c82",
            "8b99a8ad-9432-48a1-baca-22b0df6c65e4",
            "c33fdc04-682f-43ab-9f70-fdedfdc1d74b",
            "016d46c6-5a3a-4646-910d-0ede122b949e",
            "b8460c9e-43c8-4290-a0f8-8ce450867f09",
            "5a707440-966b-4598-9c9b-29b08838d9a7",
            "b35a7519-0680-46cd-834c-3096ab8a8692",
            "eb70fc52-81a7-4261-9978-f31c09ed87dc",
            "1502c3b6-db02-4010-ab27-a9a11f353ff0",
            "e56b78b2-5081-4473-9761-f90c79cca974",
            "1d073e3c-7bd1-4269-b029-4e26c17c65b8",
            "d8a96619-9aba-4249-afac-b2db90d0ca8b",
            "5af2a754-d27c-40a4-a56d-2e7191def383",
            "d5e988c7-c39c-4e77-b53f-51c6fdea210a",
            "900a0d59-533a-497e-8e89-2b5bc898d5cc",
            "ed979c88-86e4-422a-9842-6da6d53b431b",
            "1047e094-c564-4bcc-8a14-370bfddfb796",
            "6d777dcb-f62b-4cec-b536-c39078e14fc5",
            "a3d696df-b7ff-4d3d-9969-5cd7f18c0c92",
            "19363c7c-235e-4c78-8be3-fb4673d59b25",
            "65acca51-619d-4e29-b1d0-6414e52f908b",
            "ee19ffb2-d93c-42ab-a23b-b868a63304a3",
            "3ecf76a7-4ebe-4265-8cdf-22f4f359daf9",
            "f753d9a7-c4fc-47c8-abd3-49d901528f29",
            "f69557b5-82f6-4269-894c-1b4046a0a92a",
            "09866970-7133-404f-bb20-440b9148e8e2",
            "1bd63e89-82c9-4360-82c6-1fe9b4241247",
            "4044fe20-84a3-4314-a708-35626144609b",
            "00aed7aa-fc3b-4d18-81dd-e46365576f6a",
            "d6c8dbb4-0cea-4147-b8a7-0cffd9c3ca90",
            "573619b2-7527-48b7-9ef7-ea0dcca519b5",
            "A935C131-CBE6-4d09-9AC2-624C12A9033B",
            "753cc4a6-6313-439d-912c-d5328b89f13b" };

        // Contains guids obtained from parsing DefaultPermissionSet.xml in the HP application data folder
        private void InitializePermissionSet()
        {
            // Any failure, such as a missing file, unreadable XML or a failed lookup of the
            // folder, falls through to the catch and the built-in defaults.
            try
            {
                // The file name is resolved inside the HP vendor folder by AppDataLocator.
                var doc = XDocument.Load(AppDataLocator.GetFile(Vendor.HP, "DefaultPermissionSet.xml"));
                // Takes every Permission element at any depth that has child elements. From these
                // it keeps children whose local name is "id" in any case, so namespace prefixes
                // are ignored, and collects their text. Example:
                // <Permission><ID>g1</ID><Name>Copy</Name></Permission> yields "g1". A file that
                // loads but has no such elements gives an empty array, not the defaults.
                // Duplicates and non-GUID text are kept as they are.
                var guidPermissionSet = doc.Descendants("Permission")
                                           .Where(perm => perm.HasElements)
                                           .SelectMany(perm => perm.Elements())
                                           .Where(permdetail => string.Equals(permdetail.Name.LocalName, "id", StringComparison.OrdinalIgnoreCase))
                                           .Select(permDetail => permDetail.Value).ToArray();

                // Assigned only after the whole query has run, so a partly parsed list is never
                // stored.
                _permissionSet = guidPermissionSet;
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Vendor.HP, ex, $"Exception caught in [{nameof(AuthorizationAgentService)}.{nameof(InitializePermissionSet)}] there was a problem initializing PermissionSet.");
                // The shared static default array is used by reference, so every instance that
                // falls back here holds the same array.
                _permissionSet = DefaultPermissions;
            }
        }
        #endregion

        #region Private Helpers
        /// <summary>
        /// Finds the XML contract namespace that the OXPd.Faults CLR namespace is mapped to. It
        /// reads the ContractNamespaceAttribute entries on the assembly that defines FaultSubCode
        /// and returns the first whose ClrNamespace is exactly "OXPd.Faults".
        /// </summary>
        private static string GetFaultsUri()
        {
            // AttributeExtensions.GetCustomAttributes maps to two different methods, in assemblies; System.Runtime.Serialization, System.Reflection.
            // Performing the following method. System.Reflection uses assembly type and cannot .CAST, retrieving the aliased System.Runtime.Serialization.
            var namespaceObj = Assembly.GetAssembly(typeof(FaultSubCode))
                                        .GetCustomAttributes(typeof(ContractNamespaceAttribute), false) as ContractNamespaceAttribute[];

            foreach (var customAttribute in namespaceObj)
            {
                // Ordinal, case-sensitive match against the CLR namespace name.
                if (customAttribute.ClrNamespace.Equals("OXPd.Faults"))
                {
                    return customAttribute.ContractNamespace;
                }
            }

            // Returned when no attribute maps OXPd.Faults; the fault code is then built with an
            // empty namespace.
            return string.Empty;

        }

        /// <summary>
        /// Built once when the type is initialized, before any instance exists. Its name is the
        /// text of FaultSubCode.InvalidRequest, and it serves as the subcode in all three sender
        /// faults thrown by AuthorizeUser.
        /// </summary>
        private static readonly FaultCode InvalidParameterFaultCode = new FaultCode(FaultSubCode.InvalidRequest.ToString(), GetFaultsUri());
        #endregion
    }
}
