using ElteLix.Mps.Client.Mfp.Constants;
using Mps.Client.Mfp.Obrefen.Utils.Schemata;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;

namespace Mps.Client.Mfp.Obrefen.Utils.Parsers {
	/// <summary>
	/// Turns a job approval request into logged values: owner, account, duplex, black-and-white and
	/// colour counts, and paper size. Nothing is returned, and every result only reaches the log.
	/// </summary>
	public class JobLimitsJobParser {
		/// <summary>
		/// The logger to send success/failures to.
		/// </summary>
		private ILogger _logger;

		/// <summary>
		/// Copy job key for job identifier.
		/// </summary>
		private const string COPY_JOB = "copy";
		/// <summary>
		/// Print job key for job identifier.
		/// </summary>
		private const string PRINT_JOB = "print";
		/// <summary>
		/// Scan file job key for job identifier.
		/// </summary>
		private const string SCAN_JOB = "workflowscanning";
		/// <summary>
		/// Scan email job key for job identifier.
		/// </summary>
		private const string SCAN_EMAIL_JOB = "email";

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="logger"></param>
		public JobLimitsJobParser(ILogger logger) {
			_logger = logger;
		}

		/// <summary>
		/// Processes job from job limits request.
		/// </summary>
		/// <param name="payload">Job data of job estimation</param>
		public void CreateJobFromRequest(JobApprovalRequestPayload payload) {
			// A missing identifier is logged as "<unknown>" so that later messages still name the
			// job.
			string jobIdentifier = payload.JobIdentifier != null ? payload.JobIdentifier.JobIdentifierString : "<unknown>";
			_logger.LogVerbose(Vendor.Obrefen, $"Processing job: {jobIdentifier}");
			// An empty string, never null, comes back when the key is absent, so the comparisons
			// with string.Empty below are enough.
			string userId = GetUserID(payload.AcctInfo);
			_logger.LogVerbose(Vendor.Obrefen, $"Job Owner: {(userId != string.Empty ? userId : "<Unknown>")}");
			string accountID = GetAcctID(payload.AcctInfo);
			_logger.LogVerbose(Vendor.Obrefen, $"Accounting ID: {(accountID != string.Empty ? accountID : "<Unknown>")}");

			// get the job params
			// could fail for any variety of reasons
			try {
				_logger.LogVerbose(Vendor.Obrefen, "job type:" + payload.JobType);
				// A job type that matches none of the cases falls through the switch and is still
				// parsed.
				switch (payload.JobType.ToLower()) {
					case COPY_JOB:
					case SCAN_JOB:
					case SCAN_EMAIL_JOB:
						break;
					case PRINT_JOB:
						// The result of this expression is discarded, so print jobs from the
						// generic user take the same path as any other job.
						userId.ToLower().Contains(ParserConstants.XRX_GENERIC_USER.ToLower());
						break;
				}
				// Duplex is decided by the sheet count alone. A count of zero, an unspecified
				// count, or an overflowing count all give simplex.
				bool isDuplex = GetDuplexCount(payload.JobEstimationDetails) > 0;

				int bwCount;
				int colorCount;
				string paperSize;
				// Only the first page set is read, so a job with several media gets counts and a
				// size for that first media only.
				ParseJobEstimationDetails(payload.JobEstimationDetails, isDuplex, out bwCount, out colorCount, out paperSize);
				_logger.LogVerbose(Vendor.Obrefen, $"Job {jobIdentifier} parsed to : duplex={isDuplex} bw={bwCount} color={colorCount} papersize={paperSize}");
			} catch (Exception ex) {
				_logger.LogError(Vendor.Obrefen, $"Error processing job {jobIdentifier}. Message: {ex.Message}");
			}
		}

		/// <summary>
		/// Get userid data from account info fields
		/// </summary>
		/// <param name="accountInfo">accounting xml</param>
		/// <returns>userid value</returns>
		private string GetUserID(AcctInfo[] accountInfo) {
			return GetAccountingValue(accountInfo, ParserConstants.XRX_USER_ID);
		}

		/// <summary>
		/// Get account id data from account info fields
		/// </summary>
		/// <param name="accountInfo">accounting fields</param>
		/// <returns>values of account id</returns>
		private string GetAcctID(AcctInfo[] accountInfo) {
			return GetAccountingValue(accountInfo, ParserConstants.XRX_ACCT_ID);
		}

