/*
 * Declares two void operations, each keyed by an asset Guid. One passes card swipe credentials, an
 * access token and an authentication context id. The other passes card reader initialization
 * details with a callback record and context ids.
 */
using OXPd.Common;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Rest;
using System;

namespace Mps.Client.Mfp.Hp.Commons
{
    public interface ITwoWayCommunicationChannel
    {
        void TransmitCardSwipeInformation(Guid assetId, SppCredentials credentials, AccessToken accessToken, string currentAuthenticationContextId);

        void TransmitHidInitializeCardReader(Guid assetId, string accessoriesContextId, string serverContextId, WebResourceWithTimeout hidCallbackRecord, string messageReceiptHandle);
    }
}
