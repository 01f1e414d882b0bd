namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.CardDataParser
{
    using System.Linq;

    /// <summary>
    /// The card id of a card reader's payload, by reader type: a proximity, barcode or bulk magnetic card's data,
    /// or the first magnetic track that holds data; trimmed. Empty when the card gave nothing.
    /// </summary>
    public class CardDataParser : ICardDataParser
    {
        public string GetCardId(cardDataPayload cardDataPayload)
        {
            var card = cardDataPayload?.cardData;
            if (card == null)
                return string.Empty;
            switch (cardDataPayload.cardReaderType)
            {
                case cardReaderType.Proximity:
                    return Trim(card.proximityCardData?.data);
                case cardReaderType.Barcode:
                    return Trim(card.barcodeCardData?.data);
                case cardReaderType.MagneticBulk:
                    return Trim(card.magBulkCardData?.data);
                default:
                    return Trim(card.tracks?.OrderBy(t => t.trackNumber).Select(t => t.trackData).FirstOrDefault(d => !string.IsNullOrWhiteSpace(d)));
            }
        }

        private static string Trim(string data) => (data ?? string.Empty).Trim();
    }
}
