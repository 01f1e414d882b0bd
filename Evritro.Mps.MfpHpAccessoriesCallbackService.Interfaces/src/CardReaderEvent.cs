using System;

namespace Evritro.Mps.MfpHpAccessoriesCallbackService.Interfaces
{
    /// <summary>
    /// An event of a card reader attached to an HP device: a swipe ("CardSwipe") or the reader
    /// being attached or detached.
    /// </summary>
    public class CardReaderEvent
    {
        public string EventType { get; set; }
        public Guid CustomerId { get; set; }
        public Guid AssetId { get; set; }
        public string CardId { get; set; }
        public string UiType { get; set; }
    }
}
