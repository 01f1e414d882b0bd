using System.Collections.Generic;
using System.Data;
using VelveTia.Entity;

namespace VelveTia.Business
{
    /// <summary>The MFPs.</summary>
    public static class PrintersBLL
    {
        private const string Select = "SELECT PrinterID, PrinterName, PrinterIP, ServerID, ConfigID, TopAccessUserName, TopAccessPassword, ValidationMode, DPI FROM Printers ";

        private static PrintersEntity Read(IDataRecord r)
        {
            return new PrintersEntity
            {
                PrinterID = r.Int("PrinterID"), PrinterName = r.Text("PrinterName"), PrinterIP = r.Text("PrinterIP"),
                ServerID = r.Int("ServerID"), ConfigID = r.Int("ConfigID"), TopAccessUserName = r.Text("TopAccessUserName"),
                TopAccessPassword = r.Text("TopAccessPassword"), ValidationMode = r.Text("ValidationMode"), DPI = r.Int("DPI")
            };
        }

        public static PrintersEntity GetPrinterByPrinterIP(string printerIp)
        {
            return DbHelper.First(Select + "WHERE PrinterIP = @PrinterIP", Read, "@PrinterIP", printerIp);
        }

        public static PrintersEntity GetPrinterByPrinterID(int printerId)
        {
            return DbHelper.First(Select + "WHERE PrinterID = @PrinterID", Read, "@PrinterID", printerId);
        }
    }

    /// <summary>The print servers.</summary>
    public static class ServersBLL
    {
        private const string Select = "SELECT ServerID, ServerName, Uda04, ConfigID FROM Servers ";

        private static ServersEntity Read(IDataRecord r)
        {
            return new ServersEntity { ServerID = r.Int("ServerID"), ServerName = r.Text("ServerName"), Uda04 = r.Text("Uda04"), ConfigID = r.Int("ConfigID") };
        }

        public static ServersEntity GetServerByServerID(int serverId)
        {
            return DbHelper.First(Select + "WHERE ServerID = @ServerID", Read, "@ServerID", serverId);
        }

        public static ServersEntity GetServerByServerName(string serverName)
        {
            return DbHelper.First(Select + "WHERE ServerName = @ServerName", Read, "@ServerName", serverName);
        }
    }

    /// <summary>The print jobs held on the print servers.</summary>
    public static class PrintQueueBLL
    {
        private const string Select = "SELECT QUEUE_ID, DOCUMENT_TITLE, PRINT_SERVER, PRINTERID, ImgFileName, COLOR, USER_NAME, QUEUE_TYPE, SUBMIT_TIME FROM PrintQueue ";

        private static PrintQueueEntity Read(IDataRecord r)
        {
            return new PrintQueueEntity
            {
                QUEUE_ID = r.Text("QUEUE_ID"), DOCUMENT_TITLE = r.Text("DOCUMENT_TITLE"), PRINT_SERVER = r.Text("PRINT_SERVER"),
                PRINTERID = r.Int("PRINTERID"), ImgFileName = r.Text("ImgFileName"), COLOR = r.Text("COLOR"),
                UserName = r.Text("USER_NAME"), QUEUE_TYPE = r.Text("QUEUE_TYPE"), SUBMIT_TIME = (System.DateTime)r["SUBMIT_TIME"]
            };
        }

        public static PrintQueueEntity GetPrintQueueByID(string queueId)
        {
            return DbHelper.First(Select + "WHERE QUEUE_ID = @QUEUE_ID", Read, "@QUEUE_ID", queueId);
        }

        /// <summary>The user's follow-me jobs (QUEUE_TYPE "F"), oldest first.</summary>
        public static List<PrintQueueEntity> GetFollowMeQueue(string userName)
        {
            return DbHelper.Query(Select + "WHERE USER_NAME = @USER_NAME AND QUEUE_TYPE = 'F' ORDER BY SUBMIT_TIME", Read, "@USER_NAME", userName);
        }
    }
}
