namespace VelveTia.BO
{
    /// <summary>A print job held on the server until its user releases it at a printer.</summary>
    public class PausedPrintJob
    {
        public string JobID { get; set; }
        public string UserName { get; set; }
        public string PrinterIp { get; set; }
        public int PrinterID { get; set; }
    }
}
