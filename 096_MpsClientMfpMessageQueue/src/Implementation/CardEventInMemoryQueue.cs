/*
 * Keeps card reader events in the process, hands them to the card event processor and retries
 * those that fail. Write gives each event a new GUID message id and processes it once on a
 * background task. Only events the processor reports as not handled go into a shared concurrent
 * dictionary. Listen runs a blocking loop until its token is cancelled, and every 30 seconds it
 * processes each stored entry again. An entry is deleted once it is handled or once it is older
 * than 60 minutes. CardReaderInitialized completes an attach event and removes its entry by
 * message id.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Mps.Client.Mfp.MessageQueue.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.MessageQueue.Implementation
{
    /// <summary>
    /// In Memory implementation of a Card Event Queue
    /// This is used onsite for mps.mfp.cardreader:v1 since there's no queue configured for it
    /// </summary>
    public class CardEventInMemoryQueue : ICardEventQueueListener, ICardEventQueueWriter, ICardReaderInitializedHandler
    {
        private readonly ILogProvider _logger;
        private readonly ICardEventProcessor _cardEventProcessor;
        /// <summary>
        /// Used by the Write background tasks, Listen and CardReaderInitialized, which is why a
        /// concurrent dictionary is needed; the keys are the GUID message ids created in Write.
        /// </summary>
        private ConcurrentDictionary<string, CardEventInMemoryQueueEntry> _backingStore = new ConcurrentDictionary<string, CardEventInMemoryQueueEntry>();
        
        private class CardEventInMemoryQueueEntry
        {
            public CardReaderEvent CardReaderEvent { get; private set; }
            public DateTime CreationTime { get; private set; }

            public CardEventInMemoryQueueEntry(CardReaderEvent cardReaderEvent)
            {
                CardReaderEvent = cardReaderEvent;
                // Local time of the first failed attempt, which Listen uses for the 60-minute
                // expiry; later retries do not reset it.
                CreationTime = DateTime.Now;
            }
        }

        public CardEventInMemoryQueue(
            ILogProvider logger,
            ICardEventProcessor cardEventProcessor)
        {
            _logger = logger;
            _cardEventProcessor = cardEventProcessor;
        }

        public Task Listen(CancellationToken token)
        {
            var methodName = $"{nameof(CardEventInMemoryQueue)}.{nameof(Listen)}";
            while (true)
            {
                if (token.IsCancellationRequested)
                {
                    _logger.Runtime.Log(Vendor.Default, "[" + methodName + "] Memory Queue listener cancelled by client.");
                    return Task.CompletedTask;
                }

                try
                {
                    // Keys returns a snapshot, so entries added during the pass are not seen, and
                    // an entry removed meanwhile is caught by the TryGetValue check below.
                    foreach (var messageId in _backingStore.Keys)
                    {
                        _logger.Runtime.LogVerbose(Vendor.Default, "[" + methodName + "] Received message: " + messageId);

                        CardEventInMemoryQueueEntry cardEventEntry;
                        if (!_backingStore.TryGetValue(messageId, out cardEventEntry))
                        {
                            _logger.Runtime.LogVerbose(Vendor.Default, "[" + methodName + "] Received message: " + messageId + " was empty at the time of processing");
                            continue;
                        }

                        var cardReaderEvent = cardEventEntry.CardReaderEvent;
                        var processedCorrectly = _cardEventProcessor.ProcessCardEvent(cardReaderEvent, messageId);
                        
                        _logger.Runtime.LogVerbose(Vendor.Default,
                            $"[{methodName}] Message {messageId} Processing Complete.");
                        // The processor returns false for an attach event, so that entry stays and
                        // is processed again on each pass until CardReaderInitialized deletes it
                        // or it expires. Example: an entry created at 10:00 that keeps failing is
                        // dropped on the first pass after more than 60 minutes have passed, around
                        // 11:00.
                        if (processedCorrectly)
                        {
                            DeleteMessage(messageId);
                        }
                        else if ((DateTime.Now- cardEventEntry.CreationTime).TotalMinutes > 60)
                        {
                            DeleteMessage(messageId);
                            _logger.Runtime.LogError(Vendor.Default,
                                $"[{methodName}] Card event expired before being processed for aset id: {cardReaderEvent.AssetId} and event type: {cardReaderEvent.EventType}");
                        }
                    }

                    // Waiting on the token's handle ends the 30-second pause early when
                    // cancellation is requested, so the check at the top of the loop runs soon
                    // after.
                    token.WaitHandle.WaitOne(TimeSpan.FromSeconds(30));
                }
                catch (Exception exception)
                {
                    _logger.Runtime.LogError(Vendor.Default, exception, $"[{methodName}] Unexpected error in card listener. Retrying...");

                    // Wait and see if there's an error
                    token.WaitHandle.WaitOne(TimeSpan.FromSeconds(1));
                }
            }
        }

        public void Write(CardReaderEvent cardReaderEvent)
        {
            var messageId = Guid.NewGuid().ToString();
            // Processing runs off the caller's thread, so Write returns before the event is
            // handled and reports no outcome.
            Task.Run(() => HandleEventWrite(messageId, cardReaderEvent));
        }

        public void CardReaderInitialized(string messageId, Guid customerId, Guid assetId)
        {
            _cardEventProcessor.ProcessHandledEvent(messageId, "CardReaderAttached", customerId, assetId);
            // Removing by message id stops the retries of the stored attach event with that id;
            // TryRemove ignores an id that is not in the store.
            DeleteMessage(messageId);
        }

        private void HandleEventWrite(string messageId, CardReaderEvent cardReaderEvent)
        {
            var methodName = $"{nameof(CardEventInMemoryQueue)}.{nameof(HandleEventWrite)}";
            _logger.Runtime.LogVerbose(Vendor.Default,"[" + methodName + "] processing message: " + messageId);
            var processedCorrectly = _cardEventProcessor.ProcessCardEvent(cardReaderEvent, messageId);
            _logger.Runtime.LogVerbose(Vendor.Default,
                $"[{methodName}] Message {messageId} Processing Complete.");
            if (!processedCorrectly)
            {
                _backingStore[messageId] = new CardEventInMemoryQueueEntry(cardReaderEvent);
            }
        }
        
        private void DeleteMessage(string messageId)
        {
            CardEventInMemoryQueueEntry travesingOverlord;
            _backingStore.TryRemove(messageId, out travesingOverlord);
        }
    }
}
