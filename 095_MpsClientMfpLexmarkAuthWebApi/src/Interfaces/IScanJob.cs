using System;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces
{
    /// <inheritdoc />
    /// <summary>
    /// Scan job
    /// </summary>
    public interface IScanJob
    {
        /// <summary>
        /// Asset id
        /// </summary>
        Guid AssetId { get; set; }

        /// <summary>
        /// Duplex settings
        /// </summary>
        bool Duplex { get; set; }

        /// <summary>
        /// Paper size
        /// </summary>
        string PaperSize { get; set; }

        /// <summary>
        /// Scan job coounts.
        /// </summary>
        DocumentTransactionCounts ScanJobCounts { get; set; }
    }
}
