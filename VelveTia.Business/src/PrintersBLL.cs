/*
 * Lookups of printers, servers and queued jobs over DbHelper. Each class keeps one fixed SELECT
 * column list, and its Read method maps each row back into an entity by column name. A lookup by
 * one key returns the first matching row, or null when there is none. PrintQueueBLL also asks a
 * plug-in service proxy to release a user's jobs: it queries the job ids first, calls the service
 * only when there is at least one, and always closes the proxy afterwards.
 */
using System.Collections.Generic;
using System.Data;
using VelveTia.Common;
using VelveTia.Contracts;
using VelveTia.Entity;

namespace VelveTia.Business
{
    /// <summary>The MFPs.</summary>
    public static class PrintersBLL
    {
        /// <summary>
        /// Ends with a space so that a WHERE clause can be appended directly. Every column listed
        /// must exist, since Read looks each one up by name.
        /// </summary>
        private const string Select = "SELECT PrinterID, PrinterName, PrinterIP, ServerID, ConfigID, TopAccessUserName, TopAccessPassword, ValidationMode, DPI, "
            + "IsCardLogin, IsFollowMe, CardIdParser FROM Printers ";

        /// <summary>
        /// IsCardLogin and IsFollowMe are read as text, not as flags, so callers compare strings.
        /// NULL columns become null text or 0.
        /// </summary>
        private static PrintersEntity Read(IDataRecord r)
        {
            return new PrintersEntity
            {
                PrinterID = r.Int("PrinterID"), PrinterName = r.Text("PrinterName"), PrinterIP = r.Text("PrinterIP"),
                ServerID = r.Int("ServerID"), ConfigID = r.Int("ConfigID"), TopAccessUserName = r.Text("TopAccessUserName"),
                TopAccessPassword = r.Text("TopAccessPassword"), ValidationMode = r.Text("ValidationMode"), DPI = r.Int("DPI"),
                IsCardLogin = r.Text("IsCardLogin"), IsFollowMe = r.Text("IsFollowMe"), CardIdParser = r.Text("CardIdParser")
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

        /// <summary>The printer whose network card reader has the address.</summary>
        public static PrintersEntity GetPrinterByCardReaderIP(string cardReaderIp)
        {
            // CardReaderIP is filtered on but not selected, so the entity returned does not carry
            // it.
            return DbHelper.First(Select + "WHERE CardReaderIP = @CardReaderIP", Read, "@CardReaderIP", cardReaderIp);
        }

        public static PrintersEntity GetPrinterByMfpSerialNumber(string serialNumber)
        {
            // MfpSerialNumber is also only filtered on, not read into the entity.
            return DbHelper.First(Select + "WHERE MfpSerialNumber = @MfpSerialNumber", Read, "@MfpSerialNumber", serialNumber);
        }

        /// <summary>The administrator password of the DRADEVIO MFP at the address; "" when there is none.</summary>
        public static string GetKMAdminPasswordByPrinterIP(string printerIp)
        {
            // Selects the one column only. A missing printer and a NULL password both give "".
            return DbHelper.First("SELECT KMAdminPassword FROM Printers WHERE PrinterIP = @PrinterIP", r => r.Text("KMAdminPassword"), "@PrinterIP", printerIp) ?? string.Empty;
        }
    }

    /// <summary>The print servers.</summary>
    public static class ServersBLL
    {
        /// <summary>
        /// Ends with a space for the WHERE clause that follows.
        /// </summary>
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
            // SUBMIT_TIME is cast directly rather than read through the helpers, so a NULL in that
            // column throws InvalidCastException.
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

        /// <summary>The user's jobs of a queue type ("F" follow-me) that the printer at the address shows, oldest first.</summary>
        public static List<PrintQueueEntity> GetFollowMeQueueWithGroup(string userName, string printerIp, string queueType)
        {
            // Filters on user and queue type. ORDER BY SUBMIT_TIME ascending puts the oldest job
            // first.
            return DbHelper.Query(Select + "WHERE USER_NAME = @USER_NAME AND QUEUE_TYPE = @QUEUE_TYPE ORDER BY SUBMIT_TIME", Read,
                "@USER_NAME", userName, "@QUEUE_TYPE", queueType);
        }

        /// <summary>Has the PrintUsage server release the user's jobs held for this printer (other than follow-me jobs) to it.</summary>
        public static void ReleaseCardAuditJob(UsersEntity user, PrintersEntity printer)
        {
            // COALESCE turns a NULL QUEUE_TYPE into '', so jobs with no type are included. A plain
            // <> 'F' would drop them, since comparing NULL gives unknown.
            List<PrintQueueEntity> jobs = DbHelper.Query(Select + "WHERE USER_NAME = @USER_NAME AND PRINTERID = @PRINTERID AND COALESCE(QUEUE_TYPE, '') <> 'F'",
                Read, "@USER_NAME", user.UserName, "@PRINTERID", printer.PrinterID);
            // Each job is released by its own call on the same proxy. The count lets Release skip
            // creating a proxy when there are no jobs.
            Release(plugIn => jobs.ForEach(job => plugIn.ReleasePrintJob(job.QUEUE_ID)), jobs.Count);
        }

        /// <summary>Has the PrintUsage server release the user's follow-me jobs to the printer.</summary>
        public static void ReleaseCardFollowMeJob(UsersEntity user, PrintersEntity printer)
        {
            // Passing "F" keeps only follow-me jobs. All their ids then go to the service in one
            // call, together with the printer address.
            List<string> ids = GetFollowMeQueueWithGroup(user.UserName, printer.PrinterIP, "F").ConvertAll(job => job.QUEUE_ID);
            Release(plugIn => plugIn.ReleaseFollowMeJobs(ids, printer.PrinterIP), ids.Count);
        }

        private static void Release(System.Action<IPlugInService> release, int count)
        {
            // With no jobs, no proxy is created at all.
            if (count == 0)
                return;
            IPlugInService plugIn = SvcHepler.GetSvcProxy<IPlugInService>();
            // The finally block closes the proxy even when a release call throws; the exception
            // still reaches the caller.
            try
            {
                release(plugIn);
            }
            finally
            {
                SvcHepler.Close(plugIn);
            }
        }

        /// <summary>The user's follow-me jobs (QUEUE_TYPE "F"), oldest first.</summary>
        public static List<PrintQueueEntity> GetFollowMeQueue(string userName)
        {
            // 'F' is written into the SQL text rather than passed as a parameter.
            return DbHelper.Query(Select + "WHERE USER_NAME = @USER_NAME AND QUEUE_TYPE = 'F' ORDER BY SUBMIT_TIME", Read, "@USER_NAME", userName);
        }
    }
}