		/// <summary>
		/// General mechanism to retrieve account value
		/// </summary>
		/// <param name="accountInfo">account info xml</param>
		/// <param name="key">name of field</param>
		/// <returns>value of the requested field</returns>
		private string GetAccountingValue(AcctInfo[] accountInfo, string key) {
			// The last matching entry wins when a key occurs more than once. The name match
			// ignores case.
			string val = "";
			if (accountInfo != null) {
				foreach (AcctInfo account in accountInfo) {
					if (string.Compare(account.AcctAttrName, key, true) == 0) {
						val = account.AcctAttrValue;
					}
				}
			}

			// Turns null into an empty string and logs the missing key, so callers never have to
			// check for null.
			if (string.IsNullOrEmpty(val)) {
				val = "";
				_logger.LogError(Vendor.Obrefen, "Unknown " + key);
			}
			return val;
		}

		/// <summary>
		/// Get number of duplex sheets from estimation pages object
		/// </summary>
		/// <param name="jobEstimation">job limits job object</param>
		/// <returns>count of duplex sheets</returns>
		private int GetDuplexCount(JobEstimationDetails jobEstimation) {
			int duplexCount = 0;
			uint dropletDuplexCount = 0U;

			try {
				// The copy estimate takes precedence over the print estimate. The Specified flag
				// separates an absent value from zero.
				if (jobEstimation.CopyJobEstimation != null && jobEstimation.CopyJobEstimation.NumberOfDuplexSheetsSpecified) {
					dropletDuplexCount = jobEstimation.CopyJobEstimation.NumberOfDuplexSheets;
					// The checked cast throws when the unsigned value is above int.MaxValue. The
					// count then stays 0 and is logged.
					duplexCount = checked((int)dropletDuplexCount);
				} else if (jobEstimation.PrintJobEstimation != null && jobEstimation.PrintJobEstimation.NumberOfDuplexSheetsSpecified) {
					dropletDuplexCount = jobEstimation.PrintJobEstimation.NumberOfDuplexSheets;
					duplexCount = checked((int)jobEstimation.PrintJobEstimation.NumberOfDuplexSheets);
				}
			} catch (OverflowException) {
				_logger.LogError(Vendor.Obrefen, error: "duplex count too large: " + dropletDuplexCount);
			}
			return duplexCount;
		}

		/// <summary>
		/// Parses the job estimation details.
		/// </summary>
		/// <param name="jobEstimation">The job estimation.</param>
		/// <param name="isDuplex">if set to <c>true</c> [is duplex].</param>
		/// <param name="bwCount">The bw count.</param>
		/// <param name="colorCount">The color count.</param>
		/// <param name="paperSize">Size of the paper.</param>
		private void ParseJobEstimationDetails(JobEstimationDetails jobEstimation, bool isDuplex, out int bwCount, out int colorCount, out string paperSize) {
			bwCount = 0;
			colorCount = 0;
			paperSize = "Unknown";

			//get pagesets
			if (jobEstimation.CopyJobEstimation != null) {
				if (jobEstimation.CopyJobEstimation.PageSet != null && jobEstimation.CopyJobEstimation.PageSet.Length > 0) {
					ExtractPageParams(jobEstimation.CopyJobEstimation.PageSet[0], out bwCount, out colorCount, out paperSize);
					return;
				}
			} else if (jobEstimation.PrintJobEstimation != null) {
				if (jobEstimation.PrintJobEstimation.PageSet != null && jobEstimation.PrintJobEstimation.PageSet.Length > 0) {
					ExtractPageParams(jobEstimation.PrintJobEstimation.PageSet[0], out bwCount, out colorCount, out paperSize);
					return;
				}
			} else if (jobEstimation.ScanJobEstimation != null) {
				if (jobEstimation.ScanJobEstimation.ScanPageSet != null && jobEstimation.ScanJobEstimation.ScanPageSet.Length > 0) {
					ExtractPageParams_Scan(jobEstimation.ScanJobEstimation.ScanPageSet[0], out bwCount, out colorCount, out paperSize);
					return;
				}
			} else {
				// Reached only when no estimate of any of the three kinds is present. The out
				// values keep 0, 0 and "Unknown".
				_logger.LogError(Vendor.Obrefen, $"Job is of unsupported type ({jobEstimation.JobEstimationType}) or Job details were not specified. Ignore the job.");
			}
		}

