using System;

namespace VelveTia.BO
{
    /// <summary>
    /// One finished device job as a plug-in reports it to the PrintUsage server: who ran it, on which
    /// printer, its kind (LogType C copy, P print, S scan, F fax), status (P done, D failed), duplex
    /// (S/D), colour and mono pages, paper size and copies.
    /// </summary>
    public class JobDetail
    {
        public string FunctionGuid { get; set; }
        public string JobID { get; set; }
        public string UserName { get; set; }
        public string PrinterIp { get; set; }
        public string LogType { get; set; }
        public string Status { get; set; }
        public string Duplex { get; set; }
        public int ColorPages { get; set; }
        public int MonoPages { get; set; }
        public string PaperSize { get; set; }
        public int Copies { get; set; }
        public DateTime SubmitTime { get; set; }
    }

    /// <summary>A job detail with the device's own id of the job (the trap's log id).</summary>
    public class JobDetailPlugIn : JobDetail
    {
        public string PlugInJobId { get; set; }
    }
}
