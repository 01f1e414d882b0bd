/*
 * Turns dropped job files into fax submissions and keeps three helper services running. A
 * FileSystemWatcher on the inbox folder reacts to "*.end" files: Watcher_Changed waits until the
 * file can be opened, moves it to temp and starts ProcessKMFile on a pool task. ProcessKMFile
 * reads the job id, moves the job's files to temp, and picks a path from the "_2.kmcf" control
 * file: a basic fax sent through the wfApi proxy after AuthenticateUser resolves a user id, or a
 * ticket-driven fax sent through FxFax. Files end up under completed, unauthorized or exception.
 * PollProccessor repeats the same pipeline over the inbox when the backup timer fires, and a
 * 30-second timer restarts stopped helper services.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using WelsaRix.OpenApi.CommonLib;

namespace WelsaRix.OpenApi.Service
{
    public partial class WelsaRixOpenApiService : ServiceBase
    {
        #region private member variables
        /// <summary>
        /// One log4net logger shared by the service, the watcher handlers and the background tasks.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(typeof(WelsaRixOpenApiService));
        /// <summary>
        /// Fires PollProccessor under a lock. CreateWatcher registers it but leaves it disabled, so
        /// polling runs only after something enables it.
        /// </summary>
        private System.Timers.Timer backupTimer = new System.Timers.Timer();
        /// <summary>
        /// Fires every 30 seconds and restarts any helper service that ServiceManager reports as
        /// stopped.
        /// </summary>
        private System.Timers.Timer serviceCheckTimer = new System.Timers.Timer();
        /// <summary>
        /// Watches the inbox for changes to "*.end" files. CreateWatcher sets its path, filter and
        /// handler.
        /// </summary>
        private FileSystemWatcher watcher = new FileSystemWatcher();
        /// <summary>
        /// Root folder for the inbox, temp, completed, unauthorized and exception folders. It is
        /// empty until OnStart reads it from settings, so CreateWatcher and the file handlers
        /// depend on OnStart running first.
        /// </summary>
        private string baseDirectory = string.Empty;

        /// <summary>
        /// Web-service proxy shared by AuthenticateUser and SendBasicFax. Only AuthenticateUser
        /// sets its Url, and both fax paths call it before SendBasicFax.
        /// </summary>
        private FxApi.wfApi api = new FxApi.wfApi();
        #endregion

        #region public methods
        /// <summary>
        /// Sets up logging, the designer components and the Windows event log that OnStop and
        /// StartAllService write to.
        /// </summary>
        public WelsaRixOpenApiService()
        {
            // Loads the log4net settings from the application configuration before anything logs.
            log4net.Config.XmlConfigurator.Configure();
            InitializeComponent();

            // The event source must exist before eventLog1 can write under it, so it is created on
            // first run.
            if (!System.Diagnostics.EventLog.SourceExists("WelsaRix OAPI"))
            {
                System.Diagnostics.EventLog.CreateEventSource("WelsaRix OAPI", "WelsaRix OAPI Service");
            }
            // This must come after InitializeComponent, because eventLog1 is only created there.
            eventLog1.Source = "WelsaRix OAPI";
            eventLog1.Log = "WelsaRix OAPI Service";
        }

        /// <summary>
        /// Starts the helper services and then the inbox watcher and timers.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            StartAllService();
            // baseDirectory has to be set before CreateWatcher, which builds every folder path
            // from it.
            baseDirectory = Properties.Settings.Default.BaseDirectory;

            CreateWatcher();
        }

        /// <summary>
        /// Public wrapper so the same start sequence can be run from a console host, because
        /// OnStart is protected.
        /// </summary>
        public void OnStartConsole(string[] args)
        {
            OnStart(args);
        }

        /// <summary>
        /// Asks the web service to stop the helper services and reports its three status lines to
        /// the event log and the console.
        /// </summary>
        protected override void OnStop()
        {
            FxOpenApiWebservice.OAPIService service = new FxOpenApiWebservice.OAPIService();
            string[] result = new string[3];

            // The code reads indexes 0 to 2, so the call must return at least three strings or an
            // IndexOutOfRangeException is raised.
            result = service.StopAllService();

            // Each status line becomes its own event log entry.
            eventLog1.WriteEntry(result[0]);
            eventLog1.WriteEntry(result[1]);
            eventLog1.WriteEntry(result[2]);

            Console.WriteLine(result[0]);
            Console.WriteLine(result[1]);
            Console.WriteLine(result[2]);
        }
        #endregion

        /// <summary>
        /// Starts processing a job file in place on a pool task, with no readiness wait and no move
        /// to temp.
        /// </summary>
        protected void WatcherFileCreated(object sender, FileSystemEventArgs e)
        {
            // The continuation runs after ProcessKMFile has finished, whether it succeeded or
            // failed, so the "processing..." line is logged at the end of the work.
            Task.Factory.StartNew(() => ProcessKMFile(e.FullPath)).ContinueWith((d) => Log.InfoFormat("[Task-KM] - {0} processing...", e.Name));
        }

        /// <summary>
        /// Processes one job whose ".end" file sits at fullPath. It reads the job id, moves the
        /// matching inbox files to temp, loads the "_2.kmcf" control file and sends either a basic
        /// fax or a ticket-driven fax. Any uncaught error moves the ".end" file and its siblings to
        /// exception.
        /// </summary>
        private void ProcessKMFile(string fullPath)
        {
            // Waits one second before reading the job files.
            Thread.Sleep(1000);

            // The folder name is appended with no separator, so these paths resolve to subfolders
            // only when BaseDirectory ends with a path separator.
            string inbox = this.baseDirectory + "inbox";
            string temp = this.baseDirectory + "temp";
            string unauthorized = this.baseDirectory + "unauthorized";
            string exception = this.baseDirectory + "exception";
            string completed = this.baseDirectory + "completed";

            string kmcfFilePath = fullPath;

            // These hold the values parsed from the control files and passed on to
            // AuthenticateUser and SendBasicFax.
            string mfp = string.Empty;
            string attachment = string.Empty;
            string faxNumber = string.Empty;
            string recpName = string.Empty;
            string welsaRixUser = string.Empty;
            string jobTicket = string.Empty;
            Console.WriteLine("A new .end file has been created!");
            Log.Info("New Job detected: " + kmcfFilePath);
            try
            {
                #region variables
                // The ".end" file is itself XML. Its first Node element gives the value used as
                // mfp, and its first JcfJobID element gives the job id.
                XmlDocument xDoc1 = new XmlDocument();
                xDoc1.Load(kmcfFilePath);
                #endregion

                // If the element is missing, indexing [0] throws and the job goes to the general
                // catch.
                mfp = xDoc1.GetElementsByTagName("Node")[0].InnerText;
                Console.WriteLine("MFP: " + mfp);
                Log.Info("MFP: " + mfp);

                // The job id is the prefix that ties together all the inbox files belonging to
                // this job.
                string jobId = xDoc1.GetElementsByTagName("JcfJobID")[0].InnerText;
                Console.WriteLine("JobId: " + jobId);
                Log.Info("JobId: " + jobId);

                // Bare file names of the job's files. This list drives every later move to temp,
                // unauthorized or completed.
                List<string> files = new List<string>();

                // Collects inbox files whose names start with the job id. ".kmcf" files are
                // skipped here because both control files are added by name just below, which
                // avoids listing them twice.
                foreach (var file in Directory.GetFiles(inbox, jobId + "*.*", SearchOption.TopDirectoryOnly))
                {
                    if (!file.EndsWith(".kmcf", StringComparison.InvariantCultureIgnoreCase))
                        files.Add(Path.GetFileName(file));
                }
                // Both control files are always listed, even if absent. The File.Exists check
                // below skips any that are missing.
                files.Add(jobId + "_1.kmcf");
                files.Add(jobId + "_2.kmcf");

                // Each move is caught separately, so one failed move does not stop the others.
                foreach (string file in files)
                {
                    try
                    {
                        // Only files still present in the inbox are moved. Missing names stay in
                        // the list and fail quietly in the later moves.
                        if (File.Exists(Path.Combine(inbox, file)))
                        {
                            File.Move(inbox + "\\" + file, temp + "\\" + file);
                        }
                    }
                    catch (Exception error)
                    {
                        Log.Error("Error moving " + file + " to Temp: " + error.Message);
                    }
                }
                Log.Info("Begin Parsing KMCF");

                // The second control file describes the scan. Loading it from temp relies on the
                // move above having succeeded.
                XmlDocument xMmControlDoc = new XmlDocument();
                xMmControlDoc.Load(temp + "\\" + jobId + "_2.kmcf");

                // The first FileName element names the scanned document. PathInFolder resolves it
                // inside temp and throws if the name would lead outside that folder.
                XmlNodeList xNlMm = xMmControlDoc.GetElementsByTagName("FileName");
                attachment = PathInFolder(temp, xNlMm[0].InnerText);
                Console.WriteLine("Attachment: " + attachment);
                
                // A JobTicket ID, when present, chooses between the basic fax path and the
                // ticket-driven path below.
                if (xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID") != null)
                {
                    jobTicket = xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID").InnerText;
                    Log.Info("JobTicket: " + jobTicket);
                }

                // Basic path: taken when there is no ticket ID, or when the ID is "JobScanTypeD".
                // Any other ID goes to the ticket-driven branch, which reads "<ticket>.xml" from
                // the inbox.
                if(xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID") == null || jobTicket == "JobScanTypeD")
                {
                    // For "JobScanTypeD" the User/Name value replaces mfp unless it is "public"
                    // (compared case-insensitively), so that user is authenticated instead.
                    if(jobTicket == "JobScanTypeD")
                    {
                        string tmp = xMmControlDoc.SelectSingleNode("//ControlFile2/User/Name").InnerText;
                        // ToLower makes "Public" and "PUBLIC" count as public too.
                        if (tmp.ToLower() != "public")
                        {
                            mfp = tmp;
                            Log.Info("JobScanType-D detected with authenticated user, MFP : " + mfp);
                        }
                    }
                    // Only the bare file name is compared with the moved file names.
                    var fileName = Path.GetFileName(attachment);
                    
                    #region Find attachment on temp folder

                    // If the named document was not among the moved files, the first moved name
                    // containing ".pdf" is used instead. First throws when there is none, which
                    // sends the job to exception.
                    if (files.Where(s => s == fileName).Count() == 0)
                    {
                        var result = files.Where(s => s.Contains(".pdf"));
                        attachment = Path.Combine(temp, result.First());
                    }
                    Log.Info("Attachment: " + attachment);
                    #endregion

                    #region get fax and name
                    // Only the first FaxNumber and the first RecpName element are read.
                    XmlNodeList xNlFax = xMmControlDoc.GetElementsByTagName("FaxNumber");
                    XmlNodeList xNlRecpName = xMmControlDoc.GetElementsByTagName("RecpName");

                    // Control files without a FaxNumber element take the CustomValue route further
                    // down.
                    if (xNlFax.Count > 0)
                    {
                        // The last bracketed part holds the number. For "Sales [5551234]": start
                        // is 6 and end is 14, so recpName is "Sales " (trailing space kept) and
                        // faxNumber is the 7 characters from index 7, "5551234".
                        int faxStartInd = xNlFax[0].InnerText.Trim().LastIndexOf('[');
                        int faxEndInd = xNlFax[0].InnerText.Trim().LastIndexOf(']');

                        // Both brackets must be present. Otherwise the whole trimmed text is used
                        // as the number.
                        if (faxStartInd != -1 && faxEndInd != -1)
                        {                            
                            // The text before the bracket is only a fallback name. A non-empty
                            // RecpName element overrides it.
                            recpName = xNlFax[0].InnerText.Trim().Substring(0, faxStartInd);
                            faxNumber = xNlFax[0].InnerText.Trim().Substring(faxStartInd + 1, faxEndInd - faxStartInd - 1);
                            // This indexes RecpName without a count check, so a missing RecpName
                            // element throws here.
                            if (xNlRecpName[0].InnerText.Trim() != string.Empty)
                            {
                                recpName = xNlRecpName[0].InnerText.Trim();
                            }
                        }
                        else
                        {
                            // With no brackets, the name comes only from RecpName and the fax text
                            // is taken as the number unchanged.
                            recpName = xNlRecpName[0].InnerText.Trim();
                            faxNumber = xNlFax[0].InnerText.Trim();
                        }
                    }
                    else
                    {
                        /* for scan type D */
                        var tmpFaxNo = xMmControlDoc.SelectSingleNode("//ControlFile2/CustomValue").ChildNodes[1].ChildNodes[1].InnerText;
                        var tmpRecpName = xMmControlDoc.SelectSingleNode("//ControlFile2/CustomValue").ChildNodes[1].ChildNodes[3].InnerText;
                        Log.DebugFormat("CustomValue returned- fax:{0}, name:{1}", tmpFaxNo, tmpRecpName);
                        // The number and the name come from the second and fourth children of the
                        // second CustomValue child. Both drop their first character before use, so
                        // an empty value makes Remove throw.
                        faxNumber = tmpFaxNo.Remove(0,1);
                        recpName = tmpRecpName.Remove(0, 1);
                    }

                    Console.WriteLine("Fax Number: " + faxNumber);
                    Log.Info("Fax Number: " + faxNumber);
                    // An empty name falls back to the fax number, so the recipient always has a
                    // label.
                    if (string.IsNullOrEmpty(recpName))
                    {
                        recpName = faxNumber;
                    }
                    Console.WriteLine("Recp Name: " + recpName);
                    Log.Info("Recp Name: " + recpName);
                    #endregion
                    #region try get user id
                    // Returns 0 when the user is unknown or the reply cannot be parsed. Either
                    // case is treated as unauthorized.
                    long uid = AuthenticateUser(mfp);
                    // Unauthorized jobs move their files from temp to unauthorized, and no fax is
                    // sent.
                    if (uid == 0)
                    {
                        foreach (string file in files)
                        {
                            try
                            {
                                File.Move(temp + "\\" + file, unauthorized + "\\" + file);
                            }
                            catch (Exception error)
                            {
                                Console.WriteLine("Error moving " + file + " to unauthorized folder : " + error.Message);
                                Log.Error("Error moving " + file + " to unauthorized folder : " + error.Message);
                            }
                        }
                        // Ends the task for this job. PollProccessor uses continue at this point
                        // instead.
                        return;
                    }
                    #endregion
                    #region send fax
                    // SendBasicFax returns the literal "FAILED" when submission throws, and the id
                    // returned by the service otherwise.
                    string messageId = SendBasicFax(uid, mfp, recpName, faxNumber, attachment);
                    // On failure the files stay in temp, and nothing here moves them anywhere
                    // else.
                    if(!messageId.Equals("FAILED"))
                    {
                        DateTime d = DateTime.Now;
                        string currYear = d.ToString("yyyy");
                        string currMonth = d.ToString("MM");
                        string currDay = d.ToString("dd");

                        // Completed jobs are grouped into one folder per local day, named yyyyMMdd
                        // under completed, and the folder is created on first use.
                        string destinationPath = completed + "\\" + currYear + currMonth + currDay;
                        if (!Directory.Exists(destinationPath))
                        {
                            Directory.CreateDirectory(destinationPath);
                        }

                        // Every listed file is moved, control files included. Names that were
                        // never moved to temp only log errors.
                        foreach (string file in files)
                        {
                            try
                            {
                                File.Move(temp + "\\" + file, destinationPath + "\\" + file);
                            }
                            catch (Exception error)
                            {
                                Console.WriteLine("Error moving " + file + " to completed folder : " + error.Message);
                                Log.Error("Error moving " + file + " to completed folder : " + error.Message);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    // Ticket path: sender, message options and recipients come from "<ticket>.xml"
                    // in the inbox. These locals hold the defaults used until that file is read.
                    string senderUserId = string.Empty;
                    string senderName = string.Empty;
                    string senderCompany = string.Empty;
                    string subject = string.Empty;
                    string notes = string.Empty;
                    string tracking = string.Empty;
                    string billing = string.Empty;
                    // Default priority for this path. PollProccessor's copy uses 50.
                    int priority = 60;
                    string schedule = string.Empty;
                    bool isOnHold = false;
                    bool mss = false;
                    bool msf = false;
                    bool defaultNotification = false;
                    bool defaultCp = false;

                    string notifyEmail = string.Empty;
                    string coverPageName = string.Empty;
                    
                    // The node is known to exist here, because the basic path catches the case
                    // where it is null.
                    jobTicket = xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID").InnerText;
                    // The ticket text becomes part of a file name, so PathInFolder throws if it
                    // would lead outside the inbox or temp folder.
                    string sourceXml = PathInFolder(inbox, jobTicket + ".xml");
                    string tempXml = PathInFolder(temp, jobTicket + ".xml");


                    Log.Info("JobTicketID: " + jobTicket);
                    // When the ticket file is absent this branch does nothing else, so the job's
                    // files stay in temp.
                    if (File.Exists(sourceXml))
                    {
                        Log.Info("WelsaRix KM Control File found : " + sourceXml);
                        // The ticket file is moved to temp before parsing, so it leaves the inbox
                        // even if parsing fails afterwards.
                        File.Move(sourceXml, tempXml);
                        XmlDocument doc = new XmlDocument();
                        doc.Load(tempXml);

                        // Each element is required. A missing one gives a null node, and the job
                        // ends up in the general catch.
                        senderUserId = doc.SelectSingleNode("//UserID").InnerText;
                        senderName = doc.SelectSingleNode("//SenderName").InnerText;
                        senderCompany = doc.SelectSingleNode("//SenderCompany").InnerText;
                        Log.Info("---- Sender Info ----");
                        Log.Info("UserID : " + senderUserId);
                        Log.Info("SenderName : " + senderName);
                        Log.Info("SenderCompany : " + senderCompany);

                        subject = doc.SelectSingleNode("//Subject").InnerText;
                        notes = doc.SelectSingleNode("//Notes").InnerText;
                        tracking = doc.SelectSingleNode("//Tracking").InnerText;
                        billing = doc.SelectSingleNode("//Billing").InnerText;
                        // TryParse sets priority to 0 when it fails, so the default has to be
                        // restored afterwards.
                        if(!int.TryParse(doc.SelectSingleNode("//Priority").InnerText, out priority))
                        {
                            priority = 60;
                        }
                        schedule = doc.SelectSingleNode("//Schedule").InnerText;
                        notifyEmail = doc.SelectSingleNode("//NotifyEmail").InnerText;
                        // bool.Parse accepts only "True" or "False" (case-insensitive, surrounding
                        // whitespace allowed). Any other text throws and sends the job to
                        // exception.
                        defaultCp = bool.Parse(doc.SelectSingleNode("//DefaultCP").InnerText);
                        defaultNotification = bool.Parse(doc.SelectSingleNode("//DefaultNotification").InnerText);
                        mss =  bool.Parse(doc.SelectSingleNode("//MSS").InnerText);
                        msf = bool.Parse(doc.SelectSingleNode("//MSF").InnerText);
                        isOnHold = bool.Parse(doc.SelectSingleNode("//IsOnHold").InnerText);
                        Log.Info("---- Message Details ----");
                        Log.Info("Subject : " + subject);
                        Log.Info("Notes : " + notes);
                        Log.Info("Tracking : " + tracking);
                        Log.Info("Billing : " + billing);
                        Log.Info("Priority : " + priority);
                        Log.Info("Schedule : " + schedule);
                        Log.Info("NotifyEmail : " + notifyEmail);
                        Log.Info("DefaultCoverPage : " + defaultCp.ToString());
                        Log.Info("DefaultNotification : " + defaultNotification.ToString());
                        Log.Info("MSS : " + mss.ToString());
                        Log.Info("MSF : " + msf.ToString());

                        // Order matters: the optional cover page goes first and is flagged
                        // IsMergeDoc, then the scanned document with its temp path.
                        List<AttachDoc> documents = new List<AttachDoc>();
                        coverPageName = doc.SelectSingleNode("//CoverPage").InnerText;

                        // An empty CoverPage element means no cover page is added.
                        if (!string.IsNullOrEmpty(coverPageName))
                        {
                            Log.Info("CoverPage: " + coverPageName); 
                            documents.Add(new AttachDoc()
                            {
                                CoverPageName = coverPageName,
                                IsMergeDoc = true,
                            });
                        }

                        // The scanned document is always added, so the list holds one or two
                        // entries.
                        documents.Add(new AttachDoc()
                        {
                            CoverPageName = xNlMm[0].InnerText,
                            IsMergeDoc = false,
                            CoverPagePath = attachment
                        });

                        if (documents.Count > 0)
                        {
                            Log.Info("---- Attachment found (" + documents.Count + ") ----");
                            foreach (AttachDoc d in documents)
                            {
                                Log.Info("File: " + d.CoverPageName);
                            }
                        }

                        #region create recipient list
                        // One FxRecipient per Recp element, read by position: child 0 is the name,
                        // 1 the company, 2 the fax number and 3 IsRaw. Fewer than four children
                        // makes the indexing throw.
                        List<FxRecipient> recipients = new List<FxRecipient>();

                        // "//Recipients/Recp" matches anywhere in the document. No Recp elements
                        // gives an empty recipient list.
                        foreach(XmlNode node in doc.SelectNodes("//Recipients/Recp"))
                        {
                            recipients.Add(new FxRecipient()
                            {
                                RecipientName = node.ChildNodes[0].InnerText,
                                RecipientCompany = node.ChildNodes[1].InnerText,
                                RecipientFax = node.ChildNodes[2].InnerText,
                                IsRaw = bool.Parse(node.ChildNodes[3].InnerText)
                            });
                            Log.Info("---- Recipient(s) Found ----");
                            Log.Info("Recipient Name: " + node.ChildNodes[0].InnerText);
                            Log.Info("Company Name: " + node.ChildNodes[1].InnerText);
                            Log.Info("FaxNumber: " + node.ChildNodes[2].InnerText);
                            Log.Info("IsRaw : " + node.ChildNodes[3].InnerText);
                        }
                        #endregion

                        #region send fax
                        // The dispatcher URL comes from settings, and a new client is built for
                        // each job.
                        FxFax fxFax = new FxFax(Properties.Settings.Default.FxDispatcherUrl);
                        Log.Info("Sending Fax...");
                        // Send returns the message id as text on success. Anything that does not
                        // parse as a long is treated as an error message.
                        string result = fxFax.Send(senderUserId, senderName, senderCompany, subject, notes, billing, priority, schedule, isOnHold, mss, msf, defaultNotification, defaultCp, documents, recipients, tracking);
                        long messageId = 0;

                        // Example: "1234" parses, so the message counts as submitted. Text such as
                        // "ERROR" goes to the else branch and is logged.
                        if(long.TryParse(result, out messageId))
                        {
                            Log.Info("Message submitted with ID: " + messageId);
                            DateTime d = DateTime.Now;
                            string currYear = d.ToString("yyyy");
                            string currMonth = d.ToString("MM");
                            string currDay = d.ToString("dd");

                            // Same one-folder-per-day layout as the basic path.
                            string destinationPath = completed + "\\" + currYear + currMonth + currDay;
                            if (!Directory.Exists(destinationPath))
                            {
                                Directory.CreateDirectory(destinationPath);
                            }

                            // The ticket XML move sits inside the per-file loop and uses fixed
                            // source and target paths, so it runs once for every listed file.
                            foreach (string file in files)
                            {
                                try
                                {
                                    Log.Info("Moving Temp Files to Completed folder...");
                                    File.Move(temp + "\\" + file, destinationPath + "\\" + file);
                                    File.Move(temp + "\\" + jobTicket + ".xml", destinationPath + "\\" + jobTicket + ".xml");
                                }
                                catch (Exception error)
                                {
                                    Console.WriteLine("Error moving " + file + " to completed folder : " + error.Message);
                                    Log.Error("Error moving " + file + " to completed folder : " + error.Message);
                                }
                            }
                        }
                        else
                        {
                            // A rejected submission is only logged, and the job's files remain in
                            // temp.
                            Log.Info("Error submitting fax : " + result);
                        }
                        #endregion
                    }
                }

            }
            catch (Exception error)
            {
                // Any uncaught error in parsing, moving or sending lands here, and the job's files
                // are moved to exception.
                Console.WriteLine("General Error : " + error.Message);
                Log.Error("General Error : " + error.Message);
                // A failure of this move is not caught, so it ends the task.
                File.Move(fullPath, Path.Combine(exception, Path.GetFileName(fullPath)));

                // The siblings are looked up next to the ".end" file, by its base name plus
                // ".pdf", "_1.kmcf" and "_2.kmcf". When called from Watcher_Changed, that is the
                // temp folder.
                var pdfFile = Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + ".pdf");
                var controlFile1 = Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + "_1.kmcf");
                var controlFile2 = Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + "_2.kmcf");

                if (File.Exists(pdfFile))
                {
                    File.Move(pdfFile, Path.Combine(exception, Path.GetFileName(pdfFile)));
                }
                if (File.Exists(controlFile1))
                {
                    File.Move(controlFile1, Path.Combine(exception, Path.GetFileName(controlFile1)));
                }
                if (File.Exists(controlFile2))
                {
                    File.Move(controlFile2, Path.Combine(exception, Path.GetFileName(controlFile2)));
                }

            }
        }

        /// <summary>
        /// The lock on backupTimer keeps two Elapsed callbacks from running PollProccessor at the
        /// same time.
        /// </summary>
        private void BackupTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            // This locks the timer object itself, and no other shown code takes this lock.
            lock (backupTimer)
            {
                PollProccessor();
            }
        }

        /// <summary>
        /// Starts each of the three helper services that ServiceManager reports as stopped. It
        /// collects one status line per service and always prints all three.
        /// </summary>
        protected void StartAllService()
        {
            Console.WriteLine("begin start services...");
            var tmpRetVal1 = string.Empty; 
            var tmpRetVal2 = string.Empty; 
            var tmpRetVal3 = string.Empty;

            try
            {
                // Each service is checked before being started, so calling this repeatedly does
                // not start a running service again.
                if (!AppCode.ServiceManager.Instance.ScanBrowserRunning())
                {
                    tmpRetVal1 = AppCode.ServiceManager.Instance.StartScanBrowserService();
                    Log.InfoFormat("[ScanBrowserStatus] - {0}", tmpRetVal1);
                    Console.WriteLine("[ScanBrowserStatus] - {0}", tmpRetVal1);
                }
                else { tmpRetVal1 = "Scan Browser Service already running - No action taken"; }

                if (!AppCode.ServiceManager.Instance.PullPrintBrowserRunning())
                {
                    tmpRetVal2 = AppCode.ServiceManager.Instance.StartPullPrintBrowserService();
                    Log.InfoFormat("[PullPrintBrowserStatus] - {0}", tmpRetVal2);
                    Console.WriteLine("[PullPrintBrowserStatus] - {0}", tmpRetVal2);
                }
                else { tmpRetVal2 = "Pull Print Browser Service already running - No action taken"; }

                if (!AppCode.ServiceManager.Instance.NativeTypeDRunning())
                {
                    tmpRetVal3 = AppCode.ServiceManager.Instance.StartNativeTypeDService();
                    Log.InfoFormat("[NativeTypeDStatus] - {0}", tmpRetVal3);
                    Console.WriteLine("[NativeTypeDStatus] - {0}", tmpRetVal3);
                }
                else { tmpRetVal3 = "Native Type-D Service already running -  No action taken"; }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining checks. The status lines gathered so far are
                // still printed by the finally block.
                eventLog1.WriteEntry("[StartAllService]" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                Console.WriteLine("[ERROR] - [StartAllService] - {0}", ex.Message);
                Log.ErrorFormat("[StartAllService] - {0}", ex.Message);
            }
            finally
            {
                // A service that was never reached prints an empty line.
                Console.WriteLine(tmpRetVal1);
                Console.WriteLine(tmpRetVal2);
                Console.WriteLine(tmpRetVal3);
            }
        }

        /// <summary>
        /// Creates the folder tree if it is missing, hooks the watcher to the inbox, and configures
        /// both timers. OnStart must set baseDirectory before this runs.
        /// </summary>
        protected void CreateWatcher()
        {
            // Existing folders are left alone, so repeated starts are harmless.
            if (!Directory.Exists(baseDirectory)) { Directory.CreateDirectory(baseDirectory); }
            if (!Directory.Exists(baseDirectory + "\\inbox")) { Directory.CreateDirectory(baseDirectory + "\\inbox"); }
            if (!Directory.Exists(baseDirectory + "\\temp")) { Directory.CreateDirectory(baseDirectory + "\\temp"); }
            if (!Directory.Exists(baseDirectory + "\\completed")) { Directory.CreateDirectory(baseDirectory + "\\completed"); }
            if (!Directory.Exists(baseDirectory + "\\unauthorized")) { Directory.CreateDirectory(baseDirectory + "\\unauthorized"); }
            if (!Directory.Exists(baseDirectory + "\\exception")) { Directory.CreateDirectory(baseDirectory + "\\exception"); }

            #region watcher
            // Only "*.end" files raise events, so the data and control files arriving alongside
            // them are ignored until their ".end" file appears.
            watcher.Filter = "*.end";
            // No FileName flag is set, so renames into the folder raise nothing. Attribute,
            // write-time or creation-time changes raise Changed, possibly several times for one
            // file.
            watcher.NotifyFilter = NotifyFilters.Attributes |
                                   NotifyFilters.LastWrite |
                                   NotifyFilters.CreationTime;
            // Only Changed is subscribed, and Watcher_Changed handles each event.
            watcher.Changed += new FileSystemEventHandler(Watcher_Changed);
            // The path must be set before EnableRaisingEvents, or enabling throws.
            watcher.Path = Path.Combine(baseDirectory, "inbox");
            watcher.EnableRaisingEvents = true;
            Console.WriteLine("watcher initiated...");
            #endregion

            #region backup
            // 45000 ms is 45 seconds.
            backupTimer.Interval = 45000;
            backupTimer.Elapsed += new ElapsedEventHandler(BackupTimerElapsed);
            // The timer is left disabled here. It only runs once Enabled is set to true or Start
            // is called.
            backupTimer.Enabled = false;
            Log.Info("KM monitor started...false");
            #endregion

            #region service check
            // 30 seconds is 30000 ms.
            serviceCheckTimer.Interval = TimeSpan.FromSeconds(30).TotalMilliseconds;
            serviceCheckTimer.Elapsed += ServiceCheckTimer_Elapsed;
            serviceCheckTimer.Enabled = true;
            Log.InfoFormat("Service check started.");
            Console.WriteLine("service check timer running...");
            #endregion
        }

        /// <summary>
        /// Restarts any helper service that is not running. The timer is stopped while the check
        /// runs, so a slow check cannot overlap the next tick.
        /// </summary>
        private void ServiceCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on pool threads, so without this stop a new tick
            // could start while a check is still running.
            serviceCheckTimer.Stop();
            try
            {
                if (!AppCode.ServiceManager.Instance.NativeTypeDRunning())
                {
                    var tmpRetVal = AppCode.ServiceManager.Instance.StartNativeTypeDService();
                    Log.DebugFormat("NativeD Service check: {0}", tmpRetVal);
                }
                if (!AppCode.ServiceManager.Instance.PullPrintBrowserRunning())
                {
                    var tmpRetVal = AppCode.ServiceManager.Instance.StartPullPrintBrowserService();
                    Log.DebugFormat("Pullprint Service check: {0}", tmpRetVal);
                }
                if (!AppCode.ServiceManager.Instance.ScanBrowserRunning())
                {
                    var tmpRetVal = AppCode.ServiceManager.Instance.StartScanBrowserService();
                    Log.DebugFormat("Scanbrowser Service check: {0}", tmpRetVal);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Service chk error: {0}", ex.Message);
            }
            finally
            {
                // Restarting in finally keeps the checks going even after an exception.
                serviceCheckTimer.Start();
            }
        }

        /// <summary>
        /// Reacts to a change on a "*.end" file. It waits until the file can be opened, moves it to
        /// temp and hands the temp path to ProcessKMFile on a pool task.
        /// </summary>
        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            Log.InfoFormat("watch changed: {0}", e.Name);
            Console.WriteLine("watcher changed. file:{0}", e.Name);
            try
            {
                // One file can raise several Changed events. After the first event moves it to
                // temp, later events find it gone and do nothing.
                if (File.Exists(e.FullPath))
                {
                    // Polls every 500 ms until IsFileReady can open the file, which is while
                    // another process still holds it. There is no upper bound on the wait.
                    while (IsFileReady(e.FullPath) == false)
                    {
                        Thread.Sleep(500);
                    }
                    // The target keeps the same file name, and File.Move throws if temp already
                    // holds a file with that name.
                    var tmpPath = Path.Combine(this.baseDirectory, "temp", e.Name);

                    // Moving the ".end" file out of the inbox means the polling pass will not pick
                    // up the same job again.
                    File.Move(e.FullPath, tmpPath);
                    // The continuation logs after ProcessKMFile returns, whatever its outcome.
                    Task.Factory.StartNew(() => ProcessKMFile(tmpPath)).ContinueWith((d) => Log.InfoFormat("[Task-KM] - {0} processing...", e.Name));
                }
            }
            catch (Exception error)
            {
                Log.ErrorFormat("watch error: {0}", error.Message);
            }
        }

        /// <summary>
        /// Stops the watcher from raising events and disables polling. The service check timer
        /// keeps running.
        /// </summary>
        protected void StopWatcher()
        {
            watcher.EnableRaisingEvents = false;
            backupTimer.Enabled = false;
            Log.Info("KM monitor stopped.");
        }

        /// <summary>
        /// Backup pass over the inbox. It ensures the helper services are running, then processes
        /// every "*.end" file found with the same parse, authenticate and send steps as
        /// ProcessKMFile. The timer is held stopped until the pass ends.
        /// </summary>
        protected void PollProccessor()
        {
            #region setup folders
            // Stopping first keeps the 45-second timer from firing again while a long pass is
            // still running.
            backupTimer.Stop();

            // Each pass also makes sure the helper services are up before any fax is sent.
            StartAllService();

            Thread.Sleep(1000);

            // As in ProcessKMFile, the names are appended with no separator, so BaseDirectory must
            // end with a separator.
            string inbox = this.baseDirectory + "inbox";
            string temp = this.baseDirectory + "temp";
            string unauthorized = this.baseDirectory + "unauthorized";
            string exception = this.baseDirectory + "exception";
            string completed = this.baseDirectory + "completed";

            #endregion
            // These are declared outside the loop and shared by every job in the pass. A value not
            // reassigned for a job keeps what the previous job set.
            string mfp = string.Empty;
            string attachment = string.Empty;
            string faxNumber = string.Empty;
            string recpName = string.Empty;
            string welsaRixUser = string.Empty;
            string jobTicket = string.Empty;
            // The ".end" files are read where they sit in the inbox. Unlike Watcher_Changed, they
            // are not moved to temp first.
            foreach (var li in Directory.GetFiles(inbox, "*.end", SearchOption.TopDirectoryOnly))
            {
                Console.WriteLine("A new .end file has been created!");
                Log.Info("New Job detected: " + li);
                #region Read kmcf file
                try
                {
                    #region variables
                    XmlDocument xDoc1 = new XmlDocument();
                    xDoc1.Load(li);
                    #endregion

                    mfp = xDoc1.GetElementsByTagName("Node")[0].InnerText;
                    Console.WriteLine("MFP: " + mfp);
                    Log.Info("MFP: " + mfp);

                    string jobId = xDoc1.GetElementsByTagName("JcfJobID")[0].InnerText;
                    Console.WriteLine("JobId: " + jobId);
                    Log.Info("JobId: " + jobId);

                    List<string> files = new List<string>();

                    // Unlike ProcessKMFile, this pattern matches names of the form
                    // "<jobId>.<ext>", so "_1"/"_2" names only enter the list through the two
                    // explicit adds below.
                    foreach (var file in Directory.GetFiles(inbox, jobId + ".*", SearchOption.TopDirectoryOnly))
                    {
                        files.Add(Path.GetFileName(file));
                    }
                    // Both control files are listed by name whether or not they exist.
                    files.Add(jobId + "_1.kmcf");
                    files.Add(jobId + "_2.kmcf");

                    // There is no existence check here, so a missing file raises and logs a move
                    // error.
                    foreach (string file in files)
                    {
                        try
                        {
                            File.Move(inbox + "\\" + file, temp + "\\" + file);
                        }
                        catch (Exception error)
                        {
                            Log.Error("Error moving " + file + " to Temp: " + error.Message);
                        }
                    }
                    Log.Info("Begin Parsing KMCF");

                    XmlDocument xMmControlDoc = new XmlDocument();
                    // Loading from temp relies on "_2.kmcf" having moved successfully.
                    xMmControlDoc.Load(temp + "\\" + jobId + "_2.kmcf");

                    XmlNodeList xNlMm = xMmControlDoc.GetElementsByTagName("FileName");
                    attachment = PathInFolder(temp, xNlMm[0].InnerText);
                    Console.WriteLine("Attachment: " + attachment);
                    
                    if (xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID") != null)
                    {
                        jobTicket = xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID").InnerText;
                        Log.Info("JobTicket: " + jobTicket);
                    }

                    // Same split as ProcessKMFile, but this basic path has no fallback attachment
                    // search and no CustomValue route.
                    if (xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID") == null || jobTicket == "JobScanTypeD")
                    {
                        if (jobTicket == "JobScanTypeD")
                        {
                            string tmp = xMmControlDoc.SelectSingleNode("//ControlFile2/User/Name").InnerText;
                            if (tmp.ToLower() != "public")
                            {
                                mfp = tmp;
                                Log.Info("JobScanType-D detected with authenticated user, MFP : " + mfp);
                            }
                        }
                        Log.Info("Attachment: " + attachment);

                        #region get fax and name
                        XmlNodeList xNlFax = xMmControlDoc.GetElementsByTagName("FaxNumber");
                        XmlNodeList xNlRecpName = xMmControlDoc.GetElementsByTagName("RecpName");

                        // Indexes FaxNumber without a count check, so a control file without one
                        // throws into this job's catch.
                        int faxStartInd = xNlFax[0].InnerText.Trim().LastIndexOf('[');
                        int faxEndInd = xNlFax[0].InnerText.Trim().LastIndexOf(']');

                        if (faxStartInd != -1 && faxEndInd != -1)
                        {
                            recpName = xNlFax[0].InnerText.Trim().Substring(0, faxStartInd);
                            faxNumber = xNlFax[0].InnerText.Trim().Substring(faxStartInd + 1, faxEndInd - faxStartInd - 1);
                            if (xNlRecpName[0].InnerText.Trim() != string.Empty)
                            {
                                recpName = xNlRecpName[0].InnerText.Trim();
                            }
                        }
                        else
                        {
                            recpName = xNlRecpName[0].InnerText.Trim();
                            faxNumber = xNlFax[0].InnerText.Trim();
                        }
                        Console.WriteLine("Fax Number: " + faxNumber);
                        Log.Info("Fax Number: " + faxNumber);
                        if (string.IsNullOrEmpty(recpName))
                        {
                            recpName = faxNumber;
                        }
                        Console.WriteLine("Recp Name: " + recpName);
                        Log.Info("Recp Name: " + recpName);
                        #endregion
                        #region try get user id
                        long uid = AuthenticateUser(mfp);
                        // Unknown users move their files to unauthorized and the loop goes on to
                        // the next job.
                        if (uid == 0)
                        {
                            foreach (string file in files)
                            {
                                try
                                {
                                    File.Move(temp + "\\" + file, unauthorized + "\\" + file);
                                }
                                catch (Exception error)
                                {
                                    Console.WriteLine("Error moving " + file + " to unauthorized folder : " + error.Message);
                                    Log.Error("Error moving " + file + " to unauthorized folder : " + error.Message);
                                }
                            }
                            // Skips the send for this job while keeping the rest of the pass.
                            continue;
                        }
                        #endregion
                        #region send fax
                        string messageId = SendBasicFax(uid, mfp, recpName, faxNumber, attachment);
                        // On "FAILED" the files stay in temp.
                        if (!messageId.Equals("FAILED"))
                        {
                            DateTime d = DateTime.Now;
                            string currYear = d.ToString("yyyy");
                            string currMonth = d.ToString("MM");
                            string currDay = d.ToString("dd");

                            string destinationPath = completed + "\\" + currYear + currMonth + currDay;
                            if (!Directory.Exists(destinationPath))
                            {
                                Directory.CreateDirectory(destinationPath);
                            }

                            foreach (string file in files)
                            {
                                try
                                {
                                    File.Move(temp + "\\" + file, destinationPath + "\\" + file);
                                }
                                catch (Exception error)
                                {
                                    Console.WriteLine("Error moving " + file + " to completed folder : " + error.Message);
                                    Log.Error("Error moving " + file + " to completed folder : " + error.Message);
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region read inbox control file
                        string senderUserId = string.Empty;
                        string senderName = string.Empty;
                        string senderCompany = string.Empty;
                        string subject = string.Empty;
                        string notes = string.Empty;
                        string tracking = string.Empty;
                        string billing = string.Empty;
                        // Default priority for the polling path, restored below when parsing
                        // fails.
                        int priority = 50;
                        string schedule = string.Empty;
                        bool isOnHold = false;
                        bool mss = false;
                        bool msf = false;
                        bool defaultNotification = false;
                        bool defaultCp = false;

                        string notifyEmail = string.Empty;
                        string coverPageName = string.Empty;
                        
                        jobTicket = xMmControlDoc.SelectSingleNode("//ControlFile2/JobTicket/ID").InnerText;
                        string sourceXml = PathInFolder(inbox, jobTicket + ".xml");
                        string tempXml = PathInFolder(temp, jobTicket + ".xml");


                        Log.Info("JobTicketID: " + jobTicket);
                        // A missing ticket file leaves the moved files in temp, and the loop goes
                        // on.
                        if (File.Exists(sourceXml))
                        {
                            Log.Info("WelsaRix KM Control File found : " + sourceXml);
                            File.Move(sourceXml, tempXml);
                            XmlDocument doc = new XmlDocument();
                            doc.Load(tempXml);

                            senderUserId = doc.SelectSingleNode("//UserID").InnerText;
                            senderName = doc.SelectSingleNode("//SenderName").InnerText;
                            senderCompany = doc.SelectSingleNode("//SenderCompany").InnerText;
                            Log.Info("---- Sender Info ----");
                            Log.Info("UserID : " + senderUserId);
                            Log.Info("SenderName : " + senderName);
                            Log.Info("SenderCompany : " + senderCompany);

                            subject = doc.SelectSingleNode("//Subject").InnerText;
                            notes = doc.SelectSingleNode("//Notes").InnerText;
                            tracking = doc.SelectSingleNode("//Tracking").InnerText;
                            billing = doc.SelectSingleNode("//Billing").InnerText;
                            if (!int.TryParse(doc.SelectSingleNode("//Priority").InnerText, out priority))
                            {
                                priority = 50;
                            }
                            schedule = doc.SelectSingleNode("//Schedule").InnerText;
                            notifyEmail = doc.SelectSingleNode("//NotifyEmail").InnerText;
                            defaultCp = bool.Parse(doc.SelectSingleNode("//DefaultCP").InnerText);
                            defaultNotification = bool.Parse(doc.SelectSingleNode("//DefaultNotification").InnerText);
                            mss = bool.Parse(doc.SelectSingleNode("//MSS").InnerText);
                            msf = bool.Parse(doc.SelectSingleNode("//MSF").InnerText);
                            isOnHold = bool.Parse(doc.SelectSingleNode("//IsOnHold").InnerText);
                            Log.Info("---- Message Details ----");
                            Log.Info("Subject : " + subject);
                            Log.Info("Notes : " + notes);
                            Log.Info("Tracking : " + tracking);
                            Log.Info("Billing : " + billing);
                            Log.Info("Priority : " + priority);
                            Log.Info("Schedule : " + schedule);
                            Log.Info("NotifyEmail : " + notifyEmail);
                            Log.Info("DefaultCoverPage : " + defaultCp.ToString());
                            Log.Info("DefaultNotification : " + defaultNotification.ToString());
                            Log.Info("MSS : " + mss.ToString());
                            Log.Info("MSF : " + msf.ToString());

                            List<AttachDoc> documents = new List<AttachDoc>();
                            coverPageName = doc.SelectSingleNode("//CoverPage").InnerText;

                            if (!string.IsNullOrEmpty(coverPageName))
                            {
                                Log.Info("CoverPage: " + coverPageName);
                                documents.Add(new AttachDoc()
                                {
                                    CoverPageName = coverPageName,
                                    IsMergeDoc = true,
                                });
                            }

                            // As in ProcessKMFile, the scanned document follows the optional cover
                            // page.
                            documents.Add(new AttachDoc()
                            {
                                CoverPageName = xNlMm[0].InnerText,
                                IsMergeDoc = false,
                                CoverPagePath = attachment
                            });
                            if (documents.Count > 0)
                            {
                                Log.Info("---- Attachment found (" + documents.Count + ") ----");
                                foreach (AttachDoc d in documents)
                                {
                                    Log.Info("File: " + d.CoverPageName);
                                }
                            }

                            #region create recipient list
                            List<FxRecipient> recipients = new List<FxRecipient>();

                            // Recipient children are read by position: name, company, fax and
                            // IsRaw.
                            foreach (XmlNode node in doc.SelectNodes("//Recipients/Recp"))
                            {
                                recipients.Add(new FxRecipient()
                                {
                                    RecipientName = node.ChildNodes[0].InnerText,
                                    RecipientCompany = node.ChildNodes[1].InnerText,
                                    RecipientFax = node.ChildNodes[2].InnerText,
                                    IsRaw = bool.Parse(node.ChildNodes[3].InnerText)
                                });
                                Log.Info("---- Recipient(s) Found ----");
                                Log.Info("Recipient Name: " + node.ChildNodes[0].InnerText);
                                Log.Info("Company Name: " + node.ChildNodes[1].InnerText);
                                Log.Info("FaxNumber: " + node.ChildNodes[2].InnerText);
                                Log.Info("IsRaw : " + node.ChildNodes[3].InnerText);
                            }
                            #endregion

                            #region send fax
                            FxFax fxFax = new FxFax(Properties.Settings.Default.FxDispatcherUrl);
                            Log.Info("Sending Fax...");
                            string result = fxFax.Send(senderUserId, senderName, senderCompany, subject, notes, billing, priority, schedule, isOnHold, mss, msf, defaultNotification, defaultCp, documents, recipients, tracking);
                            long messageId = 0;

                            // Only a numeric reply counts as a submitted message.
                            if (long.TryParse(result, out messageId))
                            {
                                Log.Info("Message submitted with ID: " + messageId);
                                DateTime d = DateTime.Now;
                                string currYear = d.ToString("yyyy");
                                string currMonth = d.ToString("MM");
                                string currDay = d.ToString("dd");

                                string destinationPath = completed + "\\" + currYear + currMonth + currDay;
                                if (!Directory.Exists(destinationPath))
                                {
                                    Directory.CreateDirectory(destinationPath);
                                }

                                foreach (string file in files)
                                {
                                    try
                                    {
                                        File.Move(temp + "\\" + file, destinationPath + "\\" + file);
                                        File.Move(temp + "\\" + jobTicket + ".xml", destinationPath + "\\" + jobTicket + ".xml");
                                    }
                                    catch (Exception error)
                                    {
                                        Console.WriteLine("Error moving " + file + " to completed folder : " + error.Message);
                                        Log.Error("Error moving " + file + " to completed folder : " + error.Message);
                                    }
                                }
                            }
                            else
                            {
                                Log.Info("Error submitting fax : " + result);
                            }
                            #endregion
                        }
                        #endregion
                    }

                }
                catch (Exception error)
                {
                    // Errors are only logged here. Unlike ProcessKMFile, no files are moved to
                    // exception, and the loop goes on to the next ".end" file.
                    Console.WriteLine("General Error : " + error.Message);
                    Log.Error("General Error : " + error.Message);
                }
                #endregion
            }
            // Restarted after the whole pass, so the next pass begins 45 seconds after this one
            // ends.
            backupTimer.Start();
        }

        /// <summary>
        /// Resolves userName to a numeric user id through the wfApi proxy. It returns 0 when the
        /// service replies "USER_NOT_FOUND" or when no UserID can be parsed from the reply.
        /// </summary>
        protected long AuthenticateUser(string userName)
        {
            // The proxy URL is refreshed from settings on each call. SendBasicFax uses the same
            // proxy afterwards without setting it.
            api.Url = Properties.Settings.Default.WelsaRix_OAPI37_Service_fxAPI_wfApi;
            long uid = 0;
            // The reply is either the literal "USER_NOT_FOUND" or an XML string containing a
            // UserID element.
            string welsaRixUser = api.GetUserDetails(2001, userName);
            // The comparison is ordinal and case-sensitive.
            if (welsaRixUser.Equals("USER_NOT_FOUND"))
            {
                uid = 0;
                Console.WriteLine("User " + userName + " is not an authorized user");
                Log.Info("User " + userName + " is not an authorized user");
            }
            else
            {
                try
                {
                    bool hasError = false;
                    XmlDocument xDoc = new XmlDocument();
                    #region try with whole string
                    // First attempt: parse the reply as it is and read the first UserID element.
                    try
                    {
                        xDoc.LoadXml(welsaRixUser);
                        uid = long.Parse(xDoc.GetElementsByTagName("UserID")[0].InnerText);
                        Log.Info("User " + userName + " found");
                        Log.Info("UserID : " + uid.ToString());
                        // hasError becomes true only after the UserID has been parsed. Despite its
                        // name, it marks success and skips the second attempt.
                        hasError = true;
                    }
                    catch (Exception error)
                    {
                        Console.WriteLine("Error Parsing UserID : " + error.Message);
                        Log.Error("Error Parsing UserID : " + error.Message);
                    }
                    #endregion
                    #region try xml without B
                    // Runs only if the first parse failed. It retries with the reply's first
                    // character removed.
                    if (!hasError)
                    {
                        try
                        {
                            // Remove(0,1) throws on an empty reply, which the surrounding catch
                            // logs.
                            xDoc.LoadXml(welsaRixUser.Remove(0,1));
                            uid = long.Parse(xDoc.GetElementsByTagName("UserID")[0].InnerText);
                            Log.Info("User " + userName + " found");
                            Log.Info("UserID : " + uid.ToString());
                            hasError = true;
                        }
                        catch (Exception error)
                        {
                            Console.WriteLine("Error Parsing UserID : " + error.Message);
                            Log.Error("Error Parsing UserID : " + error.Message);
                        }
                    }
                    #endregion
                }
                catch (Exception error)
                {
                    Console.WriteLine("Error Parsing UserID : " + error.Message);
                    Log.Error("Error Parsing UserID : " + error.Message);
                }
                
            }
            // Stays 0 unless one of the two parses succeeded.
            return uid;
        }

        /// <summary>
        /// Sends one file to one recipient through the wfApi proxy. Parallel one-element arrays
        /// describe the recipient, and parallel arrays of length 1 or 2 describe the files, with an
        /// optional cover page from settings placed first. It returns the service's message id, or
        /// "FAILED" if the call throws.
        /// </summary>
        protected string SendBasicFax(long xUserID, string mfp, string recpName, string faxNumber, string attachment)
        {
            string messageId = string.Empty;
            // The recipient arrays are parallel, so index 0 of each describes the same single
            // recipient.
            string[] recpNames = { recpName };
            string[] recpNotes = { string.Empty };
            string[] recpFaxNumbers = { faxNumber };
            bool[] isRaw = { true };
            string[] msgHeaders = { string.Empty };
            string[] msgTags = { string.Empty };
            string[] emailToNotify = { string.Empty };
            bool[] canceled = { false };
            bool[] mergeCp = { false };
            string generatedFile = attachment;
            // FileToByteArray returns null if the file cannot be read, and that null is passed on
            // unchanged.
            byte[] content = FileToByteArray(attachment);
            // The file arrays hold one slot for the attachment, plus one when a cover page is
            // configured.
            int fileLength = 1;
            bool hasCoverPage = false;
            // A cover page is used unless the setting is empty or exactly "none". For example, a
            // value "Standard" makes the arrays length 2: slot 0 is the cover page and slot 1 is
            // the attachment.
            if (Properties.Settings.Default.CoverPageName != "none" && !string.IsNullOrEmpty(Properties.Settings.Default.CoverPageName))
            {
                fileLength += 1;
                hasCoverPage = true;
            }
            string[] coverPageNames = new string[fileLength];
            string[] previewFiles = new string[fileLength];
            object[] contentAsByte = new object[fileLength];
            bool[] metaData = new bool[fileLength];
            // When there is a cover page, slot 0 names it, with a placeholder object as content
            // and metaData true. The attachment moves to slot 1 with its bytes and metaData false.
            if (hasCoverPage)
            {
                coverPageNames[0] = Properties.Settings.Default.CoverPageName;
                previewFiles[0] = string.Empty;
                // The cover page slot carries no file bytes.
                contentAsByte[0] = new object();
                metaData[0] = true;

                coverPageNames[1] = generatedFile;
                previewFiles[1] = string.Empty;
                contentAsByte[1] = content;
                metaData[1] = false;
            }
            else
            {
                coverPageNames[0] = generatedFile;
                previewFiles[0] = string.Empty;
                contentAsByte[0] = content;
                metaData[0] = false;
            }
            try
            {
                // User, sender, the fixed numeric and flag arguments, and all the parallel arrays
                // go to the service in one call.
                messageId = api.SendMessage(xUserID, mfp, string.Empty, "From DradeVio", string.Empty, string.Empty, string.Empty, 60, false, true, true, msgHeaders, msgTags, recpNames, recpNotes, recpFaxNumbers, isRaw, emailToNotify, canceled, mergeCp, coverPageNames, previewFiles, contentAsByte, metaData);


                Console.WriteLine("Message submitted succesfully: " + messageId);
                Log.Info("Message submitted succesfully: " + messageId);
            }
            catch (Exception error)
            {
                Console.WriteLine("Error submitting fax: " + error.Message);
                Log.Error("Error submitting fax: " + error.Message);
                // Callers compare against this exact string to tell failure from a message id.
                messageId = "FAILED";
            }
            return messageId;
        }

        /// <summary>
        /// Returns true when the folder holds no files and no subfolders. A path that does not
        /// exist throws DirectoryNotFoundException.
        /// </summary>
        protected bool IsDirectoryEmpty(string path)
        {
            return !Directory.EnumerateFileSystemEntries(path).Any();
        }

        /// <summary>
        /// Reads a whole file into memory and returns null if opening or reading fails.
        /// </summary>
        public static byte[] FileToByteArray(string fileName)
        {
            byte[] fileContent = null;
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fs);
                // The length is cast to Int32 before ReadBytes, so the file size must fit in an
                // int.
                long byteLength = new System.IO.FileInfo(fileName).Length;
                fileContent = binaryReader.ReadBytes((Int32)byteLength);
                fs.Close();
                fs.Dispose();
                binaryReader.Close();
            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception caught in process: {0}", exp.Message);
                Log.ErrorFormat("Exception caught in process: {0}", exp.Message);
            }
            // Callers receive null after an error, never a partial array.
            return fileContent;
        }

        /// <summary>
        /// Reports whether the file can be opened for reading. It returns false when opening raises
        /// an IOException, for example while another process holds the file exclusively.
        /// </summary>
        private bool IsFileReady(string path)
        {
            bool result = true;
            try
            {
                // Opening and peeking is enough to test access, and the using block closes the
                // handle at once.
                using (StreamReader s = new StreamReader(path))
                {
                    s.Peek();
                }
            }
            catch (IOException)
            {
                // Only IOException counts as not ready. Other exceptions, such as
                // UnauthorizedAccessException, propagate to the caller.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Joins a folder and a file name, and throws InvalidOperationException when the resolved
        /// path lies outside that folder.
        /// </summary>
        private static string PathInFolder(string folder, string fileName)
        {
            // The trailing separator keeps a sibling such as "temp2" from passing the prefix test
            // for "temp".
            string folderFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // This is the string returned, in its unresolved form, as long as it passes the check
            // below.
            string combined = folder + "\\" + fileName;
            // Example: folder "C:\base\temp" and name "..\x.pdf" resolve to "C:\base\x.pdf", which
            // does not start with "C:\base\temp\", so the method throws. The comparison ignores
            // case.
            if (!Path.GetFullPath(combined).StartsWith(folderFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("File name points outside the folder " + folder + ": " + fileName);
            }
            return combined;
        }
    }
}
