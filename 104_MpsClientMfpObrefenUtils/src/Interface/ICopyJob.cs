using System;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;

namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    /// <summary>
    /// Interface for the Copy Job class
    /// </summary>
    public interface ICopyJob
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
        DocumentTransactionCounts CopyJobCounts { get; set; }
    }
}
