/*
 * Runs as a Windows service that gathers printer usage in two separate timed passes and also runs
 * a trap receiver for its whole lifetime. The first pass downloads each matching printer's CSV
 * counter log, subtracts the snapshot saved on the previous pass, and sends the per-user
 * differences as job records to the plug-in service. The second pass asks each multifunction
 * printer over SNMP for its first and latest job IDs. It then sends an SNMP Set for every ID in
 * that range that has no row in the stored trap log. Job IDs cross the wire as four bytes in
 * reversed order, so the byte-swap helpers are used both when IDs are read from the printer and
 * when they are sent back.
 */
using log4net;
using VelveTia.BO;
using VelveTia.Common;
using VelveTia.Contracts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;

namespace VelveTia.MinoTix
{
    /// <summary>
    /// Service entry point: OnStart creates both timers and starts the trap receiver, and OnStop
    /// stops the receiver.
    /// </summary>
    public class MinoTix : System.ServiceProcess.ServiceBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// One logger per declaring type, shared by every pass and thread this service starts.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created along with the service object, started in OnStart and stopped in OnStop.
        /// </summary>
        private TrapReceiver _trapReceiver = new TrapReceiver();

        /// <summary>
        /// Re-entry guard for GetTrap. It is false while a pass is running, so timer ticks that
        /// arrive meanwhile return at once, and it is set back to true when the pass ends, whether
        /// or not it threw.
        /// </summary>
        private bool needActiveGetTrap = true;

