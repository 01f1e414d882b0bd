namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.CardDataParser
{
    using Mps.Client.Mfp.Obrefen.ConvAuth;

    /// <summary>
    /// Defines the <see cref="ICardDataParser" />.
    /// </summary>
    public interface ICardDataParser
    {
        #region Methods

        /// <summary>
        /// Defines the GetCardId.
        /// </summary>
        /// <param name="cardDataPayload">The cardDataPayload<see cref="cardDataPayload"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string GetCardId(cardDataPayload cardDataPayload);

        #endregion
    }
}
