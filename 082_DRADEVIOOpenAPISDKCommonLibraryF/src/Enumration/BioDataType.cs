namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Enumration
{
    /// <summary>
    /// Biometric type
    /// </summary>
    public enum BioDataType
    {
        /// <summary>
        /// Biometric type
        /// </summary>
        BioMetric = 1,
        /// <summary>
        /// Biological type
        /// </summary>
        Biological = 2,
    }
}
