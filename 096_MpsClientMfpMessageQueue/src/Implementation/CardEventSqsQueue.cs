/*
 * Long-polls an AWS SQS queue for card reader events and hands each one to the card event
 * processor. Listen loops until the token is cancelled. On each pass it looks up the queue URL
 * once and caches it, receives up to 10 messages while waiting up to 20 seconds, and deserializes
 * each body. It deletes a message only when the processor returns true. A message left on the
 * queue is removed later by CardReaderInitialized, which reports the handled event and deletes by
 * the string it is given, used as a receipt handle. Both paths share the lazily created client and
 * the cached URL, so deletes rely on Listen having fetched the URL.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Amazon;
using Amazon.SQS;
using Amazon.SQS.Model;
using Mps.Client.Mfp.MessageQueue.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces;
using Newtonsoft.Json;

namespace Mps.Client.Mfp.MessageQueue.Implementation
{
    /// <summary>
    /// The card event queue of the cloud-hosted service: an AWS SQS queue that the HP accessories
    /// callback service fills. Each message body is a CardReaderEvent in JSON; a message leaves the
    /// queue once it is processed, or once a handled card reader reports back.
    /// </summary>
    public class CardEventSqsQueue : ICardEventQueueListener, ICardReaderInitializedHandler
    {
        private readonly ILogProvider _logger;
        private readonly ICardEventProcessor _cardEventProcessor;
        private readonly ICardListenerEnvironment _environment;
        /// <summary>
        /// Lazy, so the client is created on first use, in the region the environment names, rather
        /// than at construction.
        /// </summary>
        private readonly Lazy<IAmazonSQS> _sqs;
        /// <summary>
        /// Null until the first successful lookup in Listen; DeleteMessage passes it on unchecked.
        /// </summary>
        private string _queueUrl;

        public CardEventSqsQueue(ILogProvider logger, ICardEventProcessor cardEventProcessor,
            ICardListenerEnvironment environment)
        {
            _logger = logger;
            _cardEventProcessor = cardEventProcessor;
            _environment = environment;
            _sqs = new Lazy<IAmazonSQS>(() => new AmazonSQSClient(RegionEndpoint.GetBySystemName(_environment.AwsRegion)));
        }

        public async Task Listen(CancellationToken token)
        {
            var methodName = $"{nameof(CardEventSqsQueue)}.{nameof(Listen)}";
            while (!token.IsCancellationRequested)
            {
                try
                {
                    if (_queueUrl == null)
                        _queueUrl = (await _sqs.Value.GetQueueUrlAsync(_environment.SqsQueueName, token).ConfigureAwait(false)).QueueUrl;

                    var received = await _sqs.Value.ReceiveMessageAsync(
                        new ReceiveMessageRequest { QueueUrl = _queueUrl, MaxNumberOfMessages = 10, WaitTimeSeconds = 20 },
                        token).ConfigureAwait(false);

                    // The guard turns a null Messages list into an empty loop.
                    foreach (var message in received.Messages ?? new System.Collections.Generic.List<Message>())
                    {
                        _logger.Runtime.LogVerbose(Vendor.Default, "[" + methodName + "] Received message: " + message.MessageId);
                        // A body that is not valid JSON throws here and ends this batch. The
                        // messages not yet handled stay undeleted and reappear after their
                        // visibility timeout.
                        var cardReaderEvent = JsonConvert.DeserializeObject<CardReaderEvent>(message.Body);
                        if (_cardEventProcessor.ProcessCardEvent(cardReaderEvent, message.ReceiptHandle))
                            await DeleteMessage(message.ReceiptHandle).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation during a receive ends the loop instead of being logged as an
                    // error.
                    break;
                }
                catch (Exception exception)
                {
                    _logger.Runtime.LogError(Vendor.Default, exception, $"[{methodName}] Unexpected error in card listener. Retrying...");
                    // Pauses one second before retrying, but wakes at once if the token is
                    // cancelled meanwhile.
                    token.WaitHandle.WaitOne(TimeSpan.FromSeconds(1));
                }
            }

            _logger.Runtime.Log(Vendor.Default, "[" + methodName + "] SQS listener cancelled by client.");
        }

        public void CardReaderInitialized(string messageId, Guid customerId, Guid assetId)
        {
            _cardEventProcessor.ProcessHandledEvent(messageId, "CardReaderAttached", customerId, assetId);
            // Blocks on the delete, so the caller returns only once it completes, and a delete
            // failure reaches the caller as an exception.
            DeleteMessage(messageId).GetAwaiter().GetResult();
        }

        private Task DeleteMessage(string receiptHandle)
        {
            return _sqs.Value.DeleteMessageAsync(_queueUrl, receiptHandle);
        }
    }
}
