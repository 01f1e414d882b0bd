/*
 * Builds copy or scan job records from a job event. Each Translate method creates the job with the
 * given asset id. It then adds one page per page event, mapping the event's paper size, color and
 * duplex strings through two static tables. Next it walks the job's ListOfPages to set paper size,
 * the duplex flag and page totals. Last, it takes copies and sheets from the event's JobData when
 * that is present. Counting reads ListOfPages, so it must run after the pages are added. An
 * exception in either step is logged and swallowed, so a partly filled job can still be returned.
 */
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using System;
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation {
	/// <summary>
	/// Stateless apart from the logger, so one instance can serve copy and scan conversions alike.
	/// </summary>
	public class BeaconConversionHelper : IBeaconConversionHelper {
		/// <summary>
		/// Only used to log exceptions caught in the add and count steps.
		/// </summary>
		private readonly ILogProvider _logger;

		public BeaconConversionHelper(ILogProvider logger) {
			_logger = logger;
		}

		public ObrefenCopyJob TranslateToBeaconCopyJob(Guid assetId, ObrefenJobEvent jobEvent) {
			var beaconCopyJob = new ObrefenCopyJob { AssetId = assetId };
			AddCopyPagesEx(jobEvent, beaconCopyJob);
			SetCopyJobCounts(beaconCopyJob, jobEvent);
			return beaconCopyJob;
		}

		/// <summary>
		/// Paper size comes from the first page whose size is non-empty. Duplex is set if any page
		/// has Plex 2. Only Color 3 counts as color; every other value, including the unmapped
		/// default 4, counts as black-and-white.
		/// </summary>
		private void SetCopyJobCounts(ObrefenCopyJob cj, ObrefenJobEvent jobEvent) {
			try {
				foreach(var page in cj.ListOfPages) {

					if(string.IsNullOrEmpty(cj.PaperSize)) {
						cj.PaperSize = page.Size;
					}

					if(page.Plex == 2) {
						cj.Duplex = true;
					}

					cj.CopyJobCounts.Pages++;
					if(page.Color == 3) {
						cj.CopyJobCounts.PagesColor++;
					} else {
						cj.CopyJobCounts.PagesBW++;
					}
				}
				// With job data, sheets come from the scanned count, not the page list. For
				// example, duplex with 5 scanned and 3 copies gives (5 / 2) * 3 = 6, because of
				// integer division.
				if(jobEvent.JobData != null) {
					cj.CopyJobCounts.Copies = jobEvent.JobData.data.printingInfo.printedCopies;
					if(cj.Duplex) {
						cj.CopyJobCounts.Sheets = (jobEvent.JobData.data.scanningInfo.scannedCount / 2) * cj.CopyJobCounts.Copies;
					} else {
						cj.CopyJobCounts.Sheets = jobEvent.JobData.data.scanningInfo.scannedCount * cj.CopyJobCounts.Copies;
					}
				} else {
					// Without job data, one copy is assumed and sheets are derived from the page
					// count. Duplex rounds up, so 5 pages give 3 sheets.
					cj.CopyJobCounts.Copies = 1;
					cj.CopyJobCounts.Sheets = cj.CopyJobCounts.Pages;
					if(cj.Duplex) {
						int sheets = cj.CopyJobCounts.Pages / 2;
						if((cj.CopyJobCounts.Pages % 2) == 1) {
							sheets++;
						}
						cj.CopyJobCounts.Sheets = sheets;
					}
				}
			} catch(Exception ex) {
				_logger.Runtime.LogError(Vendor.Obrefen, ex, $"Exception caught in [BeaconConversionHelper.SetCopyJobCounts]");
			}
		}
		/// <summary>
		/// Unknown paper sizes become "Custom", unknown color modes 4 and unknown duplex modes 1. A
		/// null key makes the dictionary lookup throw, which is caught here and stops adding the
		/// remaining pages.
		/// </summary>
		private void AddCopyPagesEx(ObrefenJobEvent jobEvent, ObrefenCopyJob cj) {
			try {
				foreach(var pageEvent in jobEvent.PageEvents) {
					var size = pageSizingDict.ContainsKey(pageEvent.paperSize) ? pageSizingDict[pageEvent.paperSize] : "Custom";
					var color = colorPlexDict.ContainsKey(pageEvent.colorMode) ? colorPlexDict[pageEvent.colorMode] : 4;
					var plex = colorPlexDict.ContainsKey(pageEvent.duplexMode) ? colorPlexDict[pageEvent.duplexMode] : 1;
					var page = new ObrefenPage {
						Plex = plex,
						Size = size,
						Color = color
					};
					cj.AddPage(page);
				}
			} catch(Exception ex) {
				_logger.Runtime.LogError(Vendor.Evritro, ex, $"Exception caught in [BeaconConversionHelper.AddCopyPagesEx]");
			}
		}

		public ObrefenScanJob TranslateToBeaconScanJob(Guid assetId, ObrefenJobEvent jobEvent) {
			var beaconScanJob = new ObrefenScanJob { AssetId = assetId };
			AddScanPagesEx(jobEvent, beaconScanJob);
			SetScanJobCounts(beaconScanJob, jobEvent);
			return beaconScanJob;
		}
		/// <summary>
		/// Copies are scannedCount / Sheets, for example 6 scanned over 3 sheets gives 2. When
		/// Sheets is 0 or JobData is null, Copies keeps the value the job started with, and the
		/// same holds for Sheets without job data.
		/// </summary>
		private void SetScanJobCounts(ObrefenScanJob sj, ObrefenJobEvent jobEvent) {
			try {
				foreach(var page in sj.ListOfPages) {

					if(string.IsNullOrEmpty(sj.PaperSize)) {
						sj.PaperSize = page.Size;
					}

					if(page.Plex == 2) {
						sj.Duplex = true;
					}

					sj.ScanJobCounts.Pages++;
					if(page.Color == 3) {
						sj.ScanJobCounts.PagesColor++;
					} else {
						sj.ScanJobCounts.PagesBW++;
					}
				}
				if(jobEvent.JobData != null) {
					sj.ScanJobCounts.Sheets = jobEvent.JobData.data.scanningInfo.scannedSheetCount;
					if(sj.ScanJobCounts.Sheets != 0) {
						sj.ScanJobCounts.Copies = jobEvent.JobData.data.scanningInfo.scannedCount / sj.ScanJobCounts.Sheets;
					}
				}
			} catch(Exception ex) {
				_logger.Runtime.LogError(Vendor.Obrefen, ex, $"Exception caught in [BeaconConversionHelper.SetScanJobCounts]");
			}
		}

		private void AddScanPagesEx(ObrefenJobEvent jobEvent, ObrefenScanJob sj) {
			try {
				foreach(var pageEvent in jobEvent.PageEvents) {
					var size = pageSizingDict.ContainsKey(pageEvent.paperSize) ? pageSizingDict[pageEvent.paperSize] : "Custom";
					var color = colorPlexDict.ContainsKey(pageEvent.colorMode) ? colorPlexDict[pageEvent.colorMode] : 4;
					var plex = colorPlexDict.ContainsKey(pageEvent.duplexMode) ? colorPlexDict[pageEvent.duplexMode] : 1;
					var page = new ObrefenPage {
						Plex = plex,
						Size = size,
						Color = color
					};
					sj.AddPage(page);
				}
			} catch(Exception ex) {
				_logger.Runtime.LogError(Vendor.Evritro, ex, $"Exception caught in [BeaconConversionHelper.AddScanPagesEx]");
			}
		}

		/// <summary>
		/// Portrait and landscape keys map to the same name, so orientation is dropped. Lookup uses
		/// the default case-sensitive comparer.
		/// </summary>
		private static Dictionary<string, string> pageSizingDict = new Dictionary<string, string> {
			{"custom_size", "Custom"},
			{"custom_landScape", "Custom"},
			{"iso_a0", "A0"},
			{"iso_a0_landscape", "A0"},
			{"iso_a1", "A1"},
			{"iso_a1_landscape", "A1"},
			{"iso_a2", "A2"},
			{"iso_a2_landscape", "A2"},
			{"iso_a3", "A3"},
			{"iso_a3_landscape", "A3"},
			{"iso_a4", "A4"},
			{"iso_a4_landscape", "A4"},
			{"iso_a5", "A5"},
			{"iso_a5_landscape", "A5"},
			{"iso_a6", "A6"},
			{"iso_a6_landscape", "A6"},
			{"iso_a7", "A7"},
			{"iso_a7_landscape", "A7"},
			{"jis_b0", "B0"},
			{"jis_b0_landscape", "B0"},
			{"jis_b1", "B1"},
			{"jis_b1_landscape", "B1"},
			{"jis_b2", "B2"},
			{"jis_b2_landscape", "B2"},
			{"jis_b3", "B3"},
			{"jis_b3_landscape", "B3"},
			{"jis_b4", "B4"},
			{"jis_b4_landscape", "B4"},
			{"jis_b5", "B5"},
			{"jis_b5_landscape", "B5"},
			{"jis_b6", "B6"},
			{"jis_b6_landscape", "B6"},
			{"jis_b7", "B7"},
			{"jis_b7_landscape", "B7"},
			{"iso_c5", "C5"},
			{"iso_c5_landscape", "C5"},
			{"iso_c6", "C6"},
			{"iso_c6_landscape", "C6"},
			{"na_legal", "Legal"},
			{"na_legal_landscape", "Legal"},
			{"ledger", "Ledger"},
			{"na_letter", "Letter"},
			{"na_letter_landscape", "Letter"},
			{"executive", "Executive"},
			{"executive_landscape", "Executive"},
			{"monarch_envelope", "Monarch"},
			{"monarch_envelope_landscape", "Monarch"},
			{"size_12x18", "ArchB"},
			{"size_12x18_landscape", "ArchB"},
			{"size_18x24", "ArchC"},
			{"size_18x24_landscape", "ArchC"},
			{"size_24x36", "ArchD"},
			{"size_24x36_landscape", "ArchD"},
			{"size_36x48", "ArchE"},
			{"size_36x48_landscape", "ArchE"},
			{"size_30x42", "ArchE1"},
			{"size_30x42_landscape", "ArchE1"},
			{"dl_env", "DL"},
			{"dl_env_landscape", "DL"}
		};

		/// <summary>
		/// Shared by the color and duplex lookups: face1/face2 come from duplexMode,
		/// monochrome/color from colorMode. The counting steps treat 2 as duplex and 3 as color.
		/// </summary>
		private static Dictionary<string, int> colorPlexDict = new Dictionary<string, int> {
			{"face2", 2},
			{"face1", 1},
			{"monochrome", 4},
			{"color", 3},
		};
	}
}
