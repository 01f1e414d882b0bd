/*
 * Fetches one printer's usage data and turns it into objects, keyed by the printer IP given to the
 * constructor. The constructor derives two file locations from a registry install path: an XML
 * event log, and a per-printer XML snapshot of CSV counters in the same folder. GetLogXml asks a
 * log service to write the event log to its path, and GetLogDetail then reads that file into the
 * ManagementEvent tree declared below. GetCsv requests a CSV, waits, downloads it into that folder
 * and returns its name, which LoadCsvLog reads through the Jet text provider into CSVLogEntity
 * rows. SerializeCSVLog and DeSerializeCSVLog store and reload such a list as XML.
 */
using VelveTia.BO;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using TESS_Lib.SDG_Lib;
using Microsoft.Win32;

namespace VelveTia.MinoTix
{
    /// <summary>
    /// Every method works from the IP and paths fixed in the constructor, and no method reassigns
    /// these fields, so one instance serves one printer.
    /// </summary>
    public class LogLoader
    {
        /// <summary>
        /// The field initializer runs inside the constructor, so GetCurrentMethod returns the
        /// constructor and the logger is named after LogLoader.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Holds a composite format string whose file name still has a {0} slot that readers fill
        /// with printerIP through string.Format. Path.GetDirectoryName uses only the folder part,
        /// which has no slot.
        /// </summary>
        private string csvLogPath;
        private string logPath;
        private string printerIP;

        public LogLoader(string printerIP)
        {
            log.Info(string.Format("public LogLoader(PrinterIP={0})",
                printerIP));

            this.printerIP = printerIP;

            string installpath;

            // If the key is absent, OpenSubKey returns null and the GetValue call throws, so the
            // catch falls back to the C: drive root. A key with no InstallPath value gives an
            // empty string instead, which leaves paths that start with a backslash.
            try
            {
                RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"software\printusage", false);
                installpath = Convert.ToString(reg.GetValue("InstallPath"));
            }
            catch
            {
                installpath = "C:";
            }

            // For install path D:\App and printerIP X, logPath is X\Log.xml inside the log folder
            // under D:\App.
            logPath = installpath + string.Format(@"\SolvimexLogFile\{0}\Log.xml", printerIP);
            // The literal {0} is passed in as an argument so it survives this first Format. A
            // later string.Format(csvLogPath, printerIP) then names the file CSV_Log_X.xml for
            // printerIP X.
            csvLogPath = installpath + string.Format(@"\SolvimexLogFile\{0}\CSV_Log_{1}.xml", printerIP, "{0}");

            log.Info(string.Format("Init logPath={0}", logPath));
            log.Info(string.Format("Init csvLogPath={0}", csvLogPath));
        }

        /// <summary>
        /// Success means the exact reply "OK" from the service. Any other text is logged as the
        /// error message and gives false. GetLogDetail reads the file at logPath that this call
        /// asks the service to fill.
        /// </summary>
        public bool GetLogXml()
        {
            log.Info(string.Format("public bool GetLogXml()"));

            LogService serviceLog = new LogService();
            string result = serviceLog.Get_Log(logPath, printerIP);

            if (result == "OK")
            {
                return true;
            }
            else
            {
                log.Error(string.Format("Get Log XML error:,PrinterIP={0},Error Message={1}", printerIP, result));
                return false;
            }
        }

        /// <summary>
        /// 反Serializer Log檔
        /// </summary>
        public ManagementEvent GetLogDetail()
        {
            log.Info(string.Format("public ManagementEvent GetLogDetail()"));

            // Any failure gives a logged null result, so callers must check for null. Failures
            // include a missing file, XML that does not match the ManagementEvent mapping, and a
            // value that cannot convert to an int or bool property.
            try
            {
                ManagementEvent managementEvent = new ManagementEvent();
                // The serializer is built from the runtime type, so the file's root must be a
                // ManagementEvent element in the namespace set on that class.
                XmlSerializer xmlSerializer = new XmlSerializer(managementEvent.GetType());
                TextReader logTextReader = new StreamReader(logPath);
                managementEvent = (ManagementEvent)xmlSerializer.Deserialize(logTextReader);

                logTextReader.Close();

                return managementEvent;
            }
            catch (Exception ex)
            {
                log.Error("Exception thrown from GetLogDetail", ex);
                return null;
            }
        }

