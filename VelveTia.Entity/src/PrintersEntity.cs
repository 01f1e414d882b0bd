namespace VelveTia.Entity
{
    /// <summary>
    /// A row of the Printers table: an MFP, its print server and configuration, the TopAccess
    /// administrator account the site logs in to the MFP with, how users are validated at it
    /// (ValidationMode "MDS" or "LDAP") and the resolution of its job previews.
    /// </summary>
    public class PrintersEntity
    {
        public int PrinterID { get; set; }
        public string PrinterName { get; set; }
        public string PrinterIP { get; set; }
        public int ServerID { get; set; }
        public int ConfigID { get; set; }
        public string TopAccessUserName { get; set; }
        public string TopAccessPassword { get; set; }
        public string ValidationMode { get; set; }
        public int DPI { get; set; }

        /// <summary>For a DRADEVIO MFP: "Y" when its users may log in by card, "Y" when it releases follow-me jobs at login, and the card-ID parser class its card IDs go through.</summary>
        public string IsCardLogin { get; set; }
        public string IsFollowMe { get; set; }
        public string CardIdParser { get; set; }
    }

    /// <summary>A row of the Servers table: a print server; Uda04 is the HTTP port it serves job content on.</summary>
    public class ServersEntity
    {
        public int ServerID { get; set; }
        public string ServerName { get; set; }
        public string Uda04 { get; set; }
        public int ConfigID { get; set; }
    }
}
