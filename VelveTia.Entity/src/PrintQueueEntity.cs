using System;
using VelveTia.BO;

namespace VelveTia.Entity
{
    /// <summary>
    /// A row of the PrintQueue table: a print job held on its print server (VelveTia.BO.PausedPrintJob),
    /// with its title, server, spool image file (on the server; "&amp;" in its name marks a PDF,
    /// "@" an XPS) and colour mode. QUEUE_TYPE "F" marks a follow-me job.
    /// </summary>
    public class PrintQueueEntity : PausedPrintJob
    {
        public string QUEUE_ID
        {
            get { return JobID; }
            set { JobID = value; }
        }

        public int PRINTERID
        {
            get { return PrinterID; }
            set { PrinterID = value; }
        }

        public string DOCUMENT_TITLE { get; set; }
        public string PRINT_SERVER { get; set; }
        public string ImgFileName { get; set; }
        public string COLOR { get; set; }
        public string QUEUE_TYPE { get; set; }
        public DateTime SUBMIT_TIME { get; set; }
    }

    /// <summary>
    /// A row of the PrintLogs table: a printed job and its content image on its server; a DRADEVIO MFP's
    /// job also has its printer, the device's job ID and the function GUID (the spool file's name) that
    /// its content is found by, and its raw content file.
    /// </summary>
    public class PrintLogsEntity
    {
        public int LogID { get; set; }
        public string FunctionGuid { get; set; }
        public string RawFileName { get; set; }
        public string ImgFileName { get; set; }
        public DateTime SubmitTime { get; set; }
        public string User { get; set; }
        public string PrinterServer { get; set; }
        public int ServerID { get; set; }
    }
}
