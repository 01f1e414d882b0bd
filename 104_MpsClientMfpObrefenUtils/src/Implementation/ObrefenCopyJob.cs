/*
 * Collects the pages of one copy job for an asset, along with a duplex flag, a paper size and
 * transaction counts. The constructor creates an empty page list and a fresh counts object, so
 * neither starts null. AddPage appends pages in call order and keeps duplicates.
 */
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using System;
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    public class ObrefenCopyJob : ICopyJob
    {
        public Guid AssetId { get; set; }
        public List<ObrefenPage> ListOfPages;
        public bool Duplex { get; set; }
        public string PaperSize { get; set; } = string.Empty;
        public DocumentTransactionCounts CopyJobCounts { get; set; }

        public ObrefenCopyJob()
        {
            this.ListOfPages = new List<ObrefenPage>();
            this.CopyJobCounts = new DocumentTransactionCounts();
        }

        public void AddPage(ObrefenPage page)
        {
            ListOfPages.Add(page);
        }

    }
}
