using Mps.Client.Mfp.Obrefen.Utils.Interface;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using System;
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    /// <summary>Collects a scan job's pages and counts for one asset, as ObrefenCopyJob does for a copy job.</summary>
    public class ObrefenScanJob : IScanJob
    {
        public Guid AssetId { get; set; }
        public List<ObrefenPage> ListOfPages = new List<ObrefenPage>();
        public bool Duplex { get; set; }
        public string PaperSize { get; set; } = string.Empty;
        public DocumentTransactionCounts ScanJobCounts { get; set; } = new DocumentTransactionCounts();

        public void AddPage(ObrefenPage page)
        {
            ListOfPages.Add(page);
        }
    }
}
