using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;

// Stand-in for a DRADEVIO (Konica) MFP (a device that can't be had here), continued: the user its panel
// has logged in (by a network card reader's login), and its job log: one record per job the panel ran
// (copy, scan), which a registered job-management application takes as a log file (CreateLogFile,
// GetLogFile, then NotifyGetLogFile drops the records it held).
namespace DradevioMfp
{
    public partial class MfpDevice
    {
        /// <summary>The device's serial number, from its address.</summary>
        public string SerialNumber { get { return "SN" + IPAddress.Replace(".", string.Empty); } }
        /// <summary>The job log: a LogRec element a job.</summary>
        public List<string> JobLogs = new List<string>();
        public int JobLogCapacity = 1000;
        /// <summary>The user logged in at the panel by a network login, or the card waiting for registration.</summary>
        public string PanelUser;
        private int m_LastJobNo;
        private int m_LogFileRecords = -1;

        private MfpMessage AnswerJobs(string operation, MfpMessage request, MfpMessage answer, MfpApplication application)
        {
            if (operation == "NetworkLogin")
            {
                if (application == null || application.ID != request["id"])
                    return Refuse("NotRegistered", "Application " + request["id"] + " No " + request["no"] + " is not registered.");
                PanelUser = request["panelUser"] ?? "card " + request["card"] + " to register";
                return null;
            }
            if (application == null || application.ApplicationType != "4")
                return Refuse("NotRegistered", "No job-management application is registered as No " + request["no"] + ".");
            switch (operation)
            {
                case "CreateLogFile":
                    m_LogFileRecords = JobLogs.Count;
                    return null;
                case "GetLogFile":
                    if (m_LogFileRecords < 0)
                        return Refuse("NoLogFile", "No log file was created.");
                    answer["log"] = "<LogInf>" + string.Concat(JobLogs.GetRange(0, m_LogFileRecords)) + "</LogInf>";
                    return null;
                default: // NotifyGetLogFile
                    if (m_LogFileRecords < 0)
                        return Refuse("NoLogFile", "No log file was created.");
                    JobLogs.RemoveRange(0, m_LogFileRecords);
                    m_LogFileRecords = -1;
                    return null;
            }
        }

        /// <summary>
        /// Logs a job of the user: type 1 copy (pages printed on paper of width x height mm, colour or
        /// black, simplex or duplex), 3 scan (pages read); the job's number.
        /// </summary>
        public int AddJobLog(int type, string user, int pages, bool color, int width, int height, bool duplex)
        {
            lock (this)
            {
                int no = ++m_LastJobNo;
                string finished = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                string page = string.Format("<Size>1</Size><SizeX>{0}</SizeX><SizeY>{1}</SizeY><ColMode>{2}</ColMode><Pg>{3}</Pg>", width, height, color ? 1 : 2, pages);
                string process = type == 3
                    ? "<ScProc><ActInf><StTim>" + finished + "</StTim><FinTim>" + finished + "</FinTim></ActInf><ScPgInf>" + page + "</ScPgInf></ScProc>"
                    : "<PrtProc><CntInf><TotalDup>" + (duplex ? (pages + 1) / 2 : 0) + "</TotalDup></CntInf><ActInf><StTime>" + finished + "</StTime><FinTim>" + finished
                        + "</FinTim><InPg>" + pages + "</InPg><OutSets>1</OutSets><CompPg>" + pages + "</CompPg><CompSets>1</CompSets></ActInf><PrPgInf>" + page + "</PrPgInf></PrtProc>";
                JobLogs.Add(string.Format("<LogRec><JobInf><No>{0:D6}</No><Typ>{1}</Typ><OpeInf><Nam>{2}</Nam></OpeInf>{3}</JobInf></LogRec>",
                    no, type, SecurityElement.Escape(user), process));
                return no;
            }
        }

        /// <summary>An application installed on the device before it starts, "type.major.minor:ID:name", under the next free number.</summary>
        private void Install(string application)
        {
            string[] parts = application.Split(new char[] { ':' }, 3);
            string[] version = parts[0].Split('.');
            MfpMessage refusal = Register(new MfpApplication { ApplicationType = version[0], Major = version[1], Minor = version[2], ID = parts[1], Name = parts[2] }, new MfpMessage());
            if (refusal != null)
                throw new ArgumentException(refusal["description"]);
        }

        private string JobStatus()
        {
            return string.Format("panel user {0}, job log {1} records\n", PanelUser ?? "none", JobLogs.Count);
        }
    }
}
