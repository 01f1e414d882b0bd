using System;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces;
using Evritro.Rest;

namespace Mps.Client.Mfp.SignalRHost.Interfaces
{
    /// <summary>Pushes a card swipe's sign-in to the device panel that is waiting for it.</summary>
    public interface ICardSwipeTransmitter
    {
        void TransmitCardSwipe(Guid assetId, SppCredentials credentials, AccessToken accessToken);
    }

    /// <summary>Sets up a card reader that was attached to a device, and notes when that is done.</summary>
    public interface ICardReaderInitializationHandler
    {
        void InitializeCardReader(string messageId, CardReaderEvent cardReaderEvent);
        void HandleInitializedCardReader(string messageId, Guid customerId, Guid assetId);
    }
}
