using System;
using System.Threading;
using System.Threading.Tasks;
using Mps.Client.Mfp.MessageQueue.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces;

namespace Mps.Client.Mfp.MessageQueue.Implementation
{
    /// <summary>
    /// Dummy Card Event Queue implementation
    /// Used in the app server environment so that DeviceAuthenticator + MessageQueueAutofacModule does not have to be arbitrarily split
    /// </summary>
    public class CardEventDummyQueue : ICardEventQueueListener, ICardEventQueueWriter, ICardReaderInitializedHandler
    {
        /// <summary>
        /// Used to receive a card event from a controller.
        /// </summary>
        public Task Listen(CancellationToken token)
        {
            // Returns a null task; Service.Start runs it with Task.Run, which then has no task to
            // wait on.
            return null; // Dead
        }

        public void Write(CardReaderEvent cardReaderEvent)
        {
            return; // Dead
        }

        public void CardReaderInitialized(string messageId, Guid customerId, Guid assetId)
        {
            return; // Dead
        }

    }
}
