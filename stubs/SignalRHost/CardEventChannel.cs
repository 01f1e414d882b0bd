// Stand-in for the SignalR back channel of Mps.Client.Mfp.SignalRHost, which pushes card events to the device panels.
// The SignalR server packages are not served, so nothing is pushed: each call is written to the runtime log.
using System;
using Autofac;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces;
using Evritro.Rest;
using Mps.Client.Mfp.SignalRHost.Interfaces;

namespace Mps.Client.Mfp.SignalRHost
{
    public class CardEventChannel : ICardSwipeTransmitter, ICardReaderInitializationHandler
    {
        private readonly ILogProvider _logger;

        public CardEventChannel(ILogProvider logger)
        {
            _logger = logger;
        }

        public void TransmitCardSwipe(Guid assetId, SppCredentials credentials, AccessToken accessToken)
        {
            _logger.Runtime.Log(Vendor.Default, $"[{nameof(CardEventChannel)}] card swipe for asset {assetId}: card {credentials.CardId}, user '{credentials.Username}'");
        }

        public void InitializeCardReader(string messageId, CardReaderEvent cardReaderEvent)
        {
            _logger.Runtime.Log(Vendor.Default, $"[{nameof(CardEventChannel)}] initialize the card reader of asset {cardReaderEvent.AssetId} (message {messageId})");
        }

        public void HandleInitializedCardReader(string messageId, Guid customerId, Guid assetId)
        {
            _logger.Runtime.Log(Vendor.Default, $"[{nameof(CardEventChannel)}] card reader of asset {assetId} initialized (message {messageId})");
        }
    }

    public class SignalRHostAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CardEventChannel>().As<ICardSwipeTransmitter>().As<ICardReaderInitializationHandler>().SingleInstance();
        }
    }
}
