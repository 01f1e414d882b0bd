/*
 * Handler receiving message, customer and asset ids for a card reader initialization.
 */
using System;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ICardReaderInitializedHandler
    {
        void CardReaderInitialized(string messageId, Guid customerId, Guid assetId);
    }
}