		/// <summary>
		/// Get paper size from the input object
		/// </summary>
		/// <param name="pageSize">multi-source input tray object</param>
		/// <returns>string value with paper size</returns>
		private string GetPaperSize(CTInputMediaSize pageSize) {
			string paperSize = "Unknown";
			if (pageSize != null) {
				try {
					// Each dimension is divided by 100 before multiplying, so the product lands on
					// the table keys. For example, 21000 x 29700 gives 210 * 297 = 62370, which
					// maps to "A4". The key depends on this exact integer truncation.
					int xsize = checked((int)pageSize.Dimensions.XDimension) / 100;
					int ysize = checked((int)pageSize.Dimensions.YDimension) / 100;
					// The area is computed unchecked and is not caught below. An overflow there
					// wraps and simply gives an area that is not in the table, so "Custom".
					int size = xsize * ysize;
					paperSize = ParserConstants.PAPER_SIZES.ContainsKey(size) ? ParserConstants.PAPER_SIZES[size] : "Custom";
				} catch (OverflowException) {
					// On overflow the result stays "Unknown", not "Custom".
					_logger.LogError(Vendor.Obrefen, $"Page X or Y dimensions too big: {pageSize.Dimensions.XDimension}x{pageSize.Dimensions.YDimension}");
				}
			}
			return paperSize;
		}

		/// <summary>
		/// Get paper size from the input object
		/// </summary>
		/// <param name="pageSize">single input sheet object (no multi-source tray)</param>
		/// <returns>string value with paper size</returns>
		private string GetPaperSize(CTMediaSize pageSize) {
			string paperSize = "Unknown";
			if (pageSize != null) {
				try {
					int xsize = checked((int)pageSize.XDimension) / 100;
					int ysize = checked((int)pageSize.YDimension) / 100;
					int size = xsize * ysize;
					paperSize = ParserConstants.PAPER_SIZES.ContainsKey(size) ? ParserConstants.PAPER_SIZES[size] : "Custom";
				} catch (OverflowException) {
					_logger.LogError(Vendor.Obrefen, $"Page X or Y dimensions too big: {pageSize.XDimension}x{pageSize.YDimension}");
				}
			}
			return paperSize;
		}

		/// <summary>
		/// Extract page-level parameteres from copy pageset
		/// </summary>
		/// <param name="pageInfo">page set entry</param>
		/// <param name="numBw">number of black/write copies on the page</param>
		/// <param name="numCol">number of color copies on the page</param>
		/// <param name="paperSize">paper size used for this page</param>
		private void ExtractPageParams(PageSet pageInfo, out int numBw, out int numCol, out string paperSize) {
			numBw = 0;
			numCol = 0;
			paperSize = "Unknown";
			// Each count is read only when the device marked it as specified. Otherwise it stays
			// 0, and an overflowing value also leaves 0.
			if (pageInfo.numOfBWImpressionsThisMediaSpecified) {
				try {
					numBw = checked((int)pageInfo.numOfBWImpressionsThisMedia);
				} catch (OverflowException) {
					_logger.LogError(Vendor.Obrefen, $"Black/write impressions count for job too large: {pageInfo.numOfBWImpressionsThisMedia}");
				}
			}
			if (pageInfo.numOfColorImpressionsThisMediaSpecified) {
				try {
					numCol = checked((int)pageInfo.numOfColorImpressionsThisMedia);
				} catch (OverflowException) {
					_logger.LogError(Vendor.Obrefen, $"Color impressions count for job too large: {pageInfo.numOfColorImpressionsThisMedia}");
				}
			}
			// Without MediaCol the size stays "Unknown". A present MediaCol with a null MediaSize
			// gives "Unknown" too.
			if (pageInfo.MediaCol != null) {
				paperSize = GetPaperSize(pageInfo.MediaCol.MediaSize);
			}
		}

		/// <summary>
		/// Extract page-level parameteres from scan pageset
		/// </summary>
		/// <param name="pageInfo">page set entry</param>
		/// <param name="numBw">number of black/write copies on the page</param>
		/// <param name="numCol">number of color copies on the page</param>
		/// <param name="paperSize">paper size used for this page</param>
		private void ExtractPageParams_Scan(ScanPageSet pageInfo, out int numBw, out int numCol, out string paperSize) {
			numBw = 0;
			numCol = 0;
			paperSize = "Unknown";
			if (pageInfo.numOfBWImagesSpecified) {
				try {
					numBw = checked((int)pageInfo.numOfBWImages);
				} catch (OverflowException) {
					_logger.LogError(Vendor.Obrefen, $"Black/write impressions count for scan job too large: {pageInfo.numOfBWImages}");
				}
			}
			if (pageInfo.numOfColorImagesSpecified) {
				try {
					numCol = checked((int)pageInfo.numOfColorImages);
				} catch (OverflowException) {
					_logger.LogError(Vendor.Obrefen, $"Color impressions count for scan job too large: {pageInfo.numOfColorImages}");
				}
			}
			if (pageInfo.ImageCol != null) {
				paperSize = GetPaperSize(pageInfo.ImageCol.ImageSize);
			}
		}
	}
}
