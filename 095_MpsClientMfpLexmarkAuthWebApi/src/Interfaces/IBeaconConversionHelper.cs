using System;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Implementation;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces
{
    /// <summary>
    /// Helper interface for onverting Lexmark beacon data to Evritro data.
    /// </summary>
    public interface IBeaconConversionHelper
    {
        /// <summary>
        /// converts the copy job.
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="jobEvent"></param>
        /// <returns></returns>
        LexmarkCopyJob TranslateToBeaconCopyJob(Guid assetId, LexmarkJobEvent jobEvent);

        /// <summary>
        /// converts the scan job
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="jobEvent"></param>
        /// <returns></returns>
        LexmarkScanJob TranslateToBeaconScanJob(Guid assetId, LexmarkJobEvent jobEvent);
    }
}
