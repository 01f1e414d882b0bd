using System;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;

namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    /// <summary>
    /// A scan job record tied to an asset. It mirrors ICopyJob, but its counts are held in
    /// ScanJobCounts.
    /// </summary>
    public interface IScanJob
    {
        /// <summary>
        /// Gets the asset Id
        /// </summary>
        Guid AssetId { get; set; }

        /// <summary>
        /// Gets whether the document is duplex
        /// </summary>
        bool Duplex { get; set; }

        /// <summary>
        /// Gets the paper size
        /// </summary>
        string PaperSize { get; set; }

        /// <summary>
        /// DocumentTransactionCounts object
        /// </summary>
        DocumentTransactionCounts ScanJobCounts { get; set; }
    }
}
