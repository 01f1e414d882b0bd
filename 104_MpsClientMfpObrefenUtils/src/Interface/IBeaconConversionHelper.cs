using System;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;

namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    /// <summary>
    /// Interface for the BeaconConversionHelper class
    /// </summary>
    public interface IBeaconConversionHelper
    {
        /// <summary>
        /// Translate the ObrefenJobEvent to a ObrefenCopyJob
        /// </summary>
        /// <param name="jobEvent">The data to parse</param>
        /// <returns> ObrefenCopyJob </returns>
        ObrefenCopyJob TranslateToBeaconCopyJob(Guid assetId, ObrefenJobEvent jobEvent);

        /// <summary>
        /// Translate the ObrefenJobEvent to a ObrefenScanJob
        /// </summary>
        /// <param name="jobEvent">The data to parse</param>
        /// <returns> ObrefenScanJob </returns>
        ObrefenScanJob TranslateToBeaconScanJob(Guid assetId, ObrefenJobEvent jobEvent);
    }
}
