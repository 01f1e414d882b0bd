/*
 * Acts on card reader events by type inside a customer context. Card swipes become authenticated
 * sessions or job releases, and reader attach events go to an initialization handler.
 * ProcessCardEvent and ProcessHandledEvent wrap the private implementations in a context scope and
 * log exceptions instead of throwing. ProcessCardEvent's return value tells the queue whether the
 * event can be removed. The real work is started with Task.Run, so it finishes after the caller
 * already has its answer, and its failures only reach the log. A swipe either releases all held
 * jobs for the card, or it finds, creates or updates the asset's session and then transmits the
 * swipe with the user's credentials.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mps.Client.Mfp.MessageQueue.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.SignalRHost.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.MessageQueue.Implementation
{
    public class CardEventProcessor : ICardEventProcessor
    {
        private readonly ILogProvider _logger;
        private readonly ICardSwipeTransmitter _cardSwipeTransmitter;
        private readonly ICardReaderInitializationHandler _cardReaderInitializationHandler;
        private readonly ISppAuthenticationService _sppAuthenticationService;
        private readonly ISppJobsService _sppJobsService;
        private readonly ISessionService _sessionService;
        /// <summary>
        /// Factory that makes a fresh SppCredentials object; it is used when no access token is
        /// available and to build the credentials sent with each transmitted swipe.
        /// </summary>
        private readonly Func<SppCredentials> _createUserInfo;
        private readonly ICustomerContextHelper _customerContextHelper;

        public CardEventProcessor(
            ILogProvider logger,
            ISessionService sessionService,
            Func<SppCredentials> createUserInfo,
            ICardSwipeTransmitter cardSwipeTransmitter,
            ICardReaderInitializationHandler cardReaderInitializationHandler,
            ISppAuthenticationService sppAuthenticationService,
            ISppJobsService sppJobsService,
            ICustomerContextHelper customerContextHelper)
        {
            _logger = logger;
            _sessionService = sessionService;
            _createUserInfo = createUserInfo;
            _cardSwipeTransmitter = cardSwipeTransmitter;
            _cardReaderInitializationHandler = cardReaderInitializationHandler;
            _sppAuthenticationService = sppAuthenticationService;
            _sppJobsService = sppJobsService;
            _customerContextHelper = customerContextHelper;
        }

        public bool ProcessCardEvent(CardReaderEvent cardReaderEvent, string messageId)
        {
            using (_customerContextHelper.BeginCustomerContext(cardReaderEvent.CustomerId))
            {
                try
                {
                    return ProcessCardEventImplementation(cardReaderEvent, messageId);
                }
                catch (Exception exception)
                {
                    _logger.Runtime.LogError(Vendor.Evritro, exception, $"Exception caught in [{nameof(CardEventProcessor)}.{nameof(ProcessCardEvent)}] assetId: {cardReaderEvent?.AssetId}");
                    // Any exception counts as not processed, so the in-memory queue keeps the
                    // event for a later retry.
                    return false;
                }
            }
        }

        public void ProcessHandledEvent(string messageId, string eventType, Guid customerId, Guid assetId)
        {
            using (_customerContextHelper.BeginCustomerContext(customerId))
            {
                try
                {
                    ProcessHandledEventImplementation(messageId, eventType, customerId, assetId);
                }
                catch (Exception exception)
                {
                    // Errors are only logged, and the in-memory queue deletes its message after
                    // this call whether or not it failed.
                    _logger.Runtime.LogError(Vendor.Evritro, exception, $"Exception caught in [{nameof(CardEventProcessor)}.{nameof(ProcessHandledEvent)}] assetId: {assetId}");
                }
            }
        }

        private bool ProcessCardEventImplementation(CardReaderEvent cardReaderEvent, string messageId)
        {
            var methodName = $"{nameof(CardEventProcessor)}.{nameof(ProcessCardEvent)}";
            // Starts as false, so an event type not listed below is reported as not processed.
            var removeCardReaderEvent = false;
            // Event type names are matched exactly, with case counting.
            switch (cardReaderEvent.EventType)
            {
                case "CardSwipe":
                    _logger.Runtime.LogVerbose(Vendor.Default, "[" + methodName + "] Processing CardSwipe for " + cardReaderEvent.CardId + ".");
                    // Authentication is not awaited, so the swipe counts as processed as soon as
                    // the task starts, whatever the outcome. The outer context scope ends when
                    // this method returns, so the task opens its own.
                    Task.Run(async () =>
                    {
                        using (_customerContextHelper.BeginCustomerContext(cardReaderEvent.CustomerId))
                        {
                            await Authenticate(cardReaderEvent.CustomerId, cardReaderEvent.AssetId, cardReaderEvent.CardId, cardReaderEvent.UiType);
                        }
                    });
                    removeCardReaderEvent = true;
                    break;
                case "CardReaderAttached":
                    _logger.Runtime.LogVerbose(Vendor.Default, $"[{methodName}] Processing CardReaderAttached for asset {cardReaderEvent.AssetId}.");
                    Task.Run(() =>
                    {
                        using (_customerContextHelper.BeginCustomerContext(cardReaderEvent.CustomerId))
                        {
                            _cardReaderInitializationHandler.InitializeCardReader(messageId, cardReaderEvent);
                        }
                    });
                    // The result stays false, so the event remains queued until the matching
                    // CardReaderInitialized call removes it.
                    break;
                case "CardReaderDetached":
                    _logger.Runtime.LogVerbose(Vendor.Default, $"[{methodName}] Processing CardReaderDetached for asset {cardReaderEvent.AssetId}.");
                    // A detach needs no work here and is simply reported as processed.
                    removeCardReaderEvent = true;
                    break;
            }

            return removeCardReaderEvent;
        }

        private void ProcessHandledEventImplementation(string messageId, string eventType, Guid customerId, Guid assetId)
        {
            // Only completed attach events are handled; any other event type is ignored without
            // logging.
            if (eventType == "CardReaderAttached")
            {
                _logger.Runtime.LogVerbose(Vendor.Default, $"[{nameof(CardEventProcessor)}.{nameof(ProcessHandledEventImplementation)}] Processing Completed CardReaderAttached for asset {assetId}.");
                Task.Run(() =>
                {
                    using (_customerContextHelper.BeginCustomerContext(customerId))
                    {
                        _cardReaderInitializationHandler.HandleInitializedCardReader(messageId, customerId, assetId);
                    }
                });
            }
        }

        // Authenticates the card against SPP
        private async Task Authenticate(Guid customerId, Guid assetId, string cardId, string uiType)
        {
            var methodName = $"{nameof(CardEventProcessor)}.{nameof(Authenticate)}";
            try
            {
                // For WJ40 UI types the swipe only releases the card holder's held jobs, and no
                // session is created or transmitted.
                if (string.Compare(uiType, "WJ40", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    //Release jobs for this user.
                    var releaseJobsResult = await ReleaseAllJobsForCardId(cardId, customerId, assetId);
                    if (releaseJobsResult)
                    {
                        _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] assetId: {assetId} print jobs released");
                    }
                    else
                    {
                        _logger.Runtime.LogError(Vendor.Evritro, $"[{methodName}] assetId: {assetId} print jobs failed to release");
                    }
                    // Returns here whether or not the release worked, so a WJ40 swipe never
                    // reaches the session code below.
                    return;
                }

                // Checked only after the job release branch, which does not use the transmitter.
                if (_cardSwipeTransmitter == null)
                {
                    _logger.Runtime.LogError(Vendor.Evritro, $"[{methodName}] null communication channel. Aborting authentication request.");
                    return;
                }

                var session = await _sessionService.GetSessionAsync(assetId);

                //Check if session already exists
                if (session?.User.CardId != null)
                {
                    //Retransmit card swipe if swiped with same card already
                    if (session.User.CardId == cardId)
                    {
                        // Sends the stored session's credentials and token again without asking
                        // the authentication service.
                        TransmitCardSwipe(assetId, session);
                        _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] - {assetId} Retransmiting swipe to front end.");
                    }
                    else
                    {
                        _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] - {assetId} Ignoring swipe because a different user is already logged in.");
                    }
                    return;
                }


                //Support updating the CardId of a existing session.  (The session may already exist due to an attach event.)
                if (session == null)
                {
                    // The new session is saved at once with only the card id and an empty error
                    // message, so it exists even if the token lookup below fails.
                    session = CreateAndInsertSession(customerId, assetId, cardId, string.Empty);
                    if (session == null)
                    {
                        _logger.Runtime.LogError(Vendor.Evritro, $"[{methodName}] assetId: {assetId} unable to create session, aborting");
                        return;
                    }
                }

                // A token the session already holds is reused; the service is asked for one only
                // when it is null.
                var accessToken = session.User.AccessToken ??
                                  await _sppAuthenticationService.GetAccessTokenForCardAsync(cardId, customerId, assetId);

                SppCredentials credentials;
                if (accessToken == null)
                {
                    _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] no access token acquired for cardId: {cardId}");
                    // Without a token, the credentials are whatever the factory provides plus the
                    // swiped card id.
                    credentials = _createUserInfo();
                    credentials.CardId = cardId;
                }
                else
                {
                    _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] access token acquired for cardId: {cardId}");
                    // The service builds the credentials from the token, and the card id is then
                    // set on them so the session keeps the swiped card.
                    credentials = await _sppAuthenticationService.GetCredentialsFromAccessTokenAsync(accessToken, assetId);
                    credentials.CardId = cardId;
                }

                session.UpdateFromCredentials(credentials);
                // Set after UpdateFromCredentials, so the saved session ends up with this token
                // whatever that call assigns.
                session.User.AccessToken = accessToken;

                await _sessionService.SaveSessionAsync(session);
                _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] saved session for Asset Id: {assetId}");

                // Transmitted only after the save completes, using the updated session.
                TransmitCardSwipe(assetId, session);
            }
            catch (Exception exception)
            {
                _logger.Runtime.LogError(Vendor.Evritro, exception, $"Exception caught in [{methodName}] assetId: {assetId}");
            }
        }

        // Creates a new session.  Since no access token has been acquired, no user information can be associated with the session.
        private ISession CreateAndInsertSession(Guid customerId, Guid assetId, string cardId, string errorMessage)
        {
            var methodName = $"{nameof(CardEventProcessor)}.{nameof(CreateAndInsertSession)}";
            _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] - {assetId} Creating new session.");
            ISession session = null;
            try
            {
                session = _sessionService.CreateSession(customerId, assetId);
                // The vendor tag is set on every session created from a card swipe.
                session.Device.Vendor = Vendor.Evritro;
                session.User.CardId = cardId;
                session.User.AuthErrorMessage = errorMessage;

                // Saved synchronously by blocking on the task, and the instance returned by the
                // service replaces the local one.
                session = _sessionService.SaveSessionAsync(session).Result;
                _logger.Runtime.LogVerbose(Vendor.Evritro, $"[{methodName}] created and saved a session for Asset Id: {assetId}");
                return session;
            }
            catch (Exception exception)
            {
                // A null session means CreateSession itself failed, so the log says allocate;
                // otherwise the save failed and it says add.
                var op = session == null ? "allocate" : "add";
                _logger.Runtime.LogError(Vendor.Evritro, $"[{methodName}] unable to {op} a session for Asset Id: {assetId} [{exception.Message}]");
                return null;
            }
        }

        private void TransmitCardSwipe(Guid assetId, ISession session)
        {
            try
            {
                // A new credentials object is filled from the session user on each transmit, so
                // the transmitter gets copies of the user fields rather than the session.
                var credentials = _createUserInfo();
                credentials.CardId = session.User.CardId;
                credentials.Username = session.User.Username;
                credentials.Password = session.User.Password;
                credentials.PinCode = session.User.PinCode;
                credentials.FirstName = session.User.FirstName;
                credentials.LastName = session.User.LastName;
                credentials.EmailAddress = session.User.EmailAddress;
                credentials.HomeFolder = session.User.HomeFolder;

                _cardSwipeTransmitter.TransmitCardSwipe(assetId, credentials, session.User.AccessToken);
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, so Authenticate still finishes normally after
                // a failed transmit.
                _logger.Runtime.LogError(Vendor.Default, exception, "Exception caught in [CardEventProcessor.TransmitCardSwipe].");
            }
        }

        private async Task<bool> ReleaseAllJobsForCardId(string cardId, Guid customerId, Guid assetId)
        {
            var methodName = $"{nameof(CardEventProcessor)}.{nameof(ReleaseAllJobsForCardId)}";
            // The job release needs its own card-based token, and a null token returns false
            // before the jobs service is called.
            var token = await _sppAuthenticationService.GetAccessTokenForCardAsync(cardId, customerId, assetId);

            if (token == null)
            {
                _logger.Runtime.LogError(Vendor.Default, $"[{methodName}] {assetId} Unable to obtain an assetId");
                return false;
            }

            try
            {
                var request = new ReleaseAllJobsRequest()
                {
                    AssetId = assetId
                };
                // Example: three jobs reported as Success, Success and some other status give
                // false, which Authenticate logs as a failed release.
                var jobsReleased = await _sppJobsService.ReleaseAllJobsAsync(token, request, "hp");

                // The result is true only when every job reports Success, and an empty job list
                // gives false.
                return jobsReleased.Jobs.Any() && jobsReleased.Jobs.All(j => j.ReleaseStatus == JobReleaseStatus.Success);
            }
            catch (Exception exception)
            {
                // An exception from the release call, or a null result or job list, also gives
                // false.
                _logger.Runtime.LogError(Vendor.Default, exception, $"Exception caught in [{methodName}] This could be because no jobs were available to print for Asset Id{assetId}");
                return false;
            }
        }
    }
}
