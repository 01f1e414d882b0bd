using System;
using System.Threading;
using System.Threading.Tasks;
using Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces;

namespace Mps.Client.Mfp.MessageQueue.Interfaces
{
    /// <summary>Handles a card reader event; true when the event is done with and can leave the queue.</summary>
    public interface ICardEventProcessor
    {
        bool ProcessCardEvent(CardReaderEvent cardReaderEvent, string messageId);
        void ProcessHandledEvent(string messageId, string eventType, Guid customerId, Guid assetId);
    }

    /// <summary>Takes card reader events off a queue and hands them on until cancelled.</summary>
    public interface ICardEventQueueListener
    {
        Task Listen(CancellationToken token);
    }

    /// <summary>Puts a card reader event on the queue.</summary>
    public interface ICardEventQueueWriter
    {
        void Write(CardReaderEvent cardReaderEvent);
    }

    /// <summary>Where the cloud card event queue (AWS SQS) is.</summary>
    public interface ICardListenerEnvironment
    {
        string AwsEnvironmentName { get; }
        string AwsEnvironmentType { get; }
        string AwsRegion { get; }
        string SqsQueueName { get; }
        string SqsServiceName { get; }
    }
}
