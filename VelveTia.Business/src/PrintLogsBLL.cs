using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Mail;
using VelveTia.Entity;

namespace VelveTia.Business
{
    /// <summary>The users an agent stands for.</summary>
    public static class UserAgentsBLL
    {
        /// <summary>The users whose jobs the agent releases too.</summary>
        public static List<UsersEntity> GetUsersEntitiesWithAgentsByAgentUserId(int agentUserId)
        {
            List<UsersEntity> users = new List<UsersEntity>();
            foreach (int userId in DbHelper.Query("SELECT UserID FROM UserAgents WHERE AgentUserID = @AgentUserID", r => r.Int("UserID"), "@AgentUserID", agentUserId))
            {
                UsersEntity user = UsersBLL.GetUserByID(userId);
                if (user != null)
                    users.Add(user);
            }
            return users;
        }
    }

    /// <summary>The print logs: the printed jobs, and the content images joined to them.</summary>
    public static class PrintLogsBLL
    {
        private const string Select = "SELECT LogID, FunctionGuid, UserName, ImgFileName, RawFileName, SubmitTime FROM PrintLogs ";

        /// <summary>
        /// Whether a DRADEVIO MFP's job is logged already: the printer's job of that device job ID that
        /// finished at that time (a job the device reports again, as it does a duplex job's second side).
        /// </summary>
        public static bool CheckKMDuplexJob(string jobId, string finishTime, string printerName)
        {
            DateTime finished;
            if (!DateTime.TryParse(finishTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out finished))
                return false;
            return DbHelper.First("SELECT COUNT(*) AS N FROM PrintLogs WHERE JobID = @JobID AND PrinterName = @PrinterName AND SubmitTime = @SubmitTime",
                r => r.Int("N"), "@JobID", jobId, "@PrinterName", printerName, "@SubmitTime", finished) > 0;
        }

        /// <summary>The user's latest log at the printer with the function GUID, submitted at the time or before; null when there is none.</summary>
        public static PrintLogsEntity GetPrintLogForDradeVioContent(string printerId, string functionGuid, string userName, DateTime submitTime)
        {
            return DbHelper.First(Select + "WHERE PrinterID = @PrinterID AND FunctionGuid = @FunctionGuid AND UserName = @UserName AND SubmitTime <= @SubmitTime "
                + "ORDER BY SubmitTime DESC",
                r => new PrintLogsEntity
                {
                    LogID = r.Int("LogID"), FunctionGuid = r.Text("FunctionGuid"), User = r.Text("UserName"), ImgFileName = r.Text("ImgFileName"),
                    RawFileName = r.Text("RawFileName"), SubmitTime = (DateTime)r["SubmitTime"]
                },
                "@PrinterID", int.Parse(printerId), "@FunctionGuid", functionGuid, "@UserName", userName, "@SubmitTime", submitTime);
        }

        /// <summary>Writes the log's function GUID and content files.</summary>
        public static void UpdatePrintLog(PrintLogsEntity printLog)
        {
            DbHelper.Execute("UPDATE PrintLogs SET FunctionGuid = @FunctionGuid, ImgFileName = @ImgFileName, RawFileName = @RawFileName WHERE LogID = @LogID",
                "@FunctionGuid", printLog.FunctionGuid, "@ImgFileName", printLog.ImgFileName, "@RawFileName", printLog.RawFileName, "@LogID", printLog.LogID);
        }
    }

    /// <summary>
    /// Mails a user (the address of the user's row) through the SMTP server of the program's
    /// configuration (system.net/mailSettings), from its sender.
    /// </summary>
    public class NotifyHelper
    {
        private readonly string userName;

        public NotifyHelper(string userName)
        {
            this.userName = userName;
        }

        /// <summary>Sends the scanned files as attachments of one mail.</summary>
        public void SendScanFiles(List<string> attachments, string body, string subject)
        {
            UsersEntity user = UsersBLL.GetUserByName(userName);
            if (user == null || string.IsNullOrEmpty(user.UserEmail))
                throw new InvalidOperationException("User " + userName + " has no e-mail address.");
            using (SmtpClient client = new SmtpClient())
            using (MailMessage mail = new MailMessage())
            {
                mail.To.Add(user.UserEmail);
                mail.Subject = subject;
                mail.Body = body;
                foreach (string file in attachments)
                    mail.Attachments.Add(new Attachment(file));
                client.Send(mail);
            }
        }
    }
}
