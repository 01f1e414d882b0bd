namespace VelveTia.Common
{
    public static class Constant
    {
        /// <summary>Printer models, as the PrintUsage server files its printers.</summary>
        public const string PrinterModelSolvimexEb2 = "SolvimexEb2";
        public const string PrinterModelSolvimexEb3 = "SolvimexEb3";

        /// <summary>
        /// Settings (OptionBLL.GetDradeVioPort) naming the ports the DradeVio plug-in's servers receive
        /// the DRADEVIO MFPs' requests on.
        /// </summary>
        public const string DradeVioAuthPort = "DradeVioAuthPort";
        public const string DradeVioPullPrintPort = "DradeVioPullPrintPort";
        public const string DradeVioScanPort = "DradeVioScanPort";
        public const string KonicaMiniltaJobManagementPort = "KonicaMiniltaJobManagementPort";

        /// <summary>The setting of the FTP server scans go through: F1 host, F2 user, F3 password.</summary>
        public const string SettingFTPServer = "FTPServer";
    }
}