        /// <summary>
        /// 取得CSV File
        /// </summary>
        public bool GetCsv(out string targetCSVName)
        {
            log.Info(string.Format("public bool GetCsv(out string targetCSVName)"));
            // The name carries the current date as yyMMdd, so every call on the same day produces
            // the same name. It is assigned before the try, so the caller gets it even when false
            // is returned.
            targetCSVName = string.Format("USER_SMALL_LARGE_COUNT_CSV{0}.csv",
                DateTime.Now.ToString("yyMMdd"));

            log.Info(string.Format("GetCsv return targetCSVName={0}", targetCSVName));

            try
            {
                CSV_Get csv = new CSV_Get();
                string result = csv.Request_CSV(printerIP);

                if (result == "OK")
                {
                    // A missing or non-numeric RequestCSVTime setting makes int.Parse throw, which
                    // lands in the catch below and returns false. The value is used as
                    // milliseconds for a fixed pause, not as a poll.
                    int waitTime = int.Parse(ConfigurationManager.AppSettings["RequestCSVTime"]);

                    // 等待 Server 產生 CSV
                    Thread.Sleep(waitTime);

                    // Get_Csv is given the folder part of csvLogPath, which is the same folder
                    // LoadCsvLog opens as its data source, so the folder is created first if it is
                    // absent.
                    if (!Directory.Exists(Path.GetDirectoryName(csvLogPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(csvLogPath));
                    }

                    // The CSV name is passed twice along with the target folder. As with
                    // Request_CSV, only the exact reply "OK" counts as success.
                    result = csv.Get_Csv(printerIP, targetCSVName,
                        Path.GetDirectoryName(csvLogPath), targetCSVName);

                    if (result == "OK")
                    {
                        return true;
                    }
                    else
                    {
                        log.Error(string.Format("Get CSV file error:TargetCSVName={0},PrinterIP={1},Error Message={2}",
                            targetCSVName, printerIP, result));
                        return false;
                    }
                }
                else
                {
                    log.Error(string.Format("Request_CSV error:,PrinterIP={0},Error Message={1}",
                    printerIP, result));
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, not the stack trace.
                log.Error(string.Format("GetCsv error:,PrinterIP={0},Error Message={1}",
                    printerIP, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 讀取CSV監控資訊檔
        /// </summary>
        public List<CSVLogEntity> LoadCsvLog(string targetCSVName)
        {
            log.Info(string.Format("public List<CSVLogEntity> LoadCsvLog(targetCSVName={0})",
                targetCSVName));

            DataSet dataset = new DataSet();

            // 連接str
            string strCon = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties='TEXT;HDR=Yes;FMT=Delimited;'",
                Path.GetDirectoryName(csvLogPath));
            // The Jet text provider treats the folder as the database and each file in it as a
            // table, so the name returned by GetCsv becomes the table in the query. Stripping ]
            // keeps the name from closing the bracketed identifier early, and a null name becomes
            // an empty one.
            using (OleDbConnection conn = new OleDbConnection(strCon))
            {
                // 欲連結的Table
                string sql = "select * from [" + (targetCSVName ?? string.Empty).Replace("]", string.Empty) + "]";
                // 建立OLEDB Data Adapter
                OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
                // 將Resule Set填入dataset中
                da.Fill(dataset);
                conn.Close();
            }

            // 轉換為CSVLogEntity
            List<CSVLogEntity> csvLogEntities = new List<CSVLogEntity>();

            // An empty DataSet returns an empty list rather than null. A file whose table holds
            // only the label row gives the same empty result.
            if (dataset.Tables.Count == 0)
            {
                log.Error(string.Format("Can not load CSV log from file: {0}", targetCSVName));
                return csvLogEntities;
            }

            // Only the first table is read.
            DataTable dataTable = dataset.Tables[0];

            // Load Data（第一行為欄位名稱）
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Row 0 never becomes an entity; its cells are the labels that each later row is
                // matched against by column index. For example, if row 0 holds UserId then
                // Username, row 1's first cell goes to UserId and its second to Username.
                if (i > 0)
                {
                    CSVLogEntity csvLog = new CSVLogEntity();

                    // Columns are scanned left to right, so if two columns carry the same label
                    // the later one's value is the one kept.
                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        // Labels must match exactly, including case: Fax Print Black Small needs a
                        // capital S, while Copy Print Black small needs a lower-case s. An unknown
                        // label leaves the field at its default. Four labels copy text, and every
                        // other case converts with Convert.ToDecimal. That call throws on
                        // non-numeric values, and the exception leaves this method because it has
                        // no catch.
                        switch (dataTable.Rows[0][j].ToString())
                        {
                            case "UserId":
                                {
                                    csvLog.UserId = dataTable.Rows[i][j].ToString();
                                    break;
                                };
                            case "Username":
                                {
                                    csvLog.Username = dataTable.Rows[i][j].ToString();
                                    break;
                                };
                            case "Domainname":
                                {
                                    csvLog.Domainname = dataTable.Rows[i][j].ToString();
                                    break;
                                };
                            case "Number":
                                {
                                    csvLog.Number = dataTable.Rows[i][j].ToString();
                                    break;
                                };
                            // When a cell arrives as text, Convert.ToDecimal parses it with the
                            // current culture. For example, 1,234 reads as 1234 where the comma
                            // groups thousands, but as 1.234 where the comma is the decimal
                            // separator.
                            case "Copy Print Full Color small":
                                {
                                    csvLog.Copy_Print_Full_Color_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Print Full Color Large":
                                {
                                    csvLog.Copy_Print_Full_Color_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Print Twin Color small":
                                {
                                    csvLog.Copy_Print_Twin_Color_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Print Twin Color Large":
                                {
                                    csvLog.Copy_Print_Twin_Color_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Print Black small":
                                {
                                    csvLog.Copy_Print_Black_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Print Black Large":
                                {
                                    csvLog.Copy_Print_Black_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Print Black Small":
                                {
                                    csvLog.Fax_Print_Black_Small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Print Black Large":
                                {
                                    csvLog.Fax_Print_Black_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Printer Full Color small":
                                {
                                    csvLog.Printer_Full_Color_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Printer Full Color Large":
                                {
                                    csvLog.Printer_Full_Color_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Printer Twin Color small":
                                {
                                    csvLog.Printer_Twin_Color_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Printer Twin Color Large":
                                {
                                    csvLog.Printer_Twin_Color_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Printer Black small":
                                {
                                    csvLog.Printer_Black_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Printer Black Large":
                                {
                                    csvLog.Printer_Black_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "List Black small":
                                {
                                    csvLog.List_Black_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "List Black Large":
                                {
                                    csvLog.List_Black_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Scan Full Color small":
                                {
                                    csvLog.Copy_Scan_Full_Color_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Scan Full Color Large":
                                {
                                    csvLog.Copy_Scan_Full_Color_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Scan Twin Color small":
                                {
                                    csvLog.Copy_Scan_Twin_Color_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Scan Twin Color Large":
                                {
                                    csvLog.Copy_Scan_Twin_Color_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Scan Black small":
                                {
                                    csvLog.Copy_Scan_Black_small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Copy Scan Black Large":
                                {
                                    csvLog.Copy_Scan_Black_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Scan Black Small":
                                {
                                    csvLog.Fax_Scan_Black_Small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Scan Black Large":
                                {
                                    csvLog.Fax_Scan_Black_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Network Scan Full Color Small":
                                {
                                    csvLog.Network_Scan_Full_Color_Small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Network Scan Full Color Large":
                                {
                                    csvLog.Network_Scan_Full_Color_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Network Scan Black Small":
                                {
                                    csvLog.Network_Scan_Black_Small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Network Scan Black Large":
                                {
                                    csvLog.Network_Scan_Black_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Transmission Small":
                                {
                                    csvLog.Fax_Transmission_Small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Transmission Large":
                                {
                                    csvLog.Fax_Transmission_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Reception Small":
                                {
                                    csvLog.Fax_Reception_Small = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                            case "Fax Reception Large":
                                {
                                    csvLog.Fax_Reception_Large = Convert.ToDecimal(dataTable.Rows[i][j]);
                                    break;
                                };
                        }
                    }

                    // One entity is added for each data row, even when none of its labels matched.
                    csvLogEntities.Add(csvLog);
                }
            }

            return csvLogEntities;
        }

        /// <summary>
        /// xml Serializer Csv監控資訊檔
        /// </summary>
        /// <param name="csvLogEntities"></param>
        public void SerializeCSVLog(List<CSVLogEntity> csvLogEntities)
        {
            log.Info(string.Format("public void SerializeCSVLog(List<CSVLogEntity> csvLogEntities)"));

            log.Info(string.Format("SerializeCSVLog filePath={0}",
                string.Format(csvLogPath, printerIP)));

            // The serializer is built for List<CSVLogEntity>, the same type DeSerializeCSVLog
            // reads back, so the two methods round-trip one file. A null list throws at GetType
            // before any file is touched.
            XmlSerializer xmlSerializer = new XmlSerializer(csvLogEntities.GetType());

            // The old snapshot is deleted first and FileMode.Create then writes a new file.
            // FileStream does not create folders, so the printer's folder must already exist, as
            // GetCsv makes it.
            if (File.Exists(string.Format(csvLogPath, printerIP)))
            {
                File.Delete(string.Format(csvLogPath, printerIP));
            }

            using (FileStream fileStream = new FileStream(string.Format(csvLogPath, printerIP), FileMode.Create))
            {
                xmlSerializer.Serialize(fileStream, csvLogEntities);
            }
        }

        /// <summary>
        /// 反Serializer Csv監控資訊檔
        /// </summary>
        public List<CSVLogEntity> DeSerializeCSVLog()
        {
            log.Info(string.Format("public List<CSVLogEntity> DeSerializeCSVLog(),file path={0}",
                string.Format(csvLogPath, printerIP)));

            // Starting from an empty list means a missing file returns an empty list, not null.
            List<CSVLogEntity> csvLogEntities = new List<CSVLogEntity>();

            XmlSerializer xmlSerializer = new XmlSerializer(csvLogEntities.GetType());

            // Only the file's presence is checked. A file that exists but does not hold a
            // serialized list makes Deserialize throw, and that exception leaves this method.
            if (File.Exists(string.Format(csvLogPath, printerIP)))
            {
                using (StreamReader file = new System.IO.StreamReader(string.Format(csvLogPath, printerIP)))
                {
                    csvLogEntities = (List<CSVLogEntity>)xmlSerializer.Deserialize(file);
                }
            }
            else
            {
                log.Warn(string.Format("Can not found the Old CSV Log. file path={0}",
                    string.Format(csvLogPath, printerIP)));
            }

            return csvLogEntities;
        }
    }

    /// <summary>
    /// This is the root of the event log read by GetLogDetail, and the root element must carry the
    /// namespace given here. ReportTime is read from an attribute and EventId from a child element.
    /// All time values in this tree stay strings, so no date parsing happens on read.
    /// </summary>
    [XmlRootAttribute("ManagementEvent",
      Namespace = "http://docs.oasis-open.org/wsdm/muws1-2.xsd", IsNullable = false)]
    public class ManagementEvent
    {
        [XmlAttribute(AttributeName = "ReportTime")]
        public string ReportTime { get; set; }

        [XmlElement(ElementName = "EventId")]
        public string EventId { get; set; }

        /// <summary>
        /// MFPLogs has its own namespace, different from the root's, so its element in the file
        /// must carry that namespace.
        /// </summary>
        [XmlElement(ElementName = "MFPLogs",
            Namespace = "http://www.solvimextec.co.jp/e-STUDIO/2007/11/soapxml/mfplog")]
        public MFPLogs MFPLogs { get; set; }
    }

    public class MFPLogs
    {
        /// <summary>
        /// XmlElement on a list makes each MFPLog a repeated direct child of MFPLogs, with no
        /// wrapping array element.
        /// </summary>
        [XmlElement(ElementName = "MFPLog")]
        public List<MFPLog> MFPLog { get; set; }
    }

    /// <summary>
    /// Each entry splits into base, job and expanded parts. A part missing from the XML leaves its
    /// property null.
    /// </summary>
    public class MFPLog
    {
        [XmlElement(ElementName = "BaseInfo")]
        public BaseInfo BaseInfo { get; set; }

        [XmlElement(ElementName = "JobInfo")]
        public JobInfo JobInfo { get; set; }

        [XmlElement(ElementName = "ExpandInfo")]
        public ExpandInfo ExpandInfo { get; set; }
    }

    /// <summary>
    /// All three values are attributes of the BaseInfo element and are kept as raw strings.
    /// </summary>
    public class BaseInfo
    {
        [XmlAttribute(AttributeName = "LogType")]
        public string LogType { get; set; }

        [XmlAttribute(AttributeName = "RecId")]
        public string RecId { get; set; }

        [XmlAttribute(AttributeName = "EventTime")]
        public string EventTime { get; set; }
    }

    /// <summary>
    /// The three times come from attributes, while the job fields and the account come from child
    /// elements.
    /// </summary>
    public class JobInfo
    {
        [XmlAttribute(AttributeName = "RegistTime")]
        public string RegistTime { get; set; }

        [XmlAttribute(AttributeName = "StartTime")]
        public string StartTime { get; set; }

        [XmlAttribute(AttributeName = "CompleteTime")]
        public string CompleteTime { get; set; }

        [XmlElement(ElementName = "JobID")]
        public string JobID { get; set; }

        [XmlElement(ElementName = "DocName")]
        public string DocName { get; set; }

        [XmlElement(ElementName = "JobType")]
        public string JobType { get; set; }

        [XmlElement(ElementName = "UserAccount")]
        public UserAccount UserAccount { get; set; }
    }

    /// <summary>
    /// The account and domain names come from child elements of UserAccount.
    /// </summary>
    public class UserAccount
    {
        [XmlElement(ElementName = "AccountName")]
        public string AccountName { get; set; }

        [XmlElement(ElementName = "DomainName")]
        public string DomainName { get; set; }
    }

    /// <summary>
    /// Only the Print child is mapped, and XmlSerializer skips other children of ExpandInfo without
    /// failing.
    /// </summary>
    public class ExpandInfo
    {
        [XmlElement(ElementName = "Print")]
        public ExpandInfoPrint ExpandInfoPrint { get; set; }
    }

    public class ExpandInfoPrint
    {
        [XmlElement(ElementName = "UserName")]
        public string UserName { get; set; }

        [XmlElement(ElementName = "PrintJobType")]
        public PrintJobType PrintJobType { get; set; }

        /// <summary>
        /// Pages and Sets are ints, so a non-integer value fails the whole deserialization, which
        /// GetLogDetail reports as null. Size stays a string.
        /// </summary>
        [XmlElement(ElementName = "Pages")]
        public int Pages { get; set; }

        [XmlElement(ElementName = "Size")]
        public string Size { get; set; }

        [XmlElement(ElementName = "Sets")]
        public int Sets { get; set; }

        [XmlElement(ElementName = "JobErrCode")]
        public string JobErrCode { get; set; }

        [XmlElement(ElementName = "Option")]
        public Option Option { get; set; }
    }

    public class PrintJobType
    {
        /// <summary>
        /// XmlText takes the element's inner text, while AppCode comes from an attribute on the
        /// same element.
        /// </summary>
        [XmlText]
        public string PrintJobTypeInfo { get; set; }

        [XmlAttribute(AttributeName = "AppCode")]
        public string AppCode { get; set; }
    }

    /// <summary>
    /// Boolean attributes must use XML boolean syntax: true, false, 1 or 0. Any other text, or a
    /// non-integer Nin1, makes deserialization fail.
    /// </summary>
    public class Option
    {
        [XmlAttribute(AttributeName = "HolePunch")]
        public bool HolePunch { get; set; }

        [XmlAttribute(AttributeName = "Duplex")]
        public bool Duplex { get; set; }

        [XmlAttribute(AttributeName = "Staple")]
        public bool Staple { get; set; }

        [XmlAttribute(AttributeName = "ColorMode")]
        public string ColorMode { get; set; }

        [XmlAttribute(AttributeName = "Nin1")]
        public int Nin1 { get; set; }
    }
}
