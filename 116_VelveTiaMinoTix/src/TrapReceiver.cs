/*
 * Listens for SNMP version 1 traps on UDP port 162 on a background thread and turns each trap from
 * a known printer into a job record. For each datagram the receive loop decodes the variable
 * bindings into a TrapDataEntity and a TrapLogHelper row, builds a per-entry page list, inserts
 * the log row and classifies the job from its type codes. A successful card-login operation
 * releases that user's held jobs. Copy, print, fax and scan jobs are priced through IPlugInService
 * proxies and sent back with their costs. The socket is shared: the receive thread creates it and
 * Stop closes it, and any failure while handling one trap is logged before the loop waits for the
 * next datagram.
 */
using VelveTia.BO;
using VelveTia.Common;
using VelveTia.Contracts;
using log4net;
using SnmpSharpNet;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace VelveTia.MinoTix
{
    /// <summary>
    /// Owns one receive thread and its UDP socket; Start must run before Stop has anything to close
    /// or abort.
    /// </summary>
    public class TrapReceiver
    {
        /// <summary>
        /// One logger for the whole class, named after the declaring type.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Runs StartTrapReceiver; set by Start and aborted by Stop.
        /// </summary>
        Thread _threadSocket;
        /// <summary>
        /// Assigned on the receive thread before Bind, so Stop can close it while ReceiveFrom is
        /// blocked; Stop sets it back to null.
        /// </summary>
        Socket _socket;
        /// <summary>
        /// Creates and starts a new receive thread on each call; the socket itself is created
        /// later, inside that thread.
        /// </summary>
        public void Start()
        {
            _threadSocket = new Thread(StartTrapReceiver);
            _threadSocket.Start();
            log.Info("StartTrapReceiver Thread Started!");
        }

        /// <summary>
        /// Closes the socket first, so a blocked ReceiveFrom returns with an exception, then aborts
        /// the thread if it is still alive. Errors from Close are swallowed, and the field is
        /// cleared either way.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_socket != null)
                    _socket.Close();
            }
            catch
            {
            }
            finally
            {
                _socket = null;
            }
            if (_threadSocket != null && _threadSocket.IsAlive)
                _threadSocket.Abort();
            log.Info("StartTrapReceiver Thread Stoped!");
        }

        /// <summary>
        /// Body of the receive thread: bind once, then loop forever, one datagram per pass. Each
        /// pass has its own try/catch, so a malformed trap or a failed service call is logged and
        /// the loop goes on to the next datagram.
        /// </summary>
        void StartTrapReceiver()
        {
            // Assigned to the field before binding, so Stop can close a socket that is still
            // waiting on Bind or ReceiveFrom.
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp); //创建套接字

            // Listens on every local interface on the standard SNMP trap port.
            IPEndPoint localIPEP = new IPEndPoint(IPAddress.Any, 162);
            EndPoint ep = localIPEP;
            try
            {
                // If the port is already taken, the error is logged and the thread ends without
                // receiving anything.
                _socket.Bind(ep);
            }
            catch (SocketException ex)
            {
                log.Error("Can not receive traps on UDP port 162.", ex);
                return;
            }
            _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 0); // 0: no time-out, as Timeout.Infinite, which Mono refuses

            while (true)
            {
                try
                {
                    // A fresh 16384-byte buffer for each datagram; only the first len bytes are
                    // passed on to the decoder.
                    byte[] rec_buffer = new byte[16384];
                    int len = 0;
                    // ReceiveFrom replaces this placeholder with the sender's address.
                    IPEndPoint localIP = new IPEndPoint(IPAddress.Any, 0);  
                    EndPoint ep2 = localIP;
                    try
                    {
                        // Blocks until a datagram arrives, because the receive timeout is zero.
                        len = _socket.ReceiveFrom(rec_buffer, ref ep2);
                    }
                    catch (Exception ex)
                    {
                        log.Error("Socket Receive Error.", ex);
                        // A negative length marks a failed receive, so the parsing block below is
                        // skipped and the loop calls ReceiveFrom again.
                        len = -1;
                    }

                    if (len > 0)
                    {
                        // Only the protocol version is read here; traps of any other version are
                        // logged and then dropped.
                        int version = SnmpPacket.GetProtocolVersion(rec_buffer, len);
                        log.Info(string.Format("SnmpPacket Received Version:{0}", version));
                        if (version == (int)SnmpVersion.Ver1)
                        {
                            SnmpV1TrapPacket pkt = new SnmpV1TrapPacket(); //创建v1Trap包
                            pkt.decode(rec_buffer, len);

                            // The printer is identified by the agent address field inside the v1
                            // PDU, not by the UDP source address.
                            var printer_ip = pkt.Pdu.AgentAddress.ToString();
                            log.Info(string.Format("SnmpPacket Received Printer Ip:{0}", printer_ip));

                            // A proxy is opened for these two lookups and closed straight away;
                            // the later steps open their own proxies.
                            IPlugInService proxy = SvcHepler.GetSvcProxy<IPlugInService>();
                            var printers = proxy.GetPrintersByPrinterType(Constant.PrinterModelSolvimexEb3);
                            var printerName = proxy.GetPrinterNameByPrinterIP(printer_ip);
                            SvcHepler.Close<IPlugInService>(proxy);
                            // The returned dictionary is keyed by printer IP. Traps from IPs
                            // outside that printer type are dropped, and continue goes straight
                            // back to the next receive.
                            if (!printers.ContainsKey(printer_ip))
                            {
                                log.Warn(string.Format("Can not find SolvimexEb3 printer with PrinterIP:{0}", printer_ip));
                                continue;
                            }

                            TrapDataEntity trapData = new TrapDataEntity();
                            TrapLogHelper trapLogHelper = new TrapLogHelper();
                            // Index 1 holds the printer name; every other index matches the last
                            // arc of the OID it came from (for example, the OID ending .32.5 goes
                            // to index 5).
                            trapLogHelper[1] = printerName;

                            if (pkt.Pdu.VbList == null) { log.Error("pkt.Pdu.VbList is null..."); continue; }
                            if (trapLogHelper == null) { log.Error("trapLogHelper is null..."); continue; }

                            // Each binding is matched by its exact OID string, and bindings that
                            // match no case are ignored. If the same OID appears twice, the later
                            // value overwrites the earlier one.
                            foreach (Vb vb in pkt.Pdu.VbList)
                            {
                                log.Debug(" vb.Oid.ToString: " + vb.Oid.ToString());
                                log.Debug(" vb.Oid.value.ToString: " + vb.Value.ToString());
                                switch (vb.Oid.ToString())
                                {
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.2":
                                        trapData.LogID = vb.Value.ToString();
                                        trapLogHelper[2] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.3":
                                        // int.Parse throws on any non-numeric value; that
                                        // exception reaches the outer catch, and the whole trap is
                                        // discarded.
                                        trapData.JobID = int.Parse(vb.Value.ToString());
                                        trapLogHelper[3] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.4":
                                        trapData.UserName = vb.Value.ToString();
                                        trapLogHelper[4] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.5":
                                        // StartTime and EndTime are stored as seconds since
                                        // 1970-01-01; GetDateTime turns EndTime into the submit
                                        // time.
                                        trapData.StartTime = int.Parse(vb.Value.ToString());
                                        trapLogHelper[5] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.6":
                                        trapData.EndTime = int.Parse(vb.Value.ToString());
                                        trapLogHelper[6] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.7":
                                        trapData.JobType = int.Parse(vb.Value.ToString());
                                        trapLogHelper[7] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.8":
                                        trapData.JobSubType = int.Parse(vb.Value.ToString());
                                        trapLogHelper[8] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.10":
                                        trapData.OperateApplication = int.Parse(vb.Value.ToString());
                                        trapLogHelper[10] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.11":
                                        trapData.ResultStatus = int.Parse(vb.Value.ToString());
                                        trapLogHelper[11] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.12":
                                        trapData.ResultCode = int.Parse(vb.Value.ToString());
                                        trapLogHelper[12] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.13":
                                        trapData.FromIPAddress = vb.Value.ToString();
                                        trapLogHelper[13] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.14":
                                        try
                                        {
                                            // The document name is decoded from its raw octets as
                                            // UTF-16 little-endian, so the bytes 0x41 0x00 become
                                            // "A". Any failure leaves the name empty instead of
                                            // aborting the trap.
                                            OctetString octet = new OctetString((OctetString)vb.Value);
                                            trapData.DocumentName = Encoding.Unicode.GetString(octet.ToArray());
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error(ex.Message + "->System.Text.Encoding.Unicode.GetString(octet.ToArray()) exception...");
                                            trapData.DocumentName = "";
                                        }

                                        trapLogHelper[14] = trapData.DocumentName;
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.15":
                                        trapData.OriginalMode = int.Parse(vb.Value.ToString());
                                        trapLogHelper[15] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.16":
                                        trapData.Duplex = int.Parse(vb.Value.ToString());
                                        trapLogHelper[16] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.17":
                                        trapData.OriginalPage = int.Parse(vb.Value.ToString());
                                        trapLogHelper[17] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.18":
                                        trapData.OriginalSize = int.Parse(vb.Value.ToString());
                                        trapLogHelper[18] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.19":
                                        trapData.ColorMode = int.Parse(vb.Value.ToString());
                                        trapLogHelper[19] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.20":
                                        trapData.Resolution = int.Parse(vb.Value.ToString());
                                        trapLogHelper[20] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.21":
                                        trapData.FileFormat = vb.Value.ToString();
                                        trapLogHelper[21] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.39":
                                        trapData.Copies = int.Parse(vb.Value.ToString());
                                        trapLogHelper[39] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.41":
                                        trapData.Nup = int.Parse(vb.Value.ToString());
                                        trapLogHelper[41] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.51":
                                        trapData.FileSize = int.Parse(vb.Value.ToString());
                                        trapLogHelper[51] = vb.Value.ToString();
                                        break;
                                    case "1.3.6.1.4.1.1129.2.3.50.1.3.32.52":
                                        // ValidPrintCount sets how many per-entry groups the loop
                                        // below reads.
                                        trapData.ValidPrintCount = int.Parse(vb.Value.ToString());
                                        trapLogHelper[52] = vb.Value.ToString();
                                        break;
                                }
                            }

                            #region Console Print TrapData
                            // SaveTrapData only writes the decoded fields to the info log.
                            SaveTrapData(trapData);
                            #endregion
                            #region print list
                            List<PrintList> prints = new List<PrintList>();
                            // Each per-entry field has its own block of OIDs, 12 apart. Entry i
                            // uses the last arcs 53+i, 65+i, 77+i, 89+i, 101+i and 113+i, so entry
                            // 2 reads .32.55, .32.67, .32.79, .32.91, .32.103 and .32.115.
                            int basePageNumber = 53;//ex:"1.3.6.1.4.1.1129.2.3.50.1.3.32.53" PrintList Root Key
                            int basePaperSize = 65;//ex:"1.3.6.1.4.1.1129.2.3.50.1.3.32.65" PaperSize
                            int basePaperType = 77;//ex:"1.3.6.1.4.1.1129.2.3.50.1.3.32.77" PaperType
                            int basePaperSourec = 89;//ex:"1.3.6.1.4.1.1129.2.3.50.1.3.32.89" PaperSource
                            int baseColorMode = 101;//ex:"1.3.6.1.4.1.1129.2.3.50.1.3.32.101" ColorMode
                            int baseDuplex = 113;//ex:"1.3.6.1.4.1.1129.2.3.50.1.3.32.113" Duplex
                            string baseVb = "1.3.6.1.4.1.1129.2.3.50.1.3.32.{0}";
                            log.Debug(string.Format("ValidPrintCount={0}", trapData.ValidPrintCount));
                            // With a count of zero or less the loop does not run, and prints stays
                            // empty, which later gives a page total of zero.
                            for (int i = 0; i < trapData.ValidPrintCount; i++)
                            {
                                // Only the page-count binding is checked for a null value; an
                                // entry whose page count is null is skipped entirely, and the
                                // other five fields are read without that check.
                                if (pkt.Pdu.VbList[string.Format(baseVb, basePageNumber + i)].Value == null)
                                {
                                    log.Info(string.Format(baseVb, basePageNumber + i) + "is null.");
                                    continue;
                                }
                                // The raw strings go into the log row at the same indices as their
                                // OID arcs.
                                trapLogHelper[basePageNumber + i] = pkt.Pdu.VbList[string.Format(baseVb, basePageNumber + i)].Value.ToString();
                                trapLogHelper[basePaperSize + i] = pkt.Pdu.VbList[string.Format(baseVb, basePaperSize + i)].Value.ToString();
                                trapLogHelper[basePaperType + i] = pkt.Pdu.VbList[string.Format(baseVb, basePaperType + i)].Value.ToString();
                                trapLogHelper[basePaperSourec + i] = pkt.Pdu.VbList[string.Format(baseVb, basePaperSourec + i)].Value.ToString();
                                trapLogHelper[baseColorMode + i] = pkt.Pdu.VbList[string.Format(baseVb, baseColorMode + i)].Value.ToString();
                                trapLogHelper[baseDuplex + i] = pkt.Pdu.VbList[string.Format(baseVb, baseDuplex + i)].Value.ToString();

                                PrintList print = new PrintList();
                                // The same six values are parsed again as integers for the
                                // PrintList; a non-numeric value throws and ends handling of this
                                // trap.
                                print.Pages = int.Parse(pkt.Pdu.VbList[string.Format(baseVb, basePageNumber + i)].Value.ToString());
                                print.PaperSize = int.Parse(pkt.Pdu.VbList[string.Format(baseVb, basePaperSize + i)].Value.ToString());
                                print.PaperType = int.Parse(pkt.Pdu.VbList[string.Format(baseVb, basePaperType + i)].Value.ToString());
                                print.PaperSource = int.Parse(pkt.Pdu.VbList[string.Format(baseVb, basePaperSourec + i)].Value.ToString());
                                print.ColorMode = int.Parse(pkt.Pdu.VbList[string.Format(baseVb, baseColorMode + i)].Value.ToString());
                                print.Duplex = int.Parse(pkt.Pdu.VbList[string.Format(baseVb, baseDuplex + i)].Value.ToString());

                                prints.Add(print);
                            }
                            // prints is attached to trapData before the billing loop, so the page
                            // doubling done below also changes these same objects.
                            trapData.PrintLists = prints;
                            #endregion

                            try
                            {
                                // A failed log insert is only logged, so classification and
                                // billing still go ahead.
                                trapLogHelper.InsertTrapLog();
                            }
                            catch (Exception ex)
                            {
                                log.Error("TrapLogHelper Insert Error.", ex);
                            }

                            string logType;
                            // JobType 1 maps to C, 2 to P, 3 to S, 5 to 7 to F and 8 to O; any
                            // other value, 4 and 0 included, maps to U.
                            switch (trapData.JobType)//JobType:1 Copier, 2 Printer, 3 Scanner 
                            {
                                case 1:
                                    logType = "C";
                                    break;
                                case 2:
                                    logType = "P";
                                    break;
                                case 3:
                                    logType = "S";
                                    break;
                                case 5:
                                case 6:
                                case 7:
                                    logType = "F";
                                    break;
                                case 8:
                                    logType = "O";
                                    break;
                                default:
                                    logType = "U";
                                    break;
                            }
                            // A JobSubType of 8 forces fax handling. This runs before the U and O
                            // checks, so it also turns those job types into F.
                            if (trapData.JobSubType == 8)
                            {
                                logType = "F";
                            }
                            log.Info(string.Format("LogType:{0}", logType));
                            // Traps of unknown type are logged but never billed.
                            if (logType == "U")
                            {
                                continue;
                            }
                            // Operation traps never reach billing. Only a card-reader login on the
                            // main application with OK status releases jobs for the user named in
                            // the trap at this printer.
                            if (logType == "O")
                            {
                                log.Info(string.Format("Trap Operation,JobSubType={0},OperateApplication={1},ResultStatus={2}", trapData.JobSubType, trapData.OperateApplication, trapData.ResultStatus));
                                //认证发邮件，即自动触发Job释放
                                if (trapData.JobSubType == (int)SolvimexLoginCode.LoginCardReader
                                     && trapData.OperateApplication == (int)SolvimexApplication.Main
                                     && trapData.ResultStatus == (int)SolvimexOperationStatus.OK)
                                {
                                    ReleaseJobByCardLoginInfo(trapData.UserName, printer_ip);
                                }
                                continue;
                            }

                            // Any ResultStatus other than the OK code is recorded as status D.
                            string status = (trapData.ResultStatus == (int)SolvimexOperationStatus.OK) ? "P" : "D";
                            // These trap-level values are only defaults; each pass of the loop
                            // below overwrites paperSize and colorMode from one print entry.
                            string paperSize = GetPaperSize(trapData.OriginalSize);
                            string colorMode = GetColorMode(trapData.ColorMode);
                            // Duplex starts from the trap-level setting. Once it is D, the loop
                            // never turns it back to S.
                            string duplex = (trapData.Duplex == (int)SolvimexOperationDuplex.TwoSide) ? "D" : "S";

                            int colorPages = 0;
                            int monoPages = 0;

                            //处理同时含有大张纸和小张纸的情况，只收大张纸的费用
                            var DistinctPrints = prints.OrderByDescending(print => print.PaperSize);
                            PrintInfo printInfo = new PrintInfo();
                            List<PaperInfo> paperInfo = new List<PaperInfo>();
                            // Copies is passed on from the trap as it stands; it is not multiplied
                            // into the page counts here.
                            printInfo.Copies = trapData.Copies;
                            foreach (var print in DistinctPrints)
                            {
                                colorMode = GetColorMode(print.ColorMode);
                                paperSize = GetPaperSize(print.PaperSize);

                                // An entry can only switch duplex from S to D. With a trap-level S
                                // and entries S, D, S, duplex becomes D at the second entry and
                                // stays D.
                                if (duplex == "S")
                                {
                                    duplex = (print.Duplex == (int)SolvimexOperationDuplex.TwoSide) ? "D" : "S";
                                }

                                // The shared PrintInfo gets the duplex value as it stands after
                                // the latest entry.
                                printInfo.Duplex = duplex;
                                PaperInfo item = new PaperInfo();
                                item.PaperSize = paperSize;
                                item.Color = colorMode;
                                // PagesCount records the page count before any large-paper
                                // doubling, while the colorPages and monoPages totals below use
                                // the doubled count.
                                item.PagesCount = print.Pages;
                                paperInfo.Add(item);

                                // Read again for each entry; if the setting is absent, it defaults
                                // to "Y".
                                string DoubleLargePages = ConfigurationManager.AppSettings["DoubleLargePages"] ?? "Y";

                                IPlugInService proxy2 = SvcHepler.GetSvcProxy<IPlugInService>();
                                // The lookup is done with the paper-size string from GetPaperSize,
                                // so any unlisted code is checked as "UNKNOWN".
                                bool isLargePaper = proxy2.IsLargePaper(paperSize);
                                SvcHepler.Close<IPlugInService>(proxy2);

                                log.Info(string.Format("colorMode=>{0},paperSize=>{1},duplex=>{2},Copies=>{3},isLargePaper=>{4},trapData.ResultCode=>{5}", colorMode, paperSize, duplex, printInfo.Copies, isLargePaper, trapData.ResultCode));
                                //如果是大张，并且参数为Y
                                if (DoubleLargePages == "Y" && isLargePaper != false)
                                {
                                    // When the setting is Y and the service reports large paper,
                                    // the entry counts twice; 3 pages of large paper add 6 to the
                                    // total. This changes the PrintList object itself.
                                    print.Pages = print.Pages * 2;
                                }
                                else
                                {
                                    print.Pages = print.Pages;
                                }
                                // Each entry's pages go to the mono or colour total according to
                                // that entry's own colour code, not the trap-level colour mode.
                                if (colorMode == "M")
                                {
                                    monoPages = monoPages + print.Pages;
                                }
                                else
                                {
                                    colorPages = colorPages + print.Pages;
                                }
                            }
                            printInfo.PaperInfo = paperInfo;

                            //保存日志
                            try
                            {
                                // SubmitTime is EndTime converted from epoch seconds; all the
                                // values logged here are the ones that will be sent.
                                log.Info(string.Format("Save Print Log, UserName={0},PrinterIP={1},LogType={2},Status={3},Duplex={4},ColorPages={5},MonoPages={6},PaperSize={7},Copies={8},documentName={9},SubmitTime={10}", trapData.UserName, printer_ip, logType, status, duplex, colorPages, monoPages, paperSize, trapData.Copies, trapData.DocumentName, GetDateTime(trapData.EndTime)));

                                //总页数为0时，不处理(比如无痕取消打印。还有scan时打印数值，需要处理。)
                                if (colorPages + monoPages == 0)
                                {
                                    //Fax时，为0的情况下，可以进行计费
                                    if (logType != "F" && logType != "S")
                                    {
                                        // A zero page total ends handling here for copy and print
                                        // jobs; fax and scan jobs go on, since their totals are
                                        // worked out differently.
                                        log.Warn("Total Pages was 0, Update Print Log Canceled!");
                                        continue;
                                    }
                                    else
                                    {
                                        // A fax or scan job with zero pages goes on only if both
                                        // ResultStatus and ResultCode are zero.
                                        if (trapData.ResultStatus != 0 || trapData.ResultCode != 0)
                                        {
                                            log.Warn(string.Format("Fax failure, Trapdata.ResultStatus={0},Trapdata.ResultCode={1}", trapData.ResultStatus, trapData.ResultCode));
                                            continue;
                                        }
                                    }
                                }

                                // Scan jobs ignore the print entries: pages, size, duplex and
                                // colour all come from the trap-level fields, and copies is forced
                                // to 1.
                                if (logType == "S")//扫描处理
                                {
                                    trapData.Copies = 1;
                                    paperSize = GetPaperSize(trapData.OriginalSize);
                                    decimal totalCost = 0;
                                    decimal monoCost = 0;
                                    decimal colorCost = 0;
                                    decimal paperCost =0 ;
                                    //总和的逻辑
                                    duplex = (trapData.Duplex == (int)SolvimexOperationDuplex.TwoSide) ? "D" : "S";
                                    string color = GetColorMode(trapData.ColorMode);
                                    // Every original page is counted as either mono or colour;
                                    // with a mono colour code and OriginalPage 5, the counts are
                                    // mono 5 and colour 0.
                                    if (color == "M")
                                    {
                                        colorPages = 0;
                                        monoPages = trapData.OriginalPage;
                                    }
                                    else
                                    {
                                        colorPages = trapData.OriginalPage;
                                        monoPages = 0;
                                    }
                                    log.Info(string.Format("LogType:{0},Copies:{1},PaperSize:{2},Duplex:{3},colorMode:{4},colorPages:{5},monoPages:{6}", logType, trapData.Copies, paperSize, duplex, color, colorPages, monoPages));
                                    // Traps whose end time falls before the configured
                                    // BeginRequestDate are dropped without pricing or sending.
                                    if (IsValidTrapLog(trapData.EndTime))
                                    {
                                        proxy = SvcHepler.GetSvcProxy<IPlugInService>();
                                        // The total comes back as the return value, and the three
                                        // cost parts come back through the out parameters; the
                                        // last argument marks this as a scan.
                                        totalCost = proxy.GetTotalScanMonoColorPaperCost(printer_ip, paperSize, trapData.Copies, duplex, colorPages, monoPages, out monoCost, out colorCost, out paperCost, "S");
                                        log.Info(string.Format("proxy.GetTotalScanMonoColorPaperCost:monoCost=>{0},colorCost=>{1},paperCost=>{2},printerIp=>{3}", monoCost, colorCost, paperCost, printer_ip));
                                        if (trapData.DocumentName == null)
                                        {
                                            log.Info("trapData.DocumentName == null");
                                            trapData.DocumentName = "";
                                        }
                                        SvcHepler.Close<IPlugInService>(proxy);
                                        // FunctionGuid takes at most the first 16 characters of
                                        // the document name, and a shorter name is used whole.
                                        // Scan jobs get a random 32-hex-digit JobID.
                                        JobDetailPlugIn jobDetailPlugIn = new JobDetailPlugIn
                                        {
                                            FunctionGuid = trapData.DocumentName.Length >= 16 ? trapData.DocumentName.Substring(0, 16) : trapData.DocumentName,
                                            JobID = Guid.NewGuid().ToString("N"),
                                            UserName = trapData.UserName,
                                            PrinterIp = printer_ip,
                                            LogType = logType,
                                            Status = status,
                                            Duplex = duplex,
                                            ColorPages = colorPages,
                                            MonoPages = monoPages,
                                            PaperSize = paperSize,
                                            Copies = trapData.Copies,
                                            SubmitTime = GetDateTime(trapData.EndTime),
                                            PlugInJobId = trapData.LogID,
                                        };

                                        // An empty user name is only logged; the job is still
                                        // sent.
                                        if (string.IsNullOrEmpty(jobDetailPlugIn.UserName))
                                        {
                                            log.Info("jobDetailPlugIn.UserName is empty or null");
                                        }

                                        try
                                        {
                                            proxy = SvcHepler.GetSvcProxy<IPlugInService>();
                                            // The result and all four cost figures are sent in one
                                            // call; a failure is logged with the user and JobID,
                                            // and the job is not retried.
                                            proxy.SendJobResultWithCost(jobDetailPlugIn, totalCost, monoCost, colorCost, paperCost);
                                            SvcHepler.Close<IPlugInService>(proxy);
                                            log.Info(string.Format("SendJobResult:{0}", jobDetailPlugIn.GetSerializerJson<JobDetailPlugIn>()));
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error(string.Format("SendJobResultWithCost[{0},{1}] exception:{2}", jobDetailPlugIn.UserName, jobDetailPlugIn.JobID, ex));
                                            SvcHepler.Close<IPlugInService>(proxy);
                                        }
                                    }
                                }
                                else
                                {
                                    // Copy, print and fax jobs reach this branch, gated by the
                                    // same start-date check.
                                    if (IsValidTrapLog(trapData.EndTime))
                                    {
                                        //Print Function
                                        decimal monoCost = 0;
                                        decimal colorCost = 0;
                                        decimal paperCost = 0;
                                        proxy = SvcHepler.GetSvcProxy<IPlugInService>();
                                        
                                        // The price is computed from the per-entry PaperInfo list,
                                        // which holds the undoubled page counts, and from the log
                                        // type.
                                        decimal totalCost = proxy.GetTotalMonoColorPaperCost(printer_ip, printInfo, out monoCost, out colorCost, out paperCost,logType);
                                        foreach (PaperInfo paper in printInfo.PaperInfo)
                                        {
                                            log.Info(string.Format("PaperInfo:PaperSize=>{0},PagesCount=>{1},Color=>{2},Copies=>{3},Duplex=>{4}", paper.PaperSize, paper.PagesCount, paper.Color, printInfo.Copies, printInfo.Duplex));
                                        }
                                        SvcHepler.Close<IPlugInService>(proxy);
                                        log.Info(string.Format("proxy.GetTotalMonoColorPaperCost:monoCost=>{0},colorCost=>{1},paperCost=>{2},printerIp=>{3}", monoCost, colorCost, paperCost, printer_ip));

                                        if (trapData.DocumentName == null)
                                        {
                                            log.Info("trapData.DocumentName == null");
                                            trapData.DocumentName = "";
                                        }

                                        string jobID = string.Empty;

                                        // Copy jobs get the trap's numeric JobID, an underscore
                                        // and a 32-hex-digit GUID, as in "17_" followed by 32 hex
                                        // digits; every other type gets the GUID alone.
                                        if (logType == "C")
                                        {
                                            jobID = string.Format("{0}_{1}", trapData.JobID, Guid.NewGuid().ToString("N"));
                                        }
                                        else
                                        {
                                            jobID = Guid.NewGuid().ToString("N");
                                        }

                                        // Duplex, PaperSize and the page totals are the values
                                        // left by the billing loop: sticky duplex, the size of the
                                        // last sorted entry, and doubled counts.
                                        JobDetailPlugIn jobDetailPlugIn = new JobDetailPlugIn
                                        {
                                            FunctionGuid = trapData.DocumentName.Length >= 16 ? trapData.DocumentName.Substring(0, 16) : trapData.DocumentName,
                                            JobID = jobID,
                                            UserName = trapData.UserName,
                                            PrinterIp = printer_ip,
                                            LogType = logType,
                                            Status = status,
                                            Duplex = duplex,
                                            ColorPages = colorPages,
                                            MonoPages = monoPages,
                                            PaperSize = paperSize,
                                            Copies = trapData.Copies,
                                            SubmitTime = GetDateTime(trapData.EndTime),
                                            PlugInJobId = trapData.LogID,
                                        };

                                        if (string.IsNullOrEmpty(jobDetailPlugIn.UserName))
                                        {
                                            log.Info("jobDetailPlugIn.UserName is empty or null");
                                        }

                                        try
                                        {
                                            proxy = SvcHepler.GetSvcProxy<IPlugInService>();
                                            proxy.SendJobResultWithCost(jobDetailPlugIn, totalCost, monoCost, colorCost, paperCost);
                                            SvcHepler.Close<IPlugInService>(proxy);
                                            log.Info(string.Format("SendJobResult:{0}", jobDetailPlugIn.GetSerializerJson<JobDetailPlugIn>()));
                                        }
                                        catch (Exception ex)
                                        {
                                            log.Error(string.Format("SendJobResultWithCost[{0},{1}] exception:{2}", jobDetailPlugIn.UserName, jobDetailPlugIn.JobID, ex));
                                            SvcHepler.Close<IPlugInService>(proxy);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Covers pricing and sending, so a failure here skips only this
                                // trap.
                                log.Error("Save PrintLog Error.", ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches everything else for this datagram, including parse errors and
                    // service failures, so the receive loop keeps running.
                    log.Error("TrapReceiver Error.", ex);
                }
            }
        }

        /// <summary>
        /// Adds the seconds to midnight on 1970-01-01; 86400 gives 1970-01-02 00:00:00, and the
        /// result carries no time zone.
        /// </summary>
        private DateTime GetDateTime(long second)
        {
            return DateTime.Parse("1970/01/01 00:00:00").AddSeconds(second);
        }

        /// <summary>
        /// Compares whole days since 1970-01-01. A logSec of 1,000,000 is 11.57 days, truncated to
        /// 11; with BeginRequestDate 1970/01/10 (9 days) the result is true. The BeginRequestDate
        /// setting must be present and parsable as a date, or this method throws.
        /// </summary>
        private bool IsValidTrapLog(long logSec)
        {
            DateTime startDate = DateTime.Parse(ConfigurationManager.AppSettings["BeginRequestDate"].ToString());
            TimeSpan ts = startDate - DateTime.Parse("1970/01/01 00:00:00");
            if ((int)TimeSpan.FromSeconds(logSec).TotalDays >= (int)ts.TotalDays)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Despite its name, this only writes every decoded trap field to the info log in a single
        /// line; nothing is stored.
        /// </summary>
        void SaveTrapData(TrapDataEntity trapData)
        {
            string ss = string.Format("logid: {0}, JobID:{1}, UserName:{2}, StartTime:{3}, EndTime:{4}, JobType:{5}, JobSubType:{6}, ResultStatus:{7}, ResultCode:{8}, FromIPAddress:{9},DocumentName:{10},OriginalMode:{11}, Duplex:{12}:OriginalPage:{13}:OriginalSize:{14}:ColorMode:{15}:Resolution:{16}:FileFormat:{17}:Copies:{18}: Nup:{19}, Filesize:{20}, validPrintCount: {21}",
                    trapData.LogID, trapData.JobID, trapData.UserName, trapData.StartTime, trapData.EndTime, trapData.JobType, trapData.JobSubType, trapData.ResultStatus, trapData.ResultCode, trapData.FromIPAddress, trapData.DocumentName, trapData.OriginalMode, trapData.Duplex, trapData.OriginalPage, trapData.OriginalSize, trapData.ColorMode, trapData.Resolution, trapData.FileFormat, trapData.Copies, trapData.Nup, trapData.FileSize, trapData.ValidPrintCount);
            log.Info(ss);
        }

        /// <summary>
        /// Maps the device's numeric paper code to the size string used for pricing; codes with no
        /// case, such as 0, 28 to 32, 34, 35 and anything above 44, give "UNKNOWN".
        /// </summary>
        private string GetPaperSize(int iPaperSize)
        {
            string szResult;

            switch (iPaperSize)
            {
                case 1:
                    szResult = "A3";
                    break;
                case 2:
                    szResult = "A4";
                    break;
                case 3:
                    szResult = "A5";
                    break;
                case 4:
                    szResult = "A6";
                    break;
                case 5:
                    szResult = "B4";
                    break;
                case 6:
                    szResult = "B5";
                    break;
                case 7:
                    szResult = "LETTER";
                    break;
                case 8:
                    szResult = "LEDGER";
                    break;
                case 9:
                    szResult = "LRGAL";
                    break;
                case 10:
                    szResult = "STATEMENT";
                    break;
                case 11:
                    szResult = "COMPUTER";
                    break;
                case 12:
                    szResult = "FOLIO";
                    break;
                case 13:
                    szResult = "13INCHLEGAL";
                    break;
                case 14:
                    szResult = "8.5SQ";
                    break;
                case 15:
                    szResult = "POST CARD";
                    break;
                case 16:
                    szResult = "8K";
                    break;
                case 17:
                    szResult = "16K";
                    break;
                case 18:
                    szResult = "#10";
                    break;
                case 19:
                    szResult = "ENV1";
                    break;
                case 20:
                    szResult = "ENV2";
                    break;
                case 21:
                    szResult = "DL";
                    break;
                case 22:
                    szResult = "C4";
                    break;
                case 23:
                    szResult = "C5";
                    break;
                case 24:
                    szResult = "C6";
                    break;
                case 25:
                    szResult = "MONARCH";
                    break;
                case 26:
                    szResult = "CHO3";
                    break;
                case 27:
                    szResult = "YOU4";
                    break;
                case 33:
                    szResult = "CUSTOM";
                    break;
                case 36:
                    szResult = "3x5";
                    break;
                case 37:
                    szResult = "4x6";
                    break;
                case 38:
                    szResult = "5x7";
                    break;
                case 39:
                    szResult = "8cut";
                    break;
                case 40:
                    szResult = "8x10";
                    break;
                case 41:
                    szResult = "9x13";
                    break;
                case 42:
                    szResult = "10x15";
                    break;
                case 43:
                    szResult = "20x30";
                    break;
                case 44:
                    szResult = "PHOTO CUSTOM";
                    break;
                default:
                    szResult = "UNKNOWN";
                    break;
            }

            return szResult;
        }

        /// <summary>
        /// Codes 0, 1 and 12 mean mono (M); every other code, 2 for example, counts as colour (C).
        /// </summary>
        private string GetColorMode(int iColorMode)
        {
            string szResult;

            switch (iColorMode)
            {
                case 0:
                case 1:
                case 12:
                    szResult = "M";//黑白
                    break;
                default:
                    szResult = "C";//彩色
                    break;
            }

            return szResult;
        }

        /// <summary>
        /// Releases jobs for a user who has just logged in by card at a printer: first the paused
        /// jobs held at this printer, then follow-me jobs chosen by printer group. One proxy serves
        /// every call; an exception here passes up to the receive loop's catch.
        /// </summary>
        private void ReleaseJobByCardLoginInfo(string userName, string printerIp)
        {
            log.Info(string.Format("private void ReleaseJobByCardLoginInfo(userName={0}, printerIp={1})", userName, printerIp));

            IPlugInService proxy = SvcHepler.GetSvcProxy<IPlugInService>();
            List<PausedPrintJob> lst= proxy.GetPausedPrintJobs(userName, printerIp);
            lst.ForEach(q =>
            {
                proxy.ReleasePrintJob(q.JobID);
            });
            // The group id comes back as a comma-separated string, which is split into a list.
            string pgid = proxy.GetPrinterGroupidByPrinterIP(printerIp);
            var pgidlst = GetPrinterGroupsByPropPgroupid(pgid);
            List<PausedPrintJob> plst = new List<PausedPrintJob>();
            // With no groups, the follow-me jobs are looked up by user name alone; otherwise they
            // are limited to the printer ids found for those groups.
            if(pgidlst==null||pgidlst.Count==0)
                plst = proxy.GetFollowMeAndCardReleasePrintJobs(userName);
            else
            {
                // Virtual printer ids for the groups and this printer are tried first; if there
                // are none, the ids of printers in the same groups are used instead.
                List<int> vprolst=proxy.GetVirtualPrinteridsByGrpidlst(pgidlst, printerIp);
                if (vprolst == null || vprolst.Count == 0)
                {
                    var ids = proxy.GetSameprgPrinterIDsByPrgids(pgidlst);
                    plst = proxy.GetFollowMeAndCardReleaseVPrintJobs(userName, ids);
                }
                else
                {
                    plst = proxy.GetFollowMeAndCardReleaseVPrintJobs(userName, vprolst);
                }
            }
            // All the collected follow-me job ids are released to this printer in one call.
            proxy.ReleaseFollowMeJobs(plst.Select(q => q.JobID).ToList(), printerIp);
            SvcHepler.Close<IPlugInService>(proxy);
        }

        /// <summary>
        /// Splits a comma-separated group id string and drops empty pieces, so "3,,7" gives ["3",
        /// "7"]. A null or empty input gives an empty list, never null.
        /// </summary>
        private List<string> GetPrinterGroupsByPropPgroupid(string pgid)
        {
            List<string> pgidlst = new List<string>();
            if (string.IsNullOrEmpty(pgid))
                return pgidlst;
            string[] pid = pgid.Split(',');
            for (int i = 0; i < pid.Length; i++)
            {
                if (!string.IsNullOrEmpty(pid[i]) && pid[i] != ",")
                    pgidlst.Add(pid[i]);
            }
            return pgidlst;
        }
    }
}
