/*
 * Collects job and content data from printers (MFPs) through a device SDK and a plug-in service
 * proxy, and shares the paths, version numbers and caches that this work needs. Paths hang off an
 * install folder read from the registry: the certificate, two temp folders and a card ID parser
 * DLL. Per-printer card IDs and app numbers are kept in static hashtables. SendKMJobResult parses
 * an XML job log into LogRec records, prices each one through the plug-in service and sends it on.
 * GetContentFiles downloads log/PDF pairs by FTP, matches each pair to a stored print log and
 * moves the image into the content store under a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.Linq;

using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade;

using VelveTia.BO;
using VelveTia.Business;
using VelveTia.Common;
using VelveTia.Contracts;
using VelveTia.Entity;

namespace VelveTia.DradeVio
{
	/// <summary>
	/// 
	/// </summary>
	public class KMCommonHelper
	{
		/// <summary>
		/// 
		/// </summary>
		public static string AuthServiceID = "PrintUsageAuth";
		/// <summary>
		/// 
		/// </summary>
		public static string AuthServiceName = "PU Auth";
		/// <summary>
		/// 
		/// </summary>
		public static string ScanServiceID = "PrintUsageScan";
		/// <summary>
		/// 
		/// </summary>
		public static string ScanServiceName = "PU Scan";
		/// <summary>
		/// 
		/// </summary>
		public static string PrintServiceID = "PrintUsagePrint";
		/// <summary>
		/// 
		/// </summary>
		public static string PrintServiceName = "PU JobList";
		/// <summary>
		/// 
		/// </summary>
		public static string jobManagementServiceID = "PrintUsageJob";
		/// <summary>
		/// 
		/// </summary>
		public static string jobManagementServiceName = "PU Job";

		/// <summary>
		/// 
		/// </summary>
		public static int SDKClientPort = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["OpenAPISSLPort"]) ? Convert.ToInt32(ConfigurationManager.AppSettings["OpenAPISSLPort"]) : 50003;
		/// <summary>
		/// 
		/// </summary>
		public static bool isCardConvertToASCII = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["CardIDConvertToASCII"]) && ConfigurationManager.AppSettings["CardIDConvertToASCII"].Equals("YES");
		/// <summary>
		/// 
		/// </summary>
		public static int cardIDLength = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["UserCardIDLength"]) ? Convert.ToInt32(ConfigurationManager.AppSettings["UserCardIDLength"]) : 10;
		/// <summary>
		/// 
		/// </summary>
		private static string FTPDownloadFolderName = "TempFiles";
		/// <summary>
		/// 
		/// </summary>
		private static string JobLogTempFolderName = "TempJobLogFiles";
		/// <summary>
		/// 
		/// </summary>
		private static string CertFolderName = "CertFile";
		/// <summary>
		/// 
		/// </summary>
		private static string CertFileName = "Certificate.p12";
		/// <summary>
		/// 
		/// </summary>
		private static string SLKFileName = "PrintUsage.dat";
		/// <summary>
		/// 
		/// </summary>
		private static Hashtable hashCurrentCard = new Hashtable();

		/// <summary>
		/// 
		/// </summary>
		private static ResourceManager resourceManager = new ResourceManager("VelveTia.DradeVio.App_GlobalResources.KMCommon", typeof(VelveTia.DradeVio.App_GlobalResources.KMCommon).Assembly);

		/// <summary>
		/// 
		/// </summary>
		public static Hashtable hashAuthAppNumbers = new Hashtable();
		/// <summary>
		/// 
		/// </summary>
		private static Hashtable hashContentLog = new Hashtable();

		/// <summary>
		/// 
		/// </summary>
		public static int SetupFunctionVersionMajor = 3;
		/// <summary>
		/// 
		/// </summary>
		public static int SetupFunctionVersionMinor = 5;
		/// <summary>
		/// 
		/// </summary>
		public static int AuthFunctionVersionMajor = 3;
		/// <summary>
		/// 
		/// </summary>
		public static int AuthFunctionVersionMinor = 5;
		/// <summary>
		/// 
		/// </summary>
		public static int ScanFunctionVersionMajor = 3;
		/// <summary>
		/// 
		/// </summary>
		public static int ScanFunctionVersionMinor = 5;
		/// <summary>
		/// 
		/// </summary>
		public static int PullFunctionVersionMajor = 3;
		/// <summary>
		/// 
		/// </summary>
		public static int PullFunctionVersionMinor = 5;
		/// <summary>
		/// 
		/// </summary>
		public static int JobManagementVersionMajor = 3;
		/// <summary>
		/// 
		/// </summary>
		public static int JobManagementVersionMinor = 5;

		/// <summary>
		/// 
		/// </summary>
		private static readonly object lockObjectForContentHashtable = new object();

		/// <summary>
		/// Gets the dradevio install path.
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetDradeVioInstallPath()
		{
			// Reads the InstallPath value under the registry path that GetRegKey resolves; every
			// path helper below builds on this result, so each of them reads the registry again.
			return GetRegKey("InstallPath");
		}

		/// <summary>
		/// Gets the cert file.
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetCertFile()
		{
			// Builds <install>\CertFile\Certificate.p12 with fixed backslash separators; the SDK
			// requests further down pass this path as their certificate file.
			return string.Format("{0}\\{1}\\{2}", GetDradeVioInstallPath(), CertFolderName, CertFileName);
		}

		/// <summary>
		/// Gets the SLK file.
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetSLKFile()
		{
			// Same CertFile folder as the certificate, with the SLK file name instead.
			return string.Format("{0}\\{1}\\{2}", GetDradeVioInstallPath(), CertFolderName, SLKFileName);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetFTPDownloadPath()
		{
			// The returned path ends in a backslash, so a file name can be appended directly.
			string path = string.Format("{0}\\{1}\\", GetDradeVioInstallPath(), FTPDownloadFolderName);
			// The folder is created on demand, and CreateDirectory also builds any missing parent
			// folders.
			if (!System.IO.Directory.Exists(path))
			{
				System.IO.Directory.CreateDirectory(path);
			}

			return path;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetJobLogsTempPath()
		{
			// Same pattern as GetFTPDownloadPath, for the TempJobLogFiles folder.
			string path = string.Format("{0}\\{1}\\", GetDradeVioInstallPath(), JobLogTempFolderName);
			if (!System.IO.Directory.Exists(path))
			{
				System.IO.Directory.CreateDirectory(path);
			}

			return path;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetCardIdParserPath()
		{
			// Fixed location of the card ID parser assembly that TryParseCardId loads by
			// reflection.
			return string.Format("{0}\\Service\\VelveTia.KMCardIdParser.dll", GetDradeVioInstallPath());
		}

		/// <summary>
		/// Gets the reg key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static string GetRegKey(string key)
		{
			// Resolves the registry path for the install category and reads the named value from
			// it.
			return RegConfigHelper.GetRegistyValue(RegConfigHelper.GetRegistyPath(RegConfigHelper.RegistyCategory.DradeVioPath), key);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static FunctionVersion GetSetupFunctionVersion()
		{
			// Each version getter builds a fresh FunctionVersion from the public static
			// Major/Minor fields, so changing those fields affects every later call; all five
			// default to 3.5 and leave Special null.
			FunctionVersion functionVersion = new FunctionVersion();
			functionVersion.ApplicationType = ApplicationType.Setup;
			functionVersion.Major = SetupFunctionVersionMajor;
			functionVersion.Minor = SetupFunctionVersionMinor;
			functionVersion.Special = null;
			return functionVersion;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static FunctionVersion GetAuthFunctionVersion()
		{
			// Auth variant of the same pattern, using AuthFunctionVersionMajor and
			// AuthFunctionVersionMinor.
			FunctionVersion functionVersion = new FunctionVersion();
			functionVersion.ApplicationType = ApplicationType.Auth;
			functionVersion.Major = AuthFunctionVersionMajor;
			functionVersion.Minor = AuthFunctionVersionMinor;
			functionVersion.Special = null;
			return functionVersion;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static FunctionVersion GetScanFunctionVersion()
		{
			// Scan variant, using the Scan version fields.
			FunctionVersion functionVersion = new FunctionVersion();
			functionVersion.ApplicationType = ApplicationType.Scan;
			functionVersion.Major = ScanFunctionVersionMajor;
			functionVersion.Minor = ScanFunctionVersionMinor;
			functionVersion.Special = null;
			return functionVersion;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static FunctionVersion GetPullFunctionVersion()
		{
			// Pull variant, using the Pull version fields.
			FunctionVersion functionVersion = new FunctionVersion();
			functionVersion.ApplicationType = ApplicationType.Pull;
			functionVersion.Major = PullFunctionVersionMajor;
			functionVersion.Minor = PullFunctionVersionMinor;
			functionVersion.Special = null;
			return functionVersion;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static FunctionVersion GetJobManagementVersion()
		{
			// Job management variant, tagged with ApplicationType.Job.
			FunctionVersion functionVersion = new FunctionVersion();
			functionVersion.ApplicationType = ApplicationType.Job;
			functionVersion.Major = JobManagementVersionMajor;
			functionVersion.Minor = JobManagementVersionMinor;
			functionVersion.Special = null;
			return functionVersion;
		}


		/// <summary>
		/// Cards the regist for web.
		/// </summary>
		/// <param name="printerIpAddress">The printer ip address.</param>
		/// <param name="user">The user.</param>
		/// <returns>
		/// 	<c>true</c> if [is card regist for web] [the specified printer ip address]; otherwise, <c>false</c>.
		/// </returns>
		public static bool CardRegistForWeb(string printerIpAddress, UsersEntity user)
		{
			// Starts false, so a service answer of false leaves the result false.
			bool isCardRegistForWeb = false;
            // The proxy is created before the try so that the finally can always close it, whether
            // CardBinding returns or throws.
            IPlugInService proxy = SvcHepler.GetSvcProxy<IPlugInService>();
			try
			{
				// Only the user ID is taken from the entity, so a null user throws before the
				// service is called.
				if (proxy.CardBinding(printerIpAddress, user.UserID))
				{
					isCardRegistForWeb = true;
				}
			}
			catch (Exception ex)
			{
				// Failures are passed on to the caller once the finally has closed the proxy.
				throw ex;
			}
            finally
            {
                SvcHepler.Close<IPlugInService>(proxy);
            }
			return isCardRegistForWeb;
		}

		#region Store DradeVio CardID
		/// <summary>
		/// Saves the current card hashtable.
		/// </summary>
		/// <param name="PrinterId">The printer id.</param>
		/// <param name="cardId">The card id.</param>
		public static void SaveCurrentCardHashtable(int PrinterId, string cardId)
		{
			// Remove-then-Add turns this into an overwrite: one card ID per printer ID, and the
			// latest one wins. Hashtable.Add on its own would throw for a duplicate key.
			if (hashCurrentCard.ContainsKey(PrinterId))
			{
				hashCurrentCard.Remove(PrinterId);
			}
			hashCurrentCard.Add(PrinterId, cardId);
		}

		/// <summary>
		/// Gets the card id from hashtable.
		/// </summary>
		/// <param name="printerId">The printer id.</param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetCardIdFromHashtable(int printerId)
		{
			// An unknown printer ID yields an empty string, not null.
			string cardId = string.Empty;
			if (hashCurrentCard.Contains(printerId))
			{
				// Keys are boxed ints, so the lookup must use the same int printer ID that
				// SaveCurrentCardHashtable stored.
				cardId = hashCurrentCard[printerId].ToString();
			}
			return cardId;
		}


		#endregion

		#region StoreAppNumbers

		/// <summary>
		/// Saves the app numbers hashtable.
		/// </summary>
		/// <param name="hsTable">The hash table.</param>
		/// <param name="printerIP">The printer IP.</param>
		/// <param name="appNumber">The app number.</param>
		public static void SaveAppNumbersHashtable(ref Hashtable hsTable, string printerIP, int appNumber)
		{
			// Same overwrite rule as the card cache, keyed by the printer IP string; the public
			// hashAuthAppNumbers table is one table callers can pass in here.
			if (hsTable.ContainsKey(printerIP))
			{
				hsTable.Remove(printerIP);
			}
			hsTable.Add(printerIP, appNumber);
		}

		/// <summary>
		/// Gets the app numbers from hashtable.
		/// </summary>
		/// <param name="hsTable">The hash table.</param>
		/// <param name="printerIP">The printer IP.</param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static int GetAppNumbersFromHashtable(ref Hashtable hsTable, string printerIP)
		{
			// Zero is returned for an unknown IP, so a stored app number of 0 cannot be told apart
			// from a missing one.
			int appNumber = 0;
			if (hsTable.Contains(printerIP))
			{
				// Convert.ToInt32 unboxes the stored int; a non-numeric value would throw here.
				appNumber = Convert.ToInt32(hsTable[printerIP]);
			}
			return appNumber;
		}
		#endregion
		/// <summary>
		/// 
		/// </summary>
		/// <param name="originalCardID"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetFormatedCardID(string originalCardID)
		{
			// isCardConvertToASCII and cardIDLength are read once from app settings when the class
			// is first used. CardIDConvertToASCII must be exactly "YES" (case-sensitive), and a
			// non-numeric UserCardIDLength or OpenAPISSLPort makes that first use throw a
			// TypeInitializationException.
			var result = originalCardID;

			if (isCardConvertToASCII)
			{
				// ConvertToASCII returns a decimal number string, not the raw card data; see the
				// trace in that method.
				result = ConvertToASCII(originalCardID);
			}
			else
			{
				// Keeps the first UserCardIDLength characters, or 10 when the setting is absent.
				// With length 10, "12345678901234" becomes "1234567890", and an ID shorter than
				// the length makes Substring throw ArgumentOutOfRangeException.
				result = result.Substring(0, cardIDLength);
			}
			return result;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="originalCardID"></param>
		/// <param name="ipAddress"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetFormatedCardID(string originalCardID, string ipAddress)
		{
			// Formats by printer. An unknown printer or one with no parser configured gets plain
			// truncation; otherwise the configured parser class is used. Unlike the first
			// overload, this one never consults the ASCII setting.
			var result = originalCardID;
			
            //find the printer
            var printer = PrintersBLL.GetPrinterByPrinterIP(ipAddress);
            // The printer is looked up by IP through the business layer; a null result falls back
            // to truncation.
            if (printer == null)
            {
                result = result.Substring(0, cardIDLength);
            }
            else
            {
                // CardIdParser holds the full type name inside the parser DLL; empty means no
                // parser is set.
                if (string.IsNullOrEmpty(printer.CardIdParser))
                {
                    result = result.Substring(0, cardIDLength);
                }
                else
                {
                    try
                    {
                        string  parsedId;
                        string  paserDescription;
                        // TryParseCardId reports failure by setting parsedId to null, not by
                        // throwing.
                        TryParseCardId(printer.CardIdParser, result, out parsedId, out paserDescription);

                        // If the parser fails or returns an empty string, the full original ID is
                        // returned, without truncation to cardIDLength.
                        if (!string.IsNullOrEmpty(parsedId))
                        {
                            result = parsedId;
                        }
                    }
                    catch
                    {
                    }
                }
            }

			return result;
		}

        /// <summary>
        /// Attempt to parse card id.
        /// </summary>
        /// <param name="parserClass"></param>
        /// <param name="originalId"></param>
        /// <param name="parsedId">null if the parse failed</param>
        /// <param name="paserDescription"></param>
        private static void TryParseCardId(string parserClass, string originalId, out string parsedId, out string paserDescription)
        {
            // Loads the DLL, finds the type by name, creates an instance with its parameterless
            // constructor, calls ParseCardId(string) and then reads the Description property.
            try
            {
                // parserClass must be the full type name inside VelveTia.KMCardIdParser.dll in
                // the Service folder under the install path.
                string cardIdParserDll = GetCardIdParserPath();
                var paserAssembly = Assembly.LoadFrom(cardIdParserDll);
                // GetType returns null for an unknown class name; the next InvokeMember then
                // throws, and the catch below handles it.
                var parserType = paserAssembly.GetType(parserClass);
                // A null member name with CreateInstance runs a constructor, and passing no
                // arguments requires a parameterless one, public or not.
                var parserObj = parserType.InvokeMember(null, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, null, null);
                // ParseCardId must be a public instance method that takes one string and returns a
                // string; any other signature fails to bind and is caught.
                parsedId = (string)parserType.InvokeMember("ParseCardId", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, parserObj, new object[] { originalId });
                // The description is handed back as well, but GetFormatedCardID only uses the
                // parsed ID.
                paserDescription = (string)parserType.InvokeMember("Description", BindingFlags.GetProperty, null, parserObj, null);
            }
            catch
            {
                // Any failure clears both outputs to null; this includes a missing DLL or a result
                // that is not a string.
                parsedId = paserDescription = null;
            }
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="originalString"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static string ConvertToASCII(string originalString)
		{
			// Reads the input as pairs of hex digits and turns each pair into one character until
			// an "FF" pair. It then reads the last six decoded characters as a hexadecimal number
			// and returns that number in decimal.
			string strUserID = originalString;
			string strTmpUserID = string.Empty;
			string strReFormatUserID = string.Empty;
			System.Text.StringBuilder sbReFormatUserID = new System.Text.StringBuilder();
			int iPointer = 0;

			// foreach keeps enumerating the original string even though strUserID is reassigned
			// below, so the loop runs once per input character and takes a pair on every second
			// pass.
			foreach (char ch in strUserID)
			{
				iPointer++;
				if ((iPointer % 2) == 0)
				{
					// Pairs always come off the front of the shrinking copy; with an odd input
					// length the last character is never read.
					string strHex = strUserID.Substring(0, 2);
					strUserID = strUserID.Remove(0, 2);
					// An "FF" pair ends the data, and that pair and everything after it are
					// dropped. Only upper-case FF is matched.
					if (strHex.Equals("FF")) break;
					// A pair that is not hex makes ToInt32 throw FormatException, which reaches
					// the caller.
					int intHex = System.Convert.ToInt32(strHex, 16);
					char cc = (char)intHex;
					sbReFormatUserID.Append(cc);
				}
			}

			strReFormatUserID = sbReFormatUserID.ToString();
			// Trace: "414243313233FF00" decodes 41, 42, 43, 31, 32, 33 to "ABC123" and stops at
			// FF. The last six characters parse as hex 0xABC123, so the method returns "11256099".
			// Fewer than six decoded characters make this Substring throw.
			strReFormatUserID = strReFormatUserID.Substring(strReFormatUserID.Length - 6, 6);

			// Decoded characters outside 0-9 and A-F make this conversion throw FormatException.
			strTmpUserID = System.Convert.ToInt64(strReFormatUserID, 16).ToString();

			return strTmpUserID;
		}



		/// <summary>
		/// 向数据库插入Log
		/// </summary>
		/// <param name="logString"></param>
		public static void SendKMJobResult(string logString, string mfpIPAddress)
		{
			// Everything runs inside one try. An exception outside the per-job service calls, such
			// as malformed XML or a non-numeric count, is logged once and stops all remaining
			// LogRec records.
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// XmlDocument loads the text first, and its InnerXml is then parsed again as an
				// XDocument for the LINQ queries below.
				xmlDoc.LoadXml(logString);
				XDocument xdoc = XDocument.Parse(xmlDoc.InnerXml);
				// The printer name is used only for logging and for the duplex check; an unknown
				// IP gives an empty name.
				var printer = PrintersBLL.GetPrinterByPrinterIP(mfpIPAddress);
				string printerName = printer == null ? "" : printer.PrinterName;

				// Each LogRec anywhere in the document is one job record and is priced and sent on
				// its own.
				foreach (var item in xdoc.Descendants("LogRec"))
				{
					string jobType;
					string userName;///ユーザー名
					string startTime;///処理開始時刻
					string finishTime;///処理終了時刻
					string totalDuplexPrinted;///複数部数時、両面枚数
					string jobID;

					///印刷情報要素を解析
					string inPage;///入力原稿枚数
					string outSets;///出力原稿部数
					string compPage;///完了原稿枚数
					string compSets;///完了原稿部数

					List<PrintPageInfo> printPageInfos;//原稿
					List<PrintPageInfo> printPaperInfos;//紙

					string fileName;//文件名
					string addressInfo;//打印地址

					// ParseKMLogRec sets defaults first (empty strings, "0" counts, empty lists),
					// so every out value is assigned even for an unknown job type.
					ParseKMLogRec(item, out jobType, out userName,
						out startTime, out finishTime, out totalDuplexPrinted,
						out inPage, out outSets, out compPage, out compSets,
						out printPageInfos, out printPaperInfos, out fileName, out addressInfo, out jobID);
					/// 取原稿信息里面，输入纸张最大的一个作为查询Cost表的纸张大小
					int maxSizeX = 0;///最大 高度mm
					string maxPaperSizeX = "0";
					string maxPaperSizeY = "0";
					int colorPages = 0;
					int monoPages = 0;
					int totalPages = 0;

					int copies;
					string duplex;
					string paperSize;
					// Type codes map to C, P, S or F, and unknown codes are treated as print.
					string PrintType = ConvertJobTypeToPU(jobType);


					decimal totalCost = 0;
					decimal monoPageCost = 0;
					decimal colorPageCost = 0;
					decimal paperCost = 0;

					List<PaperInfo> paperInfoList = new List<PaperInfo>();

					string GUID = jobID;

					LogHelper.WriteLog("LogRec Begin---------------------------");
					LogHelper.WriteLog(string.Format("\tJobType:{0}", jobType));
					LogHelper.WriteLog(string.Format("\tJobID:{0}", jobID));
					LogHelper.WriteLog(string.Format("\tUserName:{0}", userName));
					LogHelper.WriteLog(string.Format("\tFileName:{0}; MFP:{1}({2})", fileName, printerName, mfpIPAddress));
					LogHelper.WriteLog(string.Format("\ttotalDuplexPaper:{0}", totalDuplexPrinted));
					LogHelper.WriteLog(string.Format("\tBeginTime: {0}; EndTime:{1}; ExpectPagesPerCopies:{2}; ExpectCopies:{3}; ActualTotalPages:{4}; ActualCopies:{5}", startTime, finishTime, compPage, compSets, inPage, outSets));
					LogHelper.WriteLog("\tTotalPages---------------------------");
					foreach (PrintPageInfo ppInfo in printPageInfos)
					{
						// The entry with the largest Size code supplies the paper dimensions used
						// for costing; Convert.ToInt32 throws on an empty Size when that element
						// was missing.
						if (Convert.ToInt32(ppInfo.Size) > maxSizeX)
						{

							maxSizeX = Convert.ToInt32(ppInfo.Size);
							maxPaperSizeX = ppInfo.SizeX;
							maxPaperSizeY = ppInfo.SizeY;
						}
						// Every page entry counts toward totalPages. Only ColMode 1, 4, 5 (colour)
						// and 2, 3 (mono) are split out, so entries with other modes add to the
						// total alone.
						totalPages += Convert.ToInt32(ppInfo.Page);
						if (ppInfo.ColMode == "1" || ppInfo.ColMode == "4" || ppInfo.ColMode == "5")
						{
							colorPages += Convert.ToInt32(ppInfo.Page);
						}
						if (ppInfo.ColMode == "2" || ppInfo.ColMode == "3")
						{
							monoPages += Convert.ToInt32(ppInfo.Page);
						}


						LogHelper.WriteLog(string.Format("\t\tSize:{0}; X:{1}; Y:{2}; Color:{3}; Pages:{4}"
						   , ppInfo.Size, ppInfo.SizeX
						   , ppInfo.SizeY, ppInfo.ColMode
						   , ppInfo.Page));
						// Each entry's PaperSize comes from the largest size found so far, not
						// from this entry's own dimensions. Color is C only for ColMode 1, so
						// modes 4 and 5 go to the cost service as M.
						PaperInfo paperInfo = new PaperInfo();
						paperInfo.PaperSize = ConvertPaperSize(maxPaperSizeY, maxPaperSizeX);
						paperInfo.Color = ppInfo.ColMode.Equals("1") ? "C" : "M";
						paperInfo.PagesCount = Convert.ToInt32(ppInfo.Page);
						paperInfoList.Add(paperInfo);
					}

					LogHelper.WriteLog("\tTotalPapers---------------------------");
					// Paper entries are only logged here; they play no part in the cost or in the
					// job that is sent.
					foreach (PrintPageInfo ppInfo in printPaperInfos)
					{

						LogHelper.WriteLog("\t\tSize:" + ppInfo.Size + "; X:" + ppInfo.SizeX
						   + "; SizeY:" + ppInfo.SizeY + " ;Color: " + ppInfo.ColMode + "; Pages:" + ppInfo.Page);
					}
					LogHelper.WriteLog("logRec End---------------------------");
					// Records with no counted pages are dropped before any service call. This
					// covers a record with no matching process element or one whose page entries
					// sum to zero.
					if (totalPages.Equals(0))
					{
						LogHelper.WriteLog("Total page is 0, ignore the job");
						continue;
					}
					//判断打印任务是否是双面打印任务
					bool IsDuplexJob = false;
					// Records that PrintLogsBLL.CheckKMDuplexJob flags for this job ID, finish
					// time and printer name are skipped without sending.
					IsDuplexJob = PrintLogsBLL.CheckKMDuplexJob(jobID, finishTime, printerName);
					if (IsDuplexJob == true)
					{
						LogHelper.WriteLog(string.Format("Duplex Job, ignore it. jobID:{0}", jobID));
						continue;
					}

					// If the largest entry's dimensions fit no listed paper type within tolerance,
					// or fail to parse, the size sent is A4.
					paperSize = ConvertPaperSize(maxPaperSizeY, maxPaperSizeX);
					// outSets stays "0" for scans because the scan parser never sets it, so scan
					// jobs are priced with 0 copies.
					copies = Convert.ToInt32(outSets);
					// Any positive TotalDup marks the whole job duplex (D); otherwise it is
					// simplex (S).
					duplex = Convert.ToInt32(totalDuplexPrinted) > 0 ? "D" : "S";

					JobDetailPlugIn job = new JobDetailPlugIn();
					// FunctionGuid takes at most the first 16 characters of the file name; copy
					// and scan records have an empty file name.
					job.FunctionGuid = fileName.Length >= 16 ? fileName.Substring(0, 16) : fileName;
					job.JobID = GUID;
					job.UserName = userName;
					job.PrinterIp = mfpIPAddress;
					job.LogType = PrintType;
					job.Status = "P";
					job.Duplex = duplex;
					job.ColorPages = colorPages;
					job.MonoPages = monoPages;
					job.PaperSize = paperSize;
					job.Copies = copies;
					// An empty finish time falls back to the current local time. A non-empty one
					// must parse with Convert.ToDateTime in the current culture, or the whole loop
					// stops.
					job.SubmitTime = string.IsNullOrEmpty(finishTime) ? System.DateTime.Now : Convert.ToDateTime(finishTime);

					//发送作业之前计算成本
					if (PrintType == "S")
					{
                        // Scan jobs are priced from the single paper size and the page counts; fax
                        // (F) jobs take the print branch below.
                        IPlugInService proxy = SvcHepler.GetSvcProxy<IPlugInService>();

						try
						{
							// The three ref arguments receive the mono, colour and paper parts of
							// the cost. On failure they and totalCost stay 0, and the job is still
							// sent.
							totalCost = proxy.GetTotalScanMonoColorPaperCost(mfpIPAddress, paperSize, copies, duplex, colorPages, monoPages, ref monoPageCost, ref colorPageCost, ref paperCost, PrintType);//获取成本
							LogHelper.WriteLog(string.Format("proxy.GetTotalScanMonoColorPaperCost:monoCost=>{0},colorCost=>{1},paperCost=>{2},printerIp=>{3}", monoPageCost, colorPageCost, paperCost, mfpIPAddress));
                            SvcHepler.Close<IPlugInService>(proxy);
						}
						catch (Exception ex)
						{
                            // The proxy is closed on the failure path as well, so it does not stay
                            // open when pricing throws.
                            SvcHepler.Close<IPlugInService>(proxy); 
							LogHelper.WriteLog("proxy.GetTotalScanMonoColorPaperCost error,", ex);
						}
					}
					else
					{
						// Copy, print and fax pricing uses the per-entry PaperInfo list together
						// with copies and duplex.
						PrintInfo printInfo = new PrintInfo();
						printInfo.Copies = copies;
						printInfo.Duplex = duplex;
						printInfo.PaperInfo = paperInfoList;
                        IPlugInService proxy = SvcHepler.GetSvcProxy<IPlugInService>();

						try
						{
							// Same ref contract as the scan branch; a failure is logged and leaves
							// the costs at zero.
							totalCost = proxy.GetTotalMonoColorPaperCost(mfpIPAddress, printInfo, ref monoPageCost, ref colorPageCost, ref paperCost, PrintType);
							foreach (var item2 in printInfo.PaperInfo)
							{
								LogHelper.WriteLog(string.Format("PaperInfo:PaperSize=>{0},PagesCount=>{1},Color=>{2},Copies=>{3},Duplex=>{4}", item2.PaperSize, item2.PagesCount, item2.Color, printInfo.Copies, printInfo.Duplex));
							}
						}
						catch (Exception ex)
						{
							LogHelper.WriteLog("proxy.GetTotalMonoColorPaperCost error", ex);
						}
						finally
						{
                            SvcHepler.Close<IPlugInService>(proxy);
						}
					}

					// A separate proxy sends the job with whatever costs were computed, so a
					// pricing failure still produces a record with zero cost.
					IPlugInService proxy2 = SvcHepler.GetSvcProxy<IPlugInService>();

					try
					{
						// A send failure is logged with the user and job ID, and the loop moves on
						// to the next record.
						proxy2.SendKMJobResultWithCost(job, totalCost, monoPageCost, colorPageCost, paperCost);
						LogHelper.WriteLog(string.Format("SendJobResult:{0}", Utility.GetSerializerJson<JobDetailPlugIn>(job)));
					}
					catch (Exception ex)
					{
						LogHelper.WriteLog(string.Format("SendKMJobResultWithCost[{0},{1}]", job.UserName, job.JobID), ex);
					}
					finally
					{
                        SvcHepler.Close<IPlugInService>(proxy2);
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog("SendKMJobResult error.", ex);
			}
		}

		#region 解析KM日志

		/// <summary>
		/// logRec要素を解析。
		/// </summary>
		private static void ParseKMLogRec(XElement logRecs,
			out string jobType, out string userName,
			out string startTime, out string finishTime, out string totalDuplexPrinted,
			out string inPage, out string outSets, out string compPage, out string compSets,
			out List<PrintPageInfo> printPageInfos, out List<PrintPageInfo> printPaperInfos,
			out string fileName, out string addressInfo, out string jobID)
		{
			// Every output gets a default before any early return; out parameters require this,
			// and it lets the caller use them without null checks.
			addressInfo = "";
			///JobInf要素を取得
			XElement jobInfo = logRecs.Element("JobInf");

			jobID = "";
			jobType = "";
			userName = "";
			totalDuplexPrinted = "0";

			startTime = "";
			finishTime = "";
			inPage = "0";
			outSets = "0";
			compPage = "0";
			compSets = "0";

			printPageInfos = new List<PrintPageInfo>();
			printPaperInfos = new List<PrintPageInfo>();

			fileName = "";

			// A LogRec without JobInf yields an empty type and no pages, so the caller skips it as
			// a zero-page job.
			if (jobInfo == null) return;

			XElement elm = jobInfo.Element("No");
			if (elm != null)
			{
				// Leading zeros are stripped before whitespace is trimmed, so "000123" becomes
				// "123" and "000" becomes empty. "\n0012" keeps its zeros because the newline
				// comes first.
				jobID = elm.Value.TrimStart(new char[] { '0' }).Trim(new char[] { '\n' }).Trim(new char[] { '\t' }).Trim();
			}

			///ジョブタイプを取得
			elm = jobInfo.Element("Typ");
			// Type codes are compared as strings, so surrounding newlines, tabs and spaces are
			// trimmed first.
			if (elm != null) jobType = elm.Value.Trim(new char[] { '\n' }).Trim(new char[] { '\t' }).Trim();

			///オペレーション情報要素を取得
			XElement ope = jobInfo.Element("OpeInf");
			if (ope != null)
			{
				///ユーザー名を取得
				XElement user = ope.Element("Nam");
				// The user name is taken as it stands, without trimming.
				if (user != null) userName = user.Value;
			}

			///ジョブ情報要素に依って、情報要素を解析
			if (jobType == "1")
			{
				///コピーの場合
				ParseKMCopyJobInfo(jobInfo, out startTime, out finishTime, out totalDuplexPrinted,
					out inPage, out outSets, out compPage, out compSets, out printPageInfos, out printPaperInfos);
			}
			// The three type checks are separate ifs, but a given code matches at most one; a code
			// outside 1-5 keeps the defaults and no pages.
			if (jobType == "2")
			{
				///プリントの場合。
				ParseKMPrintJobInfo(jobInfo, out startTime, out finishTime, out totalDuplexPrinted,
					out inPage, out outSets, out compPage, out compSets, out printPageInfos, out printPaperInfos, out fileName, out addressInfo);
			}
			// Codes 3, 4 and 5 all use the scan layout, which has no counts, duplex value or file
			// name.
			if (jobType == "3" || jobType == "4" || jobType == "5")
			{
				///Scanの場合。
				ParseKMScanJobInfo(jobInfo, out startTime, out finishTime, out printPageInfos);
			}
		}

		/// <summary>
		/// Scan情報要素を解析。
		/// </summary>
		private static void ParseKMScanJobInfo(XElement jobInfo, out string startTime, out string finishTime,
			out List<PrintPageInfo> sourcePageInfos)
		{
			// Start and finish times come from ScProc/ActInf as StTim and FinTim. Each ScPgInf
			// below ScProc becomes one page entry, and any missing child element is left as an
			// empty string.
			startTime = "";
			finishTime = "";
			sourcePageInfos = new List<PrintPageInfo>();

			///ScProc要素を取得
			XElement scProc = jobInfo.Element("ScProc");
			// Without ScProc the page list stays empty, and the caller drops the job.
			if (scProc == null) return;

			///ActInf要素を取得
			XElement act = scProc.Element("ActInf");
			if (act != null)
			{
				///処理開始時刻を取得
				XElement tmp = act.Element("StTim");
				if (tmp != null) startTime = tmp.Value;
			}
			if (act != null)
			{
				///処理終了時刻を取得
				XElement tmp = act.Element("FinTim");
				if (tmp != null) finishTime = tmp.Value;
			}

			///ScPgInf要素を取得
			foreach (XElement scPg in scProc.Descendants("ScPgInf"))
			{
				// Descendants finds ScPgInf at any depth below ScProc, not only among its direct
				// children.
				string size = "", sizeX = "", sizeY = "", colMode = "", pages = "";

				///Size要素を取得
				XElement tmp = scPg.Element("Size");
				if (tmp != null) size = tmp.Value;

				///SizeX要素を取得
				tmp = scPg.Element("SizeX");
				if (tmp != null) sizeX = tmp.Value;

				///SizeY要素を取得
				tmp = scPg.Element("SizeY");
				if (tmp != null) sizeY = tmp.Value;

				///ColMode要素を取得
				tmp = scPg.Element("ColMode");
				if (tmp != null) colMode = tmp.Value;

				///Pg要素を取得
				tmp = scPg.Element("Pg");
				if (tmp != null) pages = tmp.Value;

				sourcePageInfos.Add(new PrintPageInfo { Size = size, SizeX = sizeX, SizeY = sizeY, ColMode = colMode, Page = pages });
			}
		}

		/// <summary>
		/// Copy情報要素を解析。
		/// </summary>
		private static void ParseKMCopyJobInfo(XElement jobInfo, out string startTime, out string finishTime, out string totalDuplexPrinted,
			out string inPage, out string outSets, out string compPage, out string compSets,
			out List<PrintPageInfo> printPageInfos, out List<PrintPageInfo> printPaperInfos)
		{
			///PrtProc要素を取得
			XElement prtProc = jobInfo.Element("PrtProc");

			// Defaults are set before the null check on PrtProc, so every out value is assigned on
			// an early return.
			totalDuplexPrinted = "0";

			startTime = "";
			finishTime = "";
			inPage = "0";
			outSets = "0";
			compPage = "0";
			compSets = "0";

			printPageInfos = new List<PrintPageInfo>();
			printPaperInfos = new List<PrintPageInfo>();

			if (prtProc == null) return;

			///CntInf要素を取得
			XElement cntInf = prtProc.Element("CntInf");
			///複数部数時、両面枚数を取得
			XElement tmp = cntInf != null ? cntInf.Element("TotalDup") : null;
			// TotalDup under CntInf feeds the caller's duplex flag.
			if (tmp != null) totalDuplexPrinted = tmp.Value;

			///ActInf要素を取得
			XElement act = prtProc.Element("ActInf");
			///処理開始時刻を取得
			tmp = act != null ? act.Element("StTime") : null;
			// The copy and print layouts read the start time from StTime, while the scan layout
			// reads StTim.
			if (tmp != null) startTime = tmp.Value;
			///処理終了時刻を取得
			tmp = act != null ? act.Element("FinTim") : null;
			if (tmp != null) finishTime = tmp.Value;
			///入力原稿枚数を取得
			tmp = act != null ? act.Element("InPg") : null;
			if (tmp != null) inPage = tmp.Value;
			///出力原稿部数を取得
			tmp = act != null ? act.Element("OutSets") : null;
			if (tmp != null) outSets = tmp.Value;
			///完了原稿枚数を取得
			tmp = act != null ? act.Element("CompPg") : null;
			if (tmp != null) compPage = tmp.Value;
			///完了原稿部数を取得
			tmp = act != null ? act.Element("CompSets") : null;
			if (tmp != null) compSets = tmp.Value;


			///PrPgInf要素を取得
			foreach (XElement prPg in prtProc.Descendants("PrPgInf"))
			{
				// PrPgInf entries carry ColMode and become the page list that the caller uses for
				// costing.
				string size = "", sizeX = "", sizeY = "", colMode = "", pages = "";

				///Size要素を取得
				tmp = prPg.Element("Size");
				if (tmp != null) size = tmp.Value;

				///SizeX要素を取得
				tmp = prPg.Element("SizeX");
				if (tmp != null) sizeX = tmp.Value;

				///SizeY要素を取得
				tmp = prPg.Element("SizeY");
				if (tmp != null) sizeY = tmp.Value;

				///ColMode要素を取得
				tmp = prPg.Element("ColMode");
				if (tmp != null) colMode = tmp.Value;

				///Pg要素を取得
				tmp = prPg.Element("Pg");
				if (tmp != null) pages = tmp.Value;

				printPageInfos.Add(new PrintPageInfo { Size = size, SizeX = sizeX, SizeY = sizeY, ColMode = colMode, Page = pages });
			}

			///PrtPaperInf要素を取得
			foreach (XElement prPg in prtProc.Descendants("PrtPaperInf"))
			{
				// ColMode is not read for PrtPaperInf entries, so it stays empty; the caller only
				// logs these entries.
				string size = "", sizeX = "", sizeY = "", colMode = "", pages = "";

				///Size要素を取得
				tmp = prPg.Element("Size");
				if (tmp != null) size = tmp.Value;

				///SizeX要素を取得
				tmp = prPg.Element("SizeX");
				if (tmp != null) sizeX = tmp.Value;

				///SizeY要素を取得
				tmp = prPg.Element("SizeY");
				if (tmp != null) sizeY = tmp.Value;

				///Pg要素を取得
				tmp = prPg.Element("Pg");
				if (tmp != null) pages = tmp.Value;

				printPaperInfos.Add(new PrintPageInfo { Size = size, SizeX = sizeX, SizeY = sizeY, ColMode = colMode, Page = pages });
			}
		}

		/// <summary>
		/// 打印任务
		/// </summary>
		/// <param name="jobInfo"></param>
		/// <param name="startTime"></param>
		/// <param name="finishTime"></param>
		/// <param name="totalDuplexPrinted"></param>
		/// <param name="inPage"></param>
		/// <param name="outSets"></param>
		/// <param name="compPage"></param>
		/// <param name="compSets"></param>
		/// <param name="printPageInfos"></param>
		/// <param name="printPaperInfos"></param>
		/// <param name="fileName"></param>
		/// <param name="addressInfo"></param>
		private static void ParseKMPrintJobInfo(XElement jobInfo, out string startTime, out string finishTime, out string totalDuplexPrinted,
			out string inPage, out string outSets, out string compPage, out string compSets,
			out List<PrintPageInfo> printPageInfos, out List<PrintPageInfo> printPaperInfos,
			out string fileName, out string addressInfo)
		{

			///PrtProcRX要素を取得
			XElement prtProc = jobInfo.Element("PrtProcRX");

			// Print records split their data across two elements: PrtProcRX holds the file name
			// and destination, and PrtProc holds the same counts and page lists as a copy record.
			totalDuplexPrinted = "0";

			startTime = "";
			finishTime = "";
			inPage = "0";
			outSets = "0";
			compPage = "0";
			compSets = "0";

			printPageInfos = new List<PrintPageInfo>();
			printPaperInfos = new List<PrintPageInfo>();

			fileName = "";
			addressInfo = "";

			// A missing PrtProcRX or ActInf leaves the file name and address empty but does not
			// stop the PrtProc part.
			XElement act = prtProc != null ? prtProc.Element("ActInf") : null;
			if (act != null)
			{
				XElement tmp = act.Element("FileNam");
				if (tmp != null) fileName = tmp.Value;

				XElement tmp2 = act.Element("PrtDetailRX");
				XElement tmp3 = tmp2 != null ? tmp2.Element("DesInf") : null;
				if (tmp3 != null) addressInfo = tmp3.Value;
			}
			///PrtProc要素を取得
			var prtProc2 = jobInfo.Element("PrtProc");


			// Without PrtProc the job keeps zero pages and is dropped by the caller, even when a
			// file name was found.
			if (prtProc2 == null) return;


			///CntInf要素を取得
			XElement cntInf = prtProc2.Element("CntInf");
			///複数部数時、両面枚数を取得
			XElement tmp4 = cntInf != null ? cntInf.Element("TotalDup") : null;
			if (tmp4 != null) totalDuplexPrinted = tmp4.Value;

			///ActInf要素を取得
			XElement act2 = prtProc2.Element("ActInf");
			///処理開始時刻を取得
			XElement tmp5 = act2 != null ? act2.Element("StTime") : null;
			if (tmp5 != null) startTime = tmp5.Value;
			///処理終了時刻を取得
			XElement tmp6 = act2 != null ? act2.Element("FinTim") : null;
			if (tmp6 != null) finishTime = tmp6.Value;
			///入力原稿枚数を取得
			XElement tmp7 = act2 != null ? act2.Element("InPg") : null;
			if (tmp7 != null) inPage = tmp7.Value;
			///出力原稿部数を取得
			XElement tmp8 = act2 != null ? act2.Element("OutSets") : null;
			if (tmp8 != null) outSets = tmp8.Value;
			///完了原稿枚数を取得
			XElement tmp9 = act2 != null ? act2.Element("CompPg") : null;
			if (tmp9 != null) compPage = tmp9.Value;
			///完了原稿部数を取得
			XElement tmp10 = act2 != null ? act2.Element("CompSets") : null;
			if (tmp10 != null) compSets = tmp10.Value;

			///PrPgInf要素を取得
			foreach (XElement prPg in prtProc2.Descendants("PrPgInf"))
			{
				// Same page and paper loops as the copy parser, run over PrtProc.
				string size = "", sizeX = "", sizeY = "", colMode = "", pages = "";

				///Size要素を取得
				XElement tmp = prPg.Element("Size");
				if (tmp != null) size = tmp.Value;

				///SizeX要素を取得
				tmp = prPg.Element("SizeX");
				if (tmp != null) sizeX = tmp.Value;

				///SizeY要素を取得
				tmp = prPg.Element("SizeY");
				if (tmp != null) sizeY = tmp.Value;

				///ColMode要素を取得
				tmp = prPg.Element("ColMode");
				if (tmp != null) colMode = tmp.Value;

				///Pg要素を取得
				tmp = prPg.Element("Pg");
				if (tmp != null) pages = tmp.Value;

				printPageInfos.Add(new PrintPageInfo { Size = size, SizeX = sizeX, SizeY = sizeY, ColMode = colMode, Page = pages });
			}

			///PrtPaperInf要素を取得
			foreach (XElement prPg in prtProc2.Descendants("PrtPaperInf"))
			{
				string size = "", sizeX = "", sizeY = "", colMode = "", pages = "";

				///Size要素を取得
				XElement tmp = prPg.Element("Size");
				if (tmp != null) size = tmp.Value;

				///SizeX要素を取得
				tmp = prPg.Element("SizeX");
				if (tmp != null) sizeX = tmp.Value;

				///SizeY要素を取得
				tmp = prPg.Element("SizeY");
				if (tmp != null) sizeY = tmp.Value;

				///Pg要素を取得
				tmp = prPg.Element("Pg");
				if (tmp != null) pages = tmp.Value;

				printPaperInfos.Add(new PrintPageInfo { Size = size, SizeX = sizeX, SizeY = sizeY, ColMode = colMode, Page = pages });
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private class PrintPageInfo
		{
			/// <summary>
			/// 
			/// </summary>
			public string Size { get; set; }

			/// <summary>
			/// 
			/// </summary>
			public string SizeX { get; set; }

			/// <summary>
			/// 
			/// </summary>
			public string SizeY { get; set; }

			/// <summary>
			/// 
			/// </summary>
			public string ColMode { get; set; }

			/// <summary>
			/// 
			/// </summary>
			public string OutPage { get; set; }

			/// <summary>
			/// 
			/// </summary>
			public string DupPrint { get; set; }

			/// <summary>
			/// 
			/// </summary>
			public string Dpi { get; set; }

			/// <summary>
			/// 
			/// </summary>
			public string Page { get; set; }
		}
		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="jobType"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static string ConvertJobTypeToPU(string jobType)
		{
			// Codes 3 and 5 both become S and 4 becomes F; anything else, including an empty type,
			// becomes P.
			string jobTypePU;

			//1   copy
			//2   print
			//3   scan   send
			//4   scan   fax
			//5   scan   HDD

			switch (jobType)
			{
				case "1":
					jobTypePU = "C";
					break;
				case "2":
					jobTypePU = "P";
					break;
				case "3":
				case "5":
					jobTypePU = "S";
					break;
				case "4":
					jobTypePU = "F";
					break;
				default:
					jobTypePU = "P";
					break;
			}
			return jobTypePU;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="GBKString"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static string ConvertGBKToFilename(string GBKString)
		{
			// Hex text is turned into bytes and decoded with the GBK code page; empty input gives
			// an empty string.
			string strRet = string.Empty;
			if (!string.IsNullOrEmpty(GBKString))
			{
				// An odd-length hex string gives no bytes and therefore an empty name.
				byte[] msg = HexToBytes(GBKString);
				strRet = System.Text.Encoding.GetEncoding("GBK").GetString(msg);
			}
			return strRet;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="hexString"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static byte[] HexToBytes(string hexString)
		{
			// An odd length returns an empty array instead of throwing.
			if (hexString.Length % 2 != 0)
				return new byte[0];
			// Two hex digits make one byte, so "4142" gives { 0x41, 0x42 }; a pair that is not hex
			// makes Convert.ToByte throw FormatException.
			byte[] bs = new byte[hexString.Length / 2];
			for (int i = 0; i < bs.Length; i++)
			{
				string str = hexString.Substring(i * 2, 2);
				bs[i] = Convert.ToByte(str, 16);
			}

			return bs;
		}

		/// <summary>
		/// form actual paper size to standard paper size
		/// </summary>
		/// <param name="height"></param>
		/// <param name="width"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static string ConvertPaperSize(string height, string width)
		{
			// A4 is returned when either size fails to parse or when no list entry matches.
			double heightVal;
			double widthVal;
			string paperSize = "A4";
			string returnString = "Size Error";
			if (!double.TryParse(height, out heightVal) || !double.TryParse(width, out widthVal))
			{
				return paperSize;
			}

			// After the swap heightVal is the longer side, so a page measured in either
			// orientation is compared long side against Height and short side against Width.
			if (widthVal > heightVal)
			{
				Swap(ref widthVal, ref heightVal);
			}

			try
			{
				PaperTypes paperTypes = new PaperTypes();
				// The first entry whose height and width both fall within tolerance wins, so the
				// order of the list decides between overlapping sizes.
				foreach (PaperType pt in paperTypes.PaperTypeList)
				{
					//消耗设备的“误差”
					double offset = 1.5;

					// The tolerance grows with the standard dimension: 1.5 below 150, 2 from 150
					// up to 600, and 3 from 600 up.
					if (pt.Height < 150)
					{
						offset = 1.5;
					}

					if (pt.Height >= 150 && pt.Height < 600)
					{
						offset = 2;
					}

					if (pt.Height >= 600)
					{
						offset = 3;
					}
					// ptHeightMax is the lower bound and ptHeightMin the upper, and LimitValue
					// receives them in that order, so the accepted range is Height ± offset; for
					// Height 297 the offset is 2, which accepts 295 to 299.
					double ptHeightMax = pt.Height - offset;
					double ptHeightMin = pt.Height + offset;

					// The offset is reset before the width bands, so the height tolerance never
					// carries over.
					offset = 1.5;
					if (pt.Width < 150)
					{
						offset = 1.5;
					}

					if (pt.Width >= 150 && pt.Width < 600)
					{
						offset = 2;
					}

					if (pt.Width >= 600)
					{
						offset = 3;
					}
					double ptWidthMax = pt.Width - offset;
					double ptWidthMin = pt.Width + offset;

					// LimitValue hands back the value unchanged only when it lies inside the
					// range, so equality with the input means in range, with both bounds
					// inclusive; e.g. 296.5 against 295..299 passes.
					if (LimitValue(heightVal, ptHeightMax, ptHeightMin) == heightVal && LimitValue(widthVal, ptWidthMax, ptWidthMin) == widthVal)
					{
						paperSize = pt.Name;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return paperSize;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		private static void Swap<T>(ref T lhs, ref T rhs)
		{
			T temp;
			temp = lhs;
			lhs = rhs;
			rhs = temp;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="val"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static T LimitValue<T>(T val, T min, T max)
				where T : IComparable<T>
		{
			// Clamps val to the range from min to max, checking the lower bound first; it assumes
			// min is not above max.
			if (val.CompareTo(min) < 0) return min;//值小于变量，就返回变量；
			else if (val.CompareTo(max) > 0) return max;//值大于最大值，就返回最大值；
			else return val;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="kmCultureName"></param>
		/// <param name="resouceStr"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetResourceStr(string kmCultureName, string resouceStr)
		{
			// Only Chinese_Simplified maps to zh-CN; English and every other name use en-US.
			string resourceCultureName;
			switch (kmCultureName)
			{
				case "Chinese_Simplified":
					resourceCultureName = "zh-CN";
					break;
				case "English":
					resourceCultureName = "en-US";
					break;
				default:
					resourceCultureName = "en-US";
					break;
			}

			try
			{
				// ResourceManager falls back through parent cultures to the neutral resources, and
				// GetString returns null when no resource has the key.
				string result = resourceManager.GetString(resouceStr, new CultureInfo(resourceCultureName));
				return result;
			}
			catch (Exception ex)
			{

				throw ex;
			}
		}




		/// <summary>
		/// 
		/// </summary>
		public static void GetContentFiles()
		{
			// Order matters: the FTP download fills the local TempFiles folder first, and the
			// local pass then works on whatever is there, including files left from earlier calls.
			string ftpLocalPath = GetFTPDownloadPath();
			DownloadContentLogFiles(ftpLocalPath);

			GetContentFiles(ftpLocalPath);
		}

		/// <summary>
		/// 
		/// </summary>
		private static void GetContentFiles(string ftpLocalPath)
		{
			try
			{
				if (!System.IO.Directory.Exists(ftpLocalPath))
				{
					System.IO.Directory.CreateDirectory(ftpLocalPath);
				}

				// A trailing separator lets file names be appended by plain concatenation below.
				if (!ftpLocalPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					ftpLocalPath = ftpLocalPath + System.IO.Path.DirectorySeparatorChar.ToString();
				}

				var target = new System.IO.DirectoryInfo(ftpLocalPath);
				// The lock covers both the scan and the matching pass, so concurrent calls do not
				// work on hashContentLog at the same time.
				lock (lockObjectForContentHashtable)
				{
					// Only .log files are scanned here; the matching image is found later from the
					// parsed FileName.
					var fileInfos = target.GetFiles("*.log");
					foreach (var fileInfo in fileInfos)
					{
						string ftpFileName = fileInfo.Name;
						string filePath = ftpLocalPath + ftpFileName;

						// A file that is already cached is not parsed again; the cache key is the
						// log file name without its path.
						if (IsContentHashtableExist(ftpFileName))
						{
							continue;
						}

						// ContentLogParser reports through Success and Error. A file that fails is
						// not cached, so the next call parses it again.
						ContentLogParser logParser = new ContentLogParser(filePath);

						if (!logParser.Success)
						{
							LogHelper.WriteLog(string.Format("Unable to read content log file {0}, Error:{1}", filePath, logParser.Error));
						}
						else
						{
							LogHelper.WriteLog(string.Format("Content log parser, PrinterSerialNumber:{0}, JobID:{1}, FileName:{2}, UserName:{3}, SendTime:{4}",
								logParser.PrinterSerialNumber, logParser.JobID, logParser.FileName, logParser.UserName, logParser.SendTime));
							ContentLog contentLog = new ContentLog();
							contentLog.FileName = logParser.FileName;
							contentLog.JobID = logParser.JobID;
							contentLog.PrinterSerialNumber = logParser.PrinterSerialNumber;
							contentLog.SendTime = logParser.SendTime;
							contentLog.UserName = logParser.UserName;

							SaveContentLogHashtable(ftpFileName, contentLog);
						}
					}

					// Keys to drop are collected and removed after the enumeration, because
					// changing a Hashtable during enumeration makes MoveNext throw.
					List<string> contentLogHashtableForRemove = new List<string>();
					System.Collections.IDictionaryEnumerator hashEnumerator = hashContentLog.GetEnumerator();
					while (hashEnumerator.MoveNext())
					{
						var contentLog = (ContentLog)hashEnumerator.Value;
						var logFile = hashEnumerator.Key.ToString();
						var filePathForLog = ftpLocalPath + logFile;

						// A cached entry whose log file is gone is skipped and stays in the cache.
						if (!System.IO.File.Exists(filePathForLog))
						{
							LogHelper.WriteLog(string.Format("There is no log file {0}", filePathForLog));
							continue;
						}

						var imgFile = contentLog.FileName;
						var filePathForImg = ftpLocalPath + imgFile;
						// FileName comes from inside the log file, so the full path is resolved
						// and must stay under the download folder; a value such as ..\other.pdf is
						// rejected.
						if (!IsPathInFolder(ftpLocalPath, filePathForImg))
						{
							LogHelper.WriteLog(string.Format("Img file {0} of log file {1} is not in folder {2}", imgFile, filePathForLog, ftpLocalPath));
							continue;
						}
						if (!System.IO.File.Exists(filePathForImg))
						{
							LogHelper.WriteLog(string.Format("There is no img correspond with log file {0}", filePathForLog));
							continue;
						}

						// SendTime is expected as twelve digits in yyMMddHHmmss form, and the "20"
						// prefix completes the year. Any other shape makes ParseExact throw, which
						// the outer catch logs and rethrows, ending this pass.
						DateTime sendTime = DateTime.ParseExact("20" + contentLog.SendTime, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);
						// Looks up the stored print log by printer serial number, job ID, user and
						// send time; with no match, the files and the cache entry stay in place
						// for a later call.
						PrintLogsEntity printLog = GetPrintLog(contentLog.PrinterSerialNumber, contentLog.JobID, contentLog.UserName, sendTime);
						if (printLog == null)
						{
							continue;
						}

						// The "N" format gives 32 hex digits without hyphens; this becomes the
						// print log's new FunctionGuid and the stem of the new file names.
						var newFunctionGUID = System.Guid.NewGuid().ToString("N");
						#region update print log
						if (printLog != null)
						{
							// Both new names keep the type mark and extension of the old names, so
							// an old "abc&.pdf" with GUID g becomes g followed by "&.pdf".
							string newImgFileName = GetNewImgFileName(printLog.ImgFileName, newFunctionGUID);
							string newRawFileName = GetNewImgFileName(printLog.RawFileName, newFunctionGUID);
							if (string.IsNullOrEmpty(newImgFileName))
							{
								LogHelper.WriteLog("newImgFileName is empty.");
								// This return ends the whole pass, not just this entry, so later
								// entries wait and no keys are removed from the cache this time.
								return;
							}
							var KMOfficeContentPath = Utility.GetContentPath();
							if (!KMOfficeContentPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
							{
								KMOfficeContentPath = KMOfficeContentPath + System.IO.Path.DirectorySeparatorChar.ToString();
							}

							var imgContentDir = string.Format("{0}{1}\\", KMOfficeContentPath, "IMG");
							// Images are spread into subfolders named after the first two
							// characters of the new name, which are the first two hex digits of
							// the GUID.
							var destinDir = string.Format("{0}{1}", imgContentDir, newImgFileName.Substring(0, 2));
							var destinFileWithPath = string.Format("{0}{1}{2}", destinDir, System.IO.Path.DirectorySeparatorChar.ToString(), newImgFileName);
							// The copy happens before the database update. If the update fails,
							// the copy stays, the local files and the cache entry are kept, and
							// the next call repeats the step with a new GUID.
							CopyFile(filePathForImg, destinFileWithPath);
							if (UpdatePrintLog(printLog, newFunctionGUID, newImgFileName, newRawFileName))
							{
								// Local files are deleted, and the entry marked for removal, only
								// after the print log update has succeeded.
								DeleteFile(filePathForImg);
								DeleteFile(filePathForLog);

								contentLogHashtableForRemove.Add(logFile);
							}
						}
						#endregion
					}

					foreach (var key in contentLogHashtableForRemove)
					{
						RemoveContentLogHashtable(key);
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog("CheckContentFiles error.", ex);
				// The error is logged here and also passed on, so callers of GetContentFiles see
				// it.
				throw ex;
			}
		}

		/// <summary>
		/// Checks whether the full path of a file lies within the given folder.
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="fileWithPath"></param>
		/// <returns>
		/// 	<c>true</c> if the file is within the folder; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsPathInFolder(string folder, string fileWithPath)
		{
			// Both paths are normalised with GetFullPath, so ".." segments are resolved before the
			// comparison.
			try
			{
				string separator = System.IO.Path.DirectorySeparatorChar.ToString();
				string fullFolder = System.IO.Path.GetFullPath(folder);
				if (!fullFolder.EndsWith(separator))
				{
					// The trailing separator stops a sibling folder such as TempFilesX from
					// matching TempFiles.
					fullFolder = fullFolder + separator;
				}
				string fullFile = System.IO.Path.GetFullPath(fileWithPath);
				// The length test rejects the folder itself, and the prefix test ignores case; any
				// path that GetFullPath rejects gives false.
				return fullFile.Length > fullFolder.Length && fullFile.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sourceFileWithPath"></param>
		/// <param name="destinFileWithPath"></param>
		private static void CopyFile(string sourceFileWithPath, string destinFileWithPath)
		{
			// A missing source is only logged, and the method returns normally.
			if (!System.IO.File.Exists(sourceFileWithPath))
			{
				LogHelper.WriteLog(string.Format("Cannot copy file {0} to {1}, file not found.", sourceFileWithPath, destinFileWithPath));
				return;
			}

			// The destination folder is created first because File.Copy does not create
			// directories.
			string destinFilePath = System.IO.Path.GetDirectoryName(destinFileWithPath);
			if (!System.IO.Directory.Exists(destinFilePath))
			{
				System.IO.Directory.CreateDirectory(destinFilePath);
			}

			try
			{
				// Passing true replaces any file already at the destination.
				System.IO.File.Copy(sourceFileWithPath, destinFileWithPath, true);
				LogHelper.WriteLog(string.Format("Copy file {0} to {1}", sourceFileWithPath, destinFileWithPath));
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog(string.Format("Cannot copy file {0} to {1}", sourceFileWithPath, destinFileWithPath), ex);
				// A bare throw rethrows the exception with its original stack trace after logging
				// it.
				throw;
			}

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sourceFileWithPath"></param>
		private static void DeleteFile(string sourceFileWithPath)
		{
			// Same pattern as CopyFile: a missing file is only logged, and a failed delete is
			// logged and rethrown.
			if (!System.IO.File.Exists(sourceFileWithPath))
			{
				LogHelper.WriteLog(string.Format("Cannot delete file {0}, file not found.", sourceFileWithPath));
				return;
			}

			try
			{
				System.IO.File.Delete(sourceFileWithPath);
				LogHelper.WriteLog(string.Format("Delete file {0}", sourceFileWithPath));
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog(string.Format("Cannot delete file {0}", sourceFileWithPath), ex);
				throw;
			}

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="printerSerialNumber"></param>
		/// <param name="FunctionGUID"></param>
		/// <param name="userName"></param>
		/// <param name="submitTime"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static PrintLogsEntity GetPrintLog(string printerSerialNumber, string FunctionGUID, string userName, DateTime submitTime)
		{
			// The printer is found from the serial number written in the content log, and its ID
			// is passed as a string to the print-log query.
			var printer = PrintersBLL.GetPrinterByMfpSerialNumber(printerSerialNumber);
			if (printer == null)
			{
				LogHelper.WriteLog(string.Format("Cannot find printer with serial number {0}", printerSerialNumber));
				return null;
			}
			return PrintLogsBLL.GetPrintLogForDradeVioContent(printer.PrinterID.ToString(), FunctionGUID, userName, submitTime);
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="printLog"></param>
		/// <param name="newFunctionGUID"></param>
		/// <param name="newImgFileName"></param>
		/// <param name="newRawFileName"></param>
		/// <returns>
		/// 	<c>true</c> if [is update print log] [the specified print log]; otherwise, <c>false</c>.
		/// </returns>
		private static bool UpdatePrintLog(PrintLogsEntity printLog, string newFunctionGUID, string newImgFileName, string newRawFileName)
		{
			// The entity is changed in place before saving, so the caller's printLog already holds
			// the new GUID and names even when the save throws.
			bool returnResult = false;
			if (printLog != null)
			{
				try
				{
					printLog.FunctionGuid = newFunctionGUID;
					printLog.ImgFileName = newImgFileName;
					printLog.RawFileName = newRawFileName;

					PrintLogsBLL.UpdatePrintLog(printLog);
					LogHelper.WriteLog(string.Format("Update print log FunctionGuid to {0}, submitTime:{1}", newFunctionGUID, printLog.SubmitTime.ToString()));
					returnResult = true;
				}
				catch (Exception ex)
				{
					// On failure this logs the new GUID, because FunctionGuid has already been
					// overwritten, and the method returns false.
					LogHelper.WriteLog(string.Format("UpdatePrintLog with function GUID {0} error", printLog.FunctionGuid), ex);
				}
			}
			return returnResult;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="oldImgFileName"></param>
		/// <param name="newFunctionGUID"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static string GetNewImgFileName(string oldImgFileName, string newFunctionGUID)
		{
			// An empty old name or GUID gives an empty string, which makes GetContentFiles stop
			// the pass when it comes from the image name.
			string returnString = string.Empty;
			if (!string.IsNullOrEmpty(oldImgFileName) && !string.IsNullOrEmpty(newFunctionGUID))
			{
				// The suffix keeps the type mark before the extension ("&.pdf", "@.xps"); a name without an extension keeps none.
				int suffixLength = oldImgFileName.IndexOf('.') <= 0 ? 0 : oldImgFileName.Length - oldImgFileName.IndexOf('.') + 1;
				// For "abc&.pdf", IndexOf('.') is 4 and the length is 8, so suffixLength is 5 and
				// the result is the GUID followed by "&.pdf". A name whose first character is the
				// dot gets no suffix.
				returnString = newFunctionGUID + oldImgFileName.Substring(oldImgFileName.Length - suffixLength, suffixLength);
			}
			return returnString;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="ftpLocalPath"></param>
		private static void DownloadContentLogFiles(string ftpLocalPath)
		{
			try
			{
				// KMFTPSettings is built with "." and supplies host, path, user, password and
				// port; the password is masked in the log line.
				KMFTPSettings ftpSettings = new KMFTPSettings(".");
				LogHelper.WriteLog(string.Format("DownloadContentLogFiles \tHost:{0}\tUser:{1}\tPwd:{2}\tPath:{3}\tPort:{4}",
					ftpSettings.ftpHost, ftpSettings.ftpUser, "******", ftpSettings.ftpPath, ftpSettings.port));
				FTPHelper kmOfficeFtp = new FTPHelper(ftpSettings.ftpHost, ftpSettings.ftpPath, ftpSettings.ftpUser, ftpSettings.ftpPassword, ftpSettings.port);
				kmOfficeFtp.LocalFileExistOperation = FTPLocalFileExistOperation.write;
				string[] rootFileList = null;
				string pdfFileName;
				try
				{
					// A listing failure leaves rootFileList null, which ends the method without
					// error.
					rootFileList = kmOfficeFtp.GetFileList(".");
				}
				catch (Exception e)
				{
					LogHelper.WriteLog("DownloadContentLogFiles rootException error.", e);
				}

				if (rootFileList == null || rootFileList.Length < 1)
				{
					return;
				}
				foreach (string fileName in rootFileList)
				{
					// Names that start with P (any case) and end in .log or .pdf are deleted from
					// the server without being downloaded, so they never reach the local pass.
					if (fileName.ToUpper().StartsWith("P")
						&& (fileName.ToLower().EndsWith(".log")
						|| fileName.ToLower().EndsWith(".pdf")))
					{
						try
						{
							kmOfficeFtp.DeleteFile(fileName);
						}
						catch (Exception e)
						{
							LogHelper.WriteLog(string.Format("Delete Print Content file from FTP ERROR. file name:{0}", fileName));
							LogHelper.WriteLog("DownloadContentLogFiles deletPrintException error.", e);
						}
						LogHelper.WriteLog(string.Format("Delete Print Content file from FTP. file name:{0}", fileName));
						continue;
					}

					// This check is case-sensitive, unlike the one above, so .LOG files are left
					// on the server.
					if (fileName.EndsWith(".log"))
					{
						// The PDF partner shares the log's base name, so S001.log pairs with
						// S001.pdf.
						pdfFileName = string.Format("{0}.pdf", System.IO.Path.GetFileNameWithoutExtension(fileName));

						string[] pdfList = null;
						string[] contentLogList = null;
						try
						{
							// GetFileList on a single name acts as an existence check; a failure
							// leaves the list null, and the pair is skipped.
							pdfList = kmOfficeFtp.GetFileList(pdfFileName);
						}
						catch (Exception e)
						{
							LogHelper.WriteLog("DownloadContentLogFiles getPdfFileListException error.", e);
						}
						try
						{
							contentLogList = kmOfficeFtp.GetFileList(fileName);
						}
						catch (Exception e)
						{
							LogHelper.WriteLog("DownloadContentLogFiles getContentLogFileListException error.", e);
						}
						// Both listings must succeed before the pair is downloaded.
						if (pdfList != null && contentLogList != null)
						{
							try
							{
								// Each download and delete has its own try, so one failure is
								// logged and the remaining steps still run, including the server
								// deletes.
								kmOfficeFtp.DownloadFile(ftpLocalPath, fileName);
							}
							catch (Exception e)
							{
								LogHelper.WriteLog(string.Format("Download Content file from FTP ERROR. file name:{0}",
									fileName));
								LogHelper.WriteLog("DownloadContentLogFiles downloadContentException error.", e);
							}
							try
							{
								kmOfficeFtp.DownloadFile(ftpLocalPath, pdfFileName);
							}
							catch (Exception e)
							{
								LogHelper.WriteLog(string.Format("Download Pdf file from FTP ERROR. file name:{0}",
									pdfFileName));
								LogHelper.WriteLog("DownloadContentLogFiles downloadPdfException error.", e);
							}
							try
							{
								kmOfficeFtp.DeleteFile(fileName);
							}
							catch (Exception e)
							{
								LogHelper.WriteLog(string.Format("Delete Content file from FTP ERROR. file name:{0}", fileName));
								LogHelper.WriteLog("DownloadContentLogFiles deleteContentException error.", e);
							}
							try
							{
								kmOfficeFtp.DeleteFile(pdfFileName);
							}
							catch (Exception e)
							{
								LogHelper.WriteLog(string.Format("Delete Pdf file from FTP ERROR. file name:{0}", pdfFileName));
								LogHelper.WriteLog("DownloadContentLogFiles deletePdfException error.", e);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog("DownloadContentLogFiles error.", ex);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="contentLog"></param>
		private static void SaveContentLogHashtable(string fileName, ContentLog contentLog)
		{
			// An existing key is kept, unlike the card and app-number caches, which overwrite.
			if (!hashContentLog.ContainsKey(fileName))
			{
				hashContentLog.Add(fileName, contentLog);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static bool IsContentHashtableExist(string fileName)
		{
			bool result = false;
			if (hashContentLog.ContainsKey(fileName))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		private static ContentLog GetContentLogFromHashtable(string fileName)
		{
			// An unknown name gives a new empty ContentLog, never null.
			ContentLog contentLog = new ContentLog();
			if (hashContentLog.Contains(fileName))
			{
				contentLog = (ContentLog)hashContentLog[fileName];
			}
			return contentLog;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="key"></param>
		private static void RemoveContentLogHashtable(string key)
		{
			if (hashContentLog.Contains(key))
			{
				hashContentLog.Remove(key);
			}
		}



		/// <summary>
		/// 
		/// </summary>
		/// <param name="ipAddress"></param>
		/// <param name="appName"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static int GetAppNumber(string ipAddress, string appName)
		{
			// Returns the No of the first application whose Name matches exactly (case-sensitive),
			// or 0 when none does; SDK errors are passed on to the caller.
			try
			{
				ApplicationInfoCollection appCollection = new ApplicationInfoCollection();
				// The empty collection created above is replaced by the list read from the device.
				appCollection = GetApplicationList(ipAddress);
				if (appCollection.Count >= 0)
				{
					foreach (ApplicationInfo appInfo in appCollection)
					{
						if (appInfo.Name == appName) return appInfo.No;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return 0;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="ipAddress"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static ApplicationInfoCollection GetApplicationList(string ipAddress)
		{
			try
			{
				// The request carries the Setup function version and the certificate path and is
				// sent to the device at ipAddress; the result is returned as the SDK gives it.
				GetApplicationInfosRequest request = new GetApplicationInfosRequest();
				request.ClientProtocol.FunctionVersion.Major = SetupFunctionVersionMajor;
				request.ClientProtocol.FunctionVersion.Minor = SetupFunctionVersionMinor;
				if (!string.IsNullOrEmpty(GetCertFile())) request.ClientProtocol.CertificateFile = GetCertFile();
				return request.Send(ipAddress);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="ipAddress"></param>
		/// <param name="appName"></param>
		/// <returns>
		/// 	<c>true</c> if [is application registered] [the specified ip address]; otherwise, <c>false</c>.
		/// </returns>
		public static bool AppIsRegistered(string ipAddress, string appName)
		{
			// Same lookup as GetAppNumber, but any failure, such as an unreachable device, is
			// swallowed and reported as false.
			try
			{
				ApplicationInfoCollection appCollection = new ApplicationInfoCollection();
				appCollection = GetApplicationList(ipAddress);
				if (appCollection.Count >= 0)
				{
					foreach (ApplicationInfo appInfo in appCollection)
					{
						if (appInfo.Name == appName) return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="ipAddress"></param>
		/// <param name="adminPassword"></param>
		/// <param name="request"></param>
		/// <param name="filePath"></param>
		/// <returns>
		/// 	<c>true</c> if the specified IP address is icon; otherwise, <c>false</c>.
		/// </returns>
		public static bool SetIcon(string ipAddress, string adminPassword, SetApplicationLogoIconRequest request, string filePath)
		{
			// The caller's request object is changed in place with the setup version and the
			// certificate before it is sent with the admin password and the icon file path.
			request.ClientProtocol.FunctionVersion.Major = SetupFunctionVersionMajor;
			request.ClientProtocol.FunctionVersion.Minor = SetupFunctionVersionMinor;
			if (!string.IsNullOrEmpty(GetCertFile())) request.ClientProtocol.CertificateFile = GetCertFile();
			return request.Send(ipAddress, adminPassword, filePath);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="mfpIPAddress"></param>
		/// <param name="kmAdminPassword"></param>
		/// <returns>
		/// 	<br />
		/// </returns>
		public static string GetMFPDeviceSerialNumber(string mfpIPAddress, string kmAdminPassword)
		{
			string serialNo = string.Empty;

			// Connects with setup version V3_5, the certificate and the port from OpenAPISSLPort
			// (50003 when unset), using the admin account and the given password.
			MainControlManagerFacade managerFacadeForSerial = new MainControlManagerFacade(mfpIPAddress);
			SetupFunctionVersionType setupFunction = SetupFunctionVersionType.NONE;
			setupFunction = SetupFunctionVersionType.V3_5;
			try
			{
				managerFacadeForSerial.InitDeviceCommunicationSetting(setupFunction, GetCertFile(),
					SDKClientPort, 60000, true, string.Empty, string.Empty, "admin", kmAdminPassword);
				ConnectionResult cr = managerFacadeForSerial.GetDeviceInfo();
				// DeviceInfo is filled by GetDeviceInfo, so the serial number can only be read
				// after that call.
				serialNo = managerFacadeForSerial.DeviceInfo.DeviceInformation.SerialNo;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return serialNo;
		}


	}

}
