using System;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces
{
    /// <inheritdoc />
    /// <summary>
    /// Copy Job
    /// </summary>
    public interface ICopyJob
    {
        /// <summary>
        /// Asset id
        /// </summary>
        Guid AssetId { get; set; }

        /// <summary>
        /// Duplex flag
        /// </summary>
        bool Duplex { get; set; }

        /// <summary>
        /// Paper size
        /// </summary>
        string PaperSize { get; set; }

        /// <summary>
        /// Copy job counts.
        /// </summary>
        DocumentTransactionCounts CopyJobCounts { get; set; }
    }
}