        public MinoTix()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "Service1";
        }

        /// <summary>
        /// The three setup steps sit in separate try blocks, so a bad setting for one timer does
        /// not stop the other timer or the trap receiver from starting.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            log.Info("protected override void OnStart(string[] args)");
            try
            {
                // Interval in milliseconds; a missing setting gives 600000 (ten minutes). A
                // non-numeric value makes int.Parse throw, and then the CSV pass never runs.
                int interval = int.Parse(ConfigurationManager.AppSettings["Interval"] ?? "600000");
                System.Timers.Timer timer = new System.Timers.Timer(interval);
                timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
                // AutoReset keeps the timer firing every interval rather than once; Elapsed is
                // raised on a thread-pool thread.
                timer.AutoReset = true;
                timer.Enabled = true;
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message);
            }
            try
            {
                // The same ActiveGetTrap setting is read again in GetTrap as an on/off switch;
                // here it is the interval, 1800000 ms (thirty minutes) when missing.
                int intervalA = int.Parse(ConfigurationManager.AppSettings["ActiveGetTrap"] ?? "1800000");
                System.Timers.Timer timer2 = new System.Timers.Timer(intervalA);
                timer2.Elapsed += new ElapsedEventHandler(this.timer_Elapsed2);
                timer2.AutoReset = true;
                timer2.Enabled = true;
            }
            catch (Exception ex)
            {
                this.log.Error(ex.Message);
            }
            try
            {
                // Started last, so a timer setup error still leaves the trap receiver running.
                _trapReceiver.Start();
            }
            catch (Exception ex)
            {
                this.log.Error("Trap Receiver Start Error!", ex);
            }
        }

        protected override void OnStop()
        {
            log.Info("protected override void OnStop()");
            if (_trapReceiver != null)
            {
                _trapReceiver.Stop();
            }
        }

        /// <summary>
        /// Each tick hands the work to a new thread. Nothing here stops a new CSV pass from
        /// starting while an earlier one is still running.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Thread thInsertCurrentLog = new Thread(InsertCurrentLog);
            thInsertCurrentLog.Start();
        }

        private void InsertCurrentLog()
        {
            try
            {
                // The proxy is opened for this one lookup and closed before any printer is
                // processed, so it is not held during the per-printer downloads.
                IPlugInService plugInService = SvcHepler.GetSvcProxy<IPlugInService>();
                var printersIP = plugInService.GetPrintersByPrinterType(Constant.PrinterModelSolvimexEb2);
                SvcHepler.Close(plugInService);

                // Only the keys (printer IP strings) are used; the dictionary values are ignored
                // here.
                var printers = printersIP.Keys;

                foreach (var printer in printers)
                {
                    // The per-printer try means one unreachable or bad printer is logged and
                    // skipped while the rest are still processed.
                    try
                    {
                        InsertLogFromCSV(printer);
                    }
                    catch (Exception ex)
                    {
                        this.log.Error(
                            string.Format("InsertLogFromCSV Error, PrinterIP={0}", printer), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only if the printer lookup itself fails; the whole pass is then skipped
                // until the next tick.
                this.log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Turns one printer's cumulative CSV counters into per-user deltas since the last pass and
        /// sends them on. Nothing happens if GetCsv returns false.
        /// </summary>
        private void InsertLogFromCSV(string printerIP)
        {
            log.Info(string.Format("private void InsertLogFromCSV(PrinterIP={0})", printerIP));
            LogLoader loader = new LogLoader(printerIP);

            string tempStr;
            if (loader.GetCsv(out tempStr))
            {
                List<CSVLogEntity> latestCSVLog = loader.LoadCsvLog(tempStr);
                // The saved history must be read before the new snapshot is written on the next
                // line. In the other order, every delta would be computed against itself and come
                // out zero.
                List<CSVLogEntity> historyCSVLog = loader.DeSerializeCSVLog();
                // The latest counters become the baseline for the next pass, whether or not the
                // sends below succeed.
                loader.SerializeCSVLog(latestCSVLog);

                List<CSVLogEntity> csvLogEntity1 = new List<CSVLogEntity>();
                foreach (CSVLogEntity latestLog in latestCSVLog)
                {
                    // A history row matches only when both Username and UserId are equal; if
                    // several match, the first one is used.
                    var subLatestCSVLog = historyCSVLog.Where(csvLog => csvLog.Username == latestLog.Username
                        && csvLog.UserId == latestLog.UserId);

                    // A user with no earlier row is compared against a freshly constructed entity,
                    // so that user's whole counter goes through as the delta.
                    CSVLogEntity tempLog = subLatestCSVLog.Count() > 0 ? subLatestCSVLog.ToList()[0] : new CSVLogEntity();

                    // Every counter becomes latest minus previous. For example, a copy counter
                    // that read 120 last pass and 150 now gives a delta of 30; identity fields are
                    // copied from the latest row.
                    CSVLogEntity currentLog = new CSVLogEntity()
                    {
                        UserId = latestLog.UserId,
                        Username = latestLog.Username,
                        Domainname = latestLog.Domainname,
                        Number = latestLog.Number,
                        Copy_Print_Full_Color_small = latestLog.Copy_Print_Full_Color_small - tempLog.Copy_Print_Full_Color_small,
                        Copy_Print_Full_Color_Large = latestLog.Copy_Print_Full_Color_Large - tempLog.Copy_Print_Full_Color_Large,
                        Copy_Print_Twin_Color_small = latestLog.Copy_Print_Twin_Color_small - tempLog.Copy_Print_Twin_Color_small,
                        Copy_Print_Twin_Color_Large = latestLog.Copy_Print_Twin_Color_Large - tempLog.Copy_Print_Twin_Color_Large,
                        Copy_Print_Black_small = latestLog.Copy_Print_Black_small - tempLog.Copy_Print_Black_small,
                        Copy_Print_Black_Large = latestLog.Copy_Print_Black_Large - tempLog.Copy_Print_Black_Large,
                        Fax_Print_Black_Small = latestLog.Fax_Print_Black_Small - tempLog.Fax_Print_Black_Small,
                        Fax_Print_Black_Large = latestLog.Fax_Print_Black_Large - tempLog.Fax_Print_Black_Large,
                        Printer_Full_Color_small = latestLog.Printer_Full_Color_small - tempLog.Printer_Full_Color_small,
                        Printer_Full_Color_Large = latestLog.Printer_Full_Color_Large - tempLog.Printer_Full_Color_Large,
                        Printer_Twin_Color_small = latestLog.Printer_Twin_Color_small - tempLog.Printer_Twin_Color_small,
                        Printer_Twin_Color_Large = latestLog.Printer_Twin_Color_Large - tempLog.Printer_Twin_Color_Large,
                        Printer_Black_small = latestLog.Printer_Black_small - tempLog.Printer_Black_small,
                        Printer_Black_Large = latestLog.Printer_Black_Large - tempLog.Printer_Black_Large,
                        List_Black_small = latestLog.List_Black_small - tempLog.List_Black_small,
                        List_Black_Large = latestLog.List_Black_Large - tempLog.List_Black_Large,
                        Copy_Scan_Full_Color_small = latestLog.Copy_Scan_Full_Color_small - tempLog.Copy_Scan_Full_Color_small,
                        Copy_Scan_Full_Color_Large = latestLog.Copy_Scan_Full_Color_Large - tempLog.Copy_Scan_Full_Color_Large,
                        Copy_Scan_Twin_Color_small = latestLog.Copy_Scan_Twin_Color_small - tempLog.Copy_Scan_Twin_Color_small,
                        Copy_Scan_Twin_Color_Large = latestLog.Copy_Scan_Twin_Color_Large - tempLog.Copy_Scan_Twin_Color_Large,
                        Copy_Scan_Black_small = latestLog.Copy_Scan_Black_small - tempLog.Copy_Scan_Black_small,
                        Copy_Scan_Black_Large = latestLog.Copy_Scan_Black_Large - tempLog.Copy_Scan_Black_Large,
                        Fax_Scan_Black_Small = latestLog.Fax_Scan_Black_Small - tempLog.Fax_Scan_Black_Small,
                        Fax_Scan_Black_Large = latestLog.Fax_Scan_Black_Large - tempLog.Fax_Scan_Black_Large,
                        Network_Scan_Full_Color_Small = latestLog.Network_Scan_Full_Color_Small - tempLog.Network_Scan_Full_Color_Small,
                        Network_Scan_Full_Color_Large = latestLog.Network_Scan_Full_Color_Large - tempLog.Network_Scan_Full_Color_Large,
                        Network_Scan_Twin_Color_Small = latestLog.Network_Scan_Twin_Color_Small - tempLog.Network_Scan_Twin_Color_Small,
                        Network_Scan_Twin_Color_Large = latestLog.Network_Scan_Twin_Color_Large - tempLog.Network_Scan_Twin_Color_Large,
                        Network_Scan_Black_Small = latestLog.Network_Scan_Black_Small - tempLog.Network_Scan_Black_Small,
                        Network_Scan_Black_Large = latestLog.Network_Scan_Black_Large - tempLog.Network_Scan_Black_Large,
                        Fax_Transmission_Small = latestLog.Fax_Transmission_Small - tempLog.Fax_Transmission_Small,
                        Fax_Transmission_Large = latestLog.Fax_Transmission_Large - tempLog.Fax_Transmission_Large,
                        Fax_Reception_Small = latestLog.Fax_Reception_Small - tempLog.Fax_Reception_Small,
                        Fax_Reception_Large = latestLog.Fax_Reception_Large - tempLog.Fax_Reception_Large
                    };

                    csvLogEntity1.Add(currentLog);
                }

                // A single negative delta for any user on any counter marks the whole printer as
                // reset. Then the raw latest counters are sent for every user instead of the
                // deltas.
                if (IsReset(csvLogEntity1))
                {
                    log.Info(string.Format("User's log has been reseted."));

                    // After a reset the device counters are taken to have started again from zero.
                    // For example, a counter that went from 500 to 20 gives a delta of -480, so
                    // the raw 20 is sent instead.
                    foreach (CSVLogEntity csvLog in latestCSVLog)
                    {
                        InsertLogAccordingCSVLog(csvLog, printerIP);
                    }
                }
                else
                {
                    foreach (CSVLogEntity csvLog in csvLogEntity1)
                    {
                        InsertLogAccordingCSVLog(csvLog, printerIP);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the counters of each entity in a fixed order and returns true at the first
        /// negative value, logging the user and field name. Only that first hit is logged, and an
        /// empty list returns false.
        /// </summary>
        private bool IsReset(List<CSVLogEntity> csvLogEntities)
        {
            log.Info("private bool IsReset(CSVLogEntity csvLogEntity)");
            foreach (CSVLogEntity item in csvLogEntities)
            {
                if (item.Copy_Print_Full_Color_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Print_Full_Color_small", item.Username));
                    return true;
                }
                if (item.Copy_Print_Full_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Print_Full_Color_Large", item.Username));
                    return true;
                }
                if (item.Copy_Print_Twin_Color_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Print_Twin_Color_small", item.Username));
                    return true;
                }
                if (item.Copy_Print_Twin_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Print_Twin_Color_Large", item.Username));
                    return true;
                }
                if (item.Copy_Print_Black_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Print_Black_small", item.Username));
                    return true;
                }
                if (item.Copy_Print_Black_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Print_Black_Large", item.Username));
                    return true;
                }
                if (item.Fax_Print_Black_Small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Print_Black_Small", item.Username));
                    return true;
                }
                if (item.Fax_Print_Black_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Print_Black_Large", item.Username));
                    return true;
                }
                if (item.Printer_Full_Color_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Printer_Full_Color_small", item.Username));
                    return true;
                }
                if (item.Printer_Full_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Printer_Full_Color_Large", item.Username));
                    return true;
                }
                if (item.Printer_Twin_Color_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Printer_Twin_Color_small", item.Username));
                    return true;
                }
                if (item.Printer_Twin_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Printer_Twin_Color_Large", item.Username));
                    return true;
                }
                if (item.Printer_Black_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Printer_Black_small", item.Username));
                    return true;
                }
                if (item.Printer_Black_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Printer_Black_Large", item.Username));
                    return true;
                }
                if (item.List_Black_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=List_Black_small", item.Username));
                    return true;
                }
                if (item.List_Black_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=List_Black_Large", item.Username));
                    return true;
                }
                if (item.Copy_Scan_Full_Color_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Scan_Full_Color_small", item.Username));
                    return true;
                }
                if (item.Copy_Scan_Full_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Scan_Full_Color_Large", item.Username));
                    return true;
                }
                if (item.Copy_Scan_Twin_Color_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Scan_Twin_Color_small", item.Username));
                    return true;
                }
                if (item.Copy_Scan_Twin_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Scan_Twin_Color_Large", item.Username));
                    return true;
                }
                if (item.Copy_Scan_Black_small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Scan_Black_small", item.Username));
                    return true;
                }
                if (item.Copy_Scan_Black_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Copy_Scan_Black_Large", item.Username));
                    return true;
                }
                if (item.Fax_Scan_Black_Small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Scan_Black_Small", item.Username));
                    return true;
                }
                if (item.Fax_Scan_Black_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Scan_Black_Large", item.Username));
                    return true;
                }
                if (item.Network_Scan_Full_Color_Small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Network_Scan_Full_Color_Small", item.Username));
                    return true;
                }
                if (item.Network_Scan_Full_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Network_Scan_Full_Color_Large", item.Username));
                    return true;
                }
                if (item.Network_Scan_Twin_Color_Small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Network_Scan_Twin_Color_Small", item.Username));
                    return true;
                }
                if (item.Network_Scan_Twin_Color_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Network_Scan_Twin_Color_Large", item.Username));
                    return true;
                }
                if (item.Network_Scan_Black_Small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Network_Scan_Black_Small", item.Username));
                    return true;
                }
                if (item.Network_Scan_Black_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Network_Scan_Black_Large", item.Username));
                    return true;
                }
                if (item.Fax_Transmission_Small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Transmission_Small", item.Username));
                    return true;
                }
                if (item.Fax_Transmission_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Transmission_Large", item.Username));
                    return true;
                }
                if (item.Fax_Reception_Small < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Reception_Small", item.Username));
                    return true;
                }
                if (item.Fax_Reception_Large < 0)
                {
                    this.log.Warn(string.Format("Log has been reseted.UserName={0},Data=Fax_Reception_Large", item.Username));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends at most eight job records per user, one per non-zero group, built only from the
        /// Copy_Print and Network_Scan counters. Fax, printer, list and copy-scan counters take
        /// part in the reset check but are never sent. Names ending in small map to "A4" and those
        /// ending in Large to "A3".
        /// </summary>
        private void InsertLogAccordingCSVLog(CSVLogEntity csvLogEntity, string printerIP)
        {
            decimal item = csvLogEntity.Copy_Print_Black_small;
            // Only positive values are sent; zero or negative groups produce no record.
            if (item > 0)
            {
                InsertDetaiLog(csvLogEntity.Username, printerIP, "A4", "C", ColorMode.Mono, item);
            }
            item = csvLogEntity.Copy_Print_Black_Large;
            if (item > 0)
            {
                InsertDetaiLog(csvLogEntity.Username, printerIP, "A3", "C", ColorMode.Mono, item);
            }

            // The full-color and twin-color counters are added into one color figure. For example,
            // 3 full plus 2 twin gives 5 color A4 copy pages.
            item = csvLogEntity.Copy_Print_Full_Color_small + csvLogEntity.Copy_Print_Twin_Color_small;
            if (item > 0)
            {
               InsertDetaiLog(csvLogEntity.Username, printerIP, "A4", "C", ColorMode.Color, item);
            }
            item = csvLogEntity.Copy_Print_Full_Color_Large + csvLogEntity.Copy_Print_Twin_Color_Large;
            if (item > 0)
            {
                InsertDetaiLog(csvLogEntity.Username, printerIP, "A3", "C", ColorMode.Color, item);
            }

            // Network scan counters go out with log type "S", while the copy counters above use
            // "C".
            item = csvLogEntity.Network_Scan_Black_Small;
            if (item > 0)
            { 
                InsertDetaiLog(csvLogEntity.Username, printerIP, "A4", "S", ColorMode.Mono, item);
            }
            item = csvLogEntity.Network_Scan_Black_Large;
            if (item > 0)
            {
                InsertDetaiLog(csvLogEntity.Username, printerIP, "A3", "S", ColorMode.Mono, item);
            }

            item = csvLogEntity.Network_Scan_Full_Color_Small + csvLogEntity.Network_Scan_Twin_Color_Small;
            if (item > 0)
            {
                InsertDetaiLog(csvLogEntity.Username, printerIP, "A4", "S", ColorMode.Color, item);
            }
            item = csvLogEntity.Network_Scan_Full_Color_Large + csvLogEntity.Network_Scan_Twin_Color_Large;
            if (item > 0)
            {
                InsertDetaiLog(csvLogEntity.Username, printerIP, "A3", "S", ColorMode.Color, item);
            }
        }

        /// <summary>
        /// Builds one JobDetailPlugIn from the given values and sends it through a plug-in service
        /// proxy opened and closed for this single record.
        /// </summary>
        private void InsertDetaiLog(string userName, string printerIP, string paperSize, string logType, ColorMode color, decimal pages)
        {
            log.Info(string.Format("private void InsertDetaiLog(UserName={0},PrinterIP={1},PaperSize={2},LogType={3},Color={4},Pages={5})",
                userName, printerIP, paperSize, logType, color, pages));

            // Only A3 copy pages are halved; A3 scans are not. Convert.ToInt32 below rounds
            // decimals to the nearest integer, with halves going to the even one. So 6 pages gives
            // 3, 7 gives 3.5 and then 4, and 5 gives 2.5 and then 2.
            pages = paperSize == "A3" && logType == "C" ? pages / 2 : pages;

            // Status, Duplex and Copies are fixed values. SubmitTime is the local time of sending,
            // not the time the pages were produced. Only one of ColorPages or MonoPages is
            // non-zero, depending on the color mode.
            JobDetailPlugIn jobDetail = new JobDetailPlugIn
            {
                FunctionGuid = string.Empty,
                UserName = userName,
                PrinterIp = printerIP,
                LogType = logType,
                Status = "P",
                Duplex = "S",
                ColorPages = color == ColorMode.Color ? Convert.ToInt32(pages) : 0,
                MonoPages = color == ColorMode.Mono ? Convert.ToInt32(pages) : 0,
                PaperSize = paperSize,
                Copies = 1,
                SubmitTime = DateTime.Now
            };
            // A new proxy is opened for every record, so a user with several groups causes several
            // connect and close rounds.
            IPlugInService service = SvcHepler.GetSvcProxy<IPlugInService>();
            service.SendJobResult(jobDetail);
            SvcHepler.Close(service);
        }

        /// <summary>
        /// Runs GetTrap on its own thread. Overlapping ticks are screened by needActiveGetTrap
        /// inside GetTrap, not here.
        /// </summary>
        private void timer_Elapsed2(object sender, ElapsedEventArgs e)
        {
            Thread thGetTrap = new Thread(GetTrap);
            thGetTrap.Start();
        }

        /// <summary>
        /// For each multifunction printer, reads the job-ID range from the device and re-requests
        /// any job whose trap is missing from the stored trap log.
        /// </summary>
        private void GetTrap()
        {
            string ActiveGetTrap = ConfigurationManager.AppSettings["ActiveGetTrap"] ?? "";
            // When the setting holds exactly this literal, the active pass is switched off
            // entirely. The same setting also sets timer2's interval in OnStart.
            if (ActiveGetTrap == "20121221")
            {
                return;
            }

            if (!needActiveGetTrap)
            {
                return;
            }
            try
            {
                // Cleared before any work starts, so a tick that arrives during this pass returns
                // at the check above.
                needActiveGetTrap = false;

                log.Info("GetTrap Start");
                
                IPlugInService plugInService = SvcHepler.GetSvcProxy<IPlugInService>();
                // Each key is used as the SNMP host address, and each value is passed to
                // GetTrapLog.
                Hashtable printerIPNTable = plugInService.GetMFPPrinterNameAndIp();
                SvcHepler.Close(plugInService);

                foreach (DictionaryEntry de in printerIPNTable)
                {
                    int intFirstJobID = 0;
                    int intLastestJobID = 0;
                    // Both IDs start at zero and stay zero if GetJobID gets no usable reply.
                    GetJobID(de.Key.ToString(), ref intFirstJobID, ref intLastestJobID);

                    DataTable logTable = new DataTable();
                    TrapLogHelper trapLogHelper = new TrapLogHelper();
                    // A printer is skipped unless both IDs came back positive.
                    if (intFirstJobID > 0 && intLastestJobID > 0)
                    {
                        // The trap log is read once per printer before the loop, so rows stored
                        // while the loop runs are not seen by it.
                        logTable = trapLogHelper.GetTrapLog(de.Value.ToString());
                        // The range is inclusive at both ends; if the first ID is greater than the
                        // latest, nothing is requested.
                        while (intFirstJobID <= intLastestJobID)
                        {
                            try
                            {
                                // The ID is turned into the spaced hex form that is compared with
                                // column OID2. For example, 300 becomes "00 00 01 2C".
                                string logID = Int_Exchangeme(intFirstJobID);
                                // The filter is built by string concatenation; logID holds only
                                // hex digits and spaces, or an exception message if the conversion
                                // failed.
                                var currentRow = logTable.Select("OID2='" + logID + "'");
                                if (currentRow.Count() == 0)
                                {
                                    // An SNMP request is sent only for IDs with no matching row,
                                    // so jobs already logged are not asked for again.
                                    RequestJobID(de.Key.ToString(), intFirstJobID);
                                    log.Info(string.Format("Active get trap: printer is {0}, LogID is {1}", de.Key.ToString(), logID));
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(string.Format("RequestJobID error: JobID is {0},detail is {1}", intFirstJobID, ex.Message));
                                
                            }
                            finally
                            {
                                // Incrementing in finally moves the loop forward even after a
                                // failed request, so one bad ID cannot stall the range.
                                intFirstJobID++;
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                // A failed pass re-arms the guard so the next tick can try again.
                needActiveGetTrap = true;
            }

            // Also runs after the catch above, so the guard is true again on every path out of the
            // method.
            needActiveGetTrap = true;
        }

        /// <summary>
        /// Sends one SNMP Set that writes the given job ID, as four reversed bytes, to the
        /// printer's request OID.
        /// </summary>
        private void RequestJobID(string remoteHost, int intJobID)
        {
            // A 500 ms pause before each request spaces them out. For example, 100 missing IDs
            // take at least 50 seconds per printer.
            Thread.Sleep(500);
            int iActionCode = intJobID;
            // GetBytes follows the machine's byte order, and Byte_Exchangeme reverses it. On a
            // little-endian host the value then goes out most significant byte first.
            byte[] arrayActionCode = System.BitConverter.GetBytes(iActionCode);
            if (Byte_Exchangeme(ref arrayActionCode) == "OK")
            {
                // Port 161, 1000 ms timeout, no retries.
                SnmpSharpNet.UdpTarget target = new SnmpSharpNet.UdpTarget(
                    (System.Net.IPAddress)new SnmpSharpNet.IpAddress(remoteHost), 161, 1000, 0);
                SnmpSharpNet.Pdu pdu = new SnmpSharpNet.Pdu(SnmpSharpNet.PduType.Set);
                // The single variable binding carries the four ID bytes as an octet string.
                pdu.VbList.Add(new SnmpSharpNet.Oid("1.3.6.1.4.1.1129.2.3.50.1.3.31.1.1.4.1.1"),
                    new SnmpSharpNet.OctetString(arrayActionCode));
                // SNMP v2c with the community string given here, separate from the one used for
                // reads in GetJobID.
                SnmpSharpNet.AgentParameters param = new SnmpSharpNet.AgentParameters(
                    SnmpSharpNet.SnmpVersion.Ver2, new SnmpSharpNet.OctetString("private"));

                SnmpSharpNet.SnmpV2Packet result;
                try
                {
                    // The as-cast yields null for a reply that is not a v2 packet, which is then
                    // logged as a null response below.
                    result = target.Request(pdu, param) as SnmpSharpNet.SnmpV2Packet;
                }
                catch (Exception ex)
                {
                    // A thrown request closes the target and leaves early, so the Dispose at the
                    // end is not reached on this path.
                    target.Close();
                    log.Error(string.Format("Request error: {0},{1},{2}", remoteHost.ToString(), intJobID.ToString(), ex.Message));
                    return;
                }

                // There are three outcomes: no reply, an agent error status with its index, or
                // success with the returned binding logged.
                if (result == null)
                {
                    log.Error(string.Format("response is null: Error in sending SNMP request.{0},{1}",
                        remoteHost.ToString(), intJobID.ToString()));
                }
                else if (result.Pdu.ErrorStatus != 0)
                {
                    log.Error(string.Format("SNMP agent returned ErrorStatus {0} on index {1}.{2},{3},{4}",
                        result.Pdu.ErrorStatus,
                        result.Pdu.ErrorIndex,
                        remoteHost.ToString(),
                        intJobID.ToString(),
                        result.Pdu[0].Value.ToString()));
                }
                else
                {
                    log.Info(string.Format("Agent response {0}: {1}",
                        result.Pdu[0].Oid.ToString(), result.Pdu[0].Value.ToString()));
                }

                target.Dispose();
            }
        }

        /// <summary>
        /// Reads the oldest and newest job IDs from the printer with one SNMP v1 Get. It writes
        /// them into the ref arguments only when the reply decodes, and leaves them unchanged
        /// otherwise.
        /// </summary>
        private void GetJobID(string remoteHost, ref int intFirstJobID, ref int intLastestJobID)
        {
            SnmpSharpNet.OctetString community = new SnmpSharpNet.OctetString("public");
            SnmpSharpNet.AgentParameters param = new SnmpSharpNet.AgentParameters(community);
            // Reads use SNMP v1 with the read community given above, while RequestJobID sends its
            // Set over v2c.
            param.Version = SnmpSharpNet.SnmpVersion.Ver1;
            SnmpSharpNet.IpAddress agent = new SnmpSharpNet.IpAddress(remoteHost);
            // Port 161, 2000 ms timeout, one retry.
            SnmpSharpNet.UdpTarget target = new SnmpSharpNet.UdpTarget((System.Net.IPAddress)agent, 161, 2000, 1);

            try
            {
                SnmpSharpNet.Pdu pdu = new SnmpSharpNet.Pdu(SnmpSharpNet.PduType.Get);
                // The order of these two OIDs matters: the reply is read by position, with index 0
                // as the first ID and index 1 as the latest.
                pdu.VbList.Add("1.3.6.1.4.1.1129.2.3.50.1.3.31.1.1.2.1.1");
                pdu.VbList.Add("1.3.6.1.4.1.1129.2.3.50.1.3.31.1.1.3.1.1");

                // This is a direct cast, so a reply of another packet type throws
                // InvalidCastException and goes to the catch below.
                SnmpSharpNet.SnmpV1Packet result = (SnmpSharpNet.SnmpV1Packet)target.Request(pdu, param);

                if (result != null)
                {
                    if (result.Pdu.ErrorStatus != 0)
                    {
                        log.Error(string.Format("Error in SNMP reply. Error {0} index {1} \r\n",
                            result.Pdu.ErrorStatus,
                            result.Pdu.ErrorIndex));
                    }
                    else
                    {
                        // If the agent returns a type other than an octet string, this cast throws
                        // and the catch logs it; both IDs then stay at their incoming values.
                        var tempFirstJobId = (SnmpSharpNet.OctetString)result.Pdu.VbList[0].Value;
                        var tempLatestJobId = (SnmpSharpNet.OctetString)result.Pdu.VbList[1].Value;

                        var first = tempFirstJobId.ToArray();
                        var latest = tempLatestJobId.ToArray();

                        // The device bytes are reversed into host order before decoding. For
                        // example, 00 00 01 2C reads as 300 on a little-endian host.
                        if (Byte_Exchangeme(ref first) == "OK")
                        {
                            intFirstJobID = System.BitConverter.ToInt32(first, 0);
                        }
                        else
                        {
                            log.Error(string.Format("Byte Exchange error, jobId is {0}",
                                result.Pdu.VbList[0].Value.ToString()));
                        }

                        if (Byte_Exchangeme(ref latest) == "OK")
                        {
                            intLastestJobID = System.BitConverter.ToInt32(latest, 0);
                        }
                        else
                        {
                            log.Error(string.Format("Byte Exchange error, jobId is {0}",
                                result.Pdu.VbList[1].Value.ToString()));
                        }
                    }
                }
                else
                {
                    log.Error(
                        string.Format("No response received from SNMP agent,{0}.", remoteHost));
                }
            }
            catch (Exception ex)
            {
                // Closed here and then disposed below on the error path as well.
                target.Close();
                log.Error(string.Format("GetJobID error {0},{1}", remoteHost, ex.Message));
            }

            target.Dispose();
        }

        /// <summary>
        /// Reverses the first four bytes of the array in place and returns "OK", or the exception
        /// message on failure. For example, 01 02 03 04 becomes 04 03 02 01. An array shorter than
        /// four bytes throws on the first read, so it is left unchanged, and bytes after the fourth
        /// are never touched.
        /// </summary>
        private string Byte_Exchangeme(ref byte[] temp_Byte)
        {
            try
            {
                byte Temp_S = temp_Byte[3];
                temp_Byte[3] = temp_Byte[0];
                temp_Byte[0] = Temp_S;
                Temp_S = temp_Byte[2];
                temp_Byte[2] = temp_Byte[1];
                temp_Byte[1] = Temp_S;
                return "OK";
            }
            catch (Exception ex)
            {
                this.log.Error(string.Format("Byte Exchange error,exception is {0}",
                    ex.Message));
                return ex.Message;
            }
        }

        /// <summary>
        /// Reverses the integer's bytes the same way and formats them as four two-digit hex pairs
        /// separated by spaces, matching the trap log's OID2 text. On failure it returns the
        /// exception message instead.
        /// </summary>
        private string Int_Exchangeme(int a)
        {
            try
            {
                byte[] temp_Byte = System.BitConverter.GetBytes(a);
                byte Temp_S = temp_Byte[3];
                temp_Byte[3] = temp_Byte[0];
                temp_Byte[0] = Temp_S;
                Temp_S = temp_Byte[2];
                temp_Byte[2] = temp_Byte[1];
                temp_Byte[1] = Temp_S;
                // For example, 1 on a little-endian host gives bytes 01 00 00 00, which reverse to
                // 00 00 00 01 and format as "00 00 00 01".
                string str=DecimalToHex8(temp_Byte[0].ToString()) + " " + DecimalToHex8(temp_Byte[1].ToString()) + " " + DecimalToHex8(temp_Byte[2].ToString()) + " " + DecimalToHex8(temp_Byte[3].ToString());
                return str;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Formats a decimal string as exactly two uppercase hex digits. For example, "5" gives
        /// "5", padded to "005" and cut to "05", and "255" gives "FF". A value above 255 keeps only
        /// its last two digits, so "256" gives "00". A non-numeric input makes int.Parse throw.
        /// </summary>
        public string DecimalToHex8(string i)
        {
            string str = "";
            str = Convert.ToString(int.Parse(i), 16).ToUpper();
            // The two-zero prefix ensures at least two characters before the last two are taken.
            str = "00" + str;
            str = str.Substring(str.Length - 2, 2);
            return str;
        }
    }
}
