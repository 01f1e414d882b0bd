/*
 * Plays scripted panel steps: each step is split into words, key=value words become options and
 * the rest names, and the first word picks the action. The first step that throws ends the run
 * with an error line, and the lines shown so far are returned. Send puts the session ID and user
 * into an event's Request field and posts the event to /1/ plus its type name less EventArgs. It
 * throws unless the answer is Ack, then reads the answer into the same event. Scan needs an
 * earlier tickets step and uses the first ticket; job number 42 names its files SCAN000042.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade.DevRequests;

// Stand-in for the scan panel of a DRADEVIO (Konica) MFP (a device that can't be had here): a user's scan
// session at a device of the MFP stand-in, whose requests the MFP sends to the scan application's receive
// port (function 1), from the device's address. Steps:
//   open <user>            the user the MFP logged in starts the application; its first screen shows
//   tickets                the job tickets of the screen
//   scan <file> [pages=<n>] [color=yes]   scans the file (its content is the image) with the first
//                          ticket: sends it, with its job control files (_1.kmcf, _2.kmcf) and the .end
//                          marker, to the FTP folder the application gives, reports the job started and
//                          completed, and logs the job (a job-log record)
//   close                  ends the session
//   pause <file>           makes the file and waits until it is gone (another panel's steps come between)
namespace DradevioMfp
{
    public class ScanPanel
    {
        private readonly MfpDevice m_Device;
        private readonly string m_Server;
        private readonly int m_Port;
        private readonly StringBuilder m_Shown = new StringBuilder();
        private readonly string m_SessionID = Guid.NewGuid().ToString("N");
        private string m_UserName;
        private PanelScreen m_Screen;
        private List<JobTicket> m_Tickets;

        public ScanPanel(MfpDevice device, string server, int port)
        {
            m_Device = device;
            m_Server = server;
            m_Port = port;
        }

        /// <summary>Sends one request or report to the application and returns it with the answer.</summary>
        private T Send<T>(T e) where T : EventArgs
        {
            System.Reflection.FieldInfo field = e.GetType().GetField("Request");
            if (field != null)
            {
                ScanDevRequest request = (ScanDevRequest)field.GetValue(e);
                request.SessionID = m_SessionID;
                request.UserName = m_UserName;
            }
            string name = e.GetType().Name.Substring(0, e.GetType().Name.Length - "EventArgs".Length);
            MfpMessage answer = MfpLink.Post(m_Device.IPAddress, m_Server, m_Port, "/1/" + name, new MfpMessage().Write(string.Empty, e), 300000);
            if (answer == null || answer["result"] != "Ack")
                throw new InvalidOperationException("No scan application answers on " + m_Server + ":" + m_Port + (answer == null ? "." : ": " + answer["description"]));
            answer.ReadInto(string.Empty, e);
            return e;
        }

        public string Run(IEnumerable<string> steps)
        {
            foreach (string step in steps)
            {
                try
                {
                    Run(step.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
                catch (Exception ex)
                {
                    m_Shown.AppendFormat("{0}: error: {1}\n", step, ex.Message);
                    break;
                }
            }
            return m_Shown.ToString();
        }

        private void Run(string[] words)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            List<string> names = new List<string>();
            for (int i = 1; i < words.Length; i++)
            {
                int equals = words[i].IndexOf('=');
                if (equals > 0)
                    values[words[i].Substring(0, equals)] = words[i].Substring(equals + 1);
                else
                    names.Add(words[i]);
            }
            switch (words.Length == 0 ? string.Empty : words[0])
            {
                case "open":
                    if (!Send(new SessionBeginEventArgs()).Response.Result)
                        throw new InvalidOperationException("The application refused the session.");
                    m_UserName = names[0];
                    ApplicationAuthenticateEventArgs login = Send(new ApplicationAuthenticateEventArgs());
                    InitialPanelScreenRequestEventArgs first = Send(new InitialPanelScreenRequestEventArgs());
                    m_Screen = first.Response.Result ? first.Response.PanelScreen : null;
                    m_Shown.AppendFormat("open: {0}, {1}\n", login.Response.Result ? "user " + login.Response.UserName : "refused: " + login.Response.ErrorMessage,
                        m_Screen == null ? "no screen" : "screen " + m_Screen.ID + " \"" + m_Screen.Title + "\"");
                    break;
                case "tickets":
                    JobTicketScreenItemsRequestEventArgs tickets = new JobTicketScreenItemsRequestEventArgs();
                    tickets.Request.ScreenID = m_Screen == null ? string.Empty : m_Screen.ID;
                    Send(tickets);
                    m_Tickets = tickets.Response.Result ? tickets.Response.JobTicketObjects : null;
                    m_Shown.AppendFormat("tickets: {0}\n", m_Tickets == null ? "refused: " + tickets.Response.ErrorMessage
                        : string.Join(", ", m_Tickets.ConvertAll(t => t.ID + " \"" + t.Name + "\" (" + t.ScanSetting.FileType.Default + ", " + t.ScanSetting.Color.Default + ")")));
                    break;
                case "scan":
                    Scan(names[0], int.Parse(values.ContainsKey("pages") ? values["pages"] : "1"), values.ContainsKey("color"));
                    break;
                case "close":
                    Send(new SessionEndEventArgs());
                    m_UserName = null;
                    m_Shown.Append("close: session ended\n");
                    break;
                case "pause":
                    PanelSteps.Pause(names[0]);
                    break;
                default:
                    m_Shown.AppendFormat("{0}: unknown step\n", string.Join(" ", words));
                    break;
            }
        }

        private void Scan(string file, int pages, bool color)
        {
            if (m_Tickets == null || m_Tickets.Count == 0)
                throw new InvalidOperationException("No job ticket to scan with.");
            ImageTransferSettingRequestEventArgs transfer = Send(new ImageTransferSettingRequestEventArgs());
            FtpImageTransferSetting ftp = transfer.Response.Result ? transfer.Response.ImageTransferSetting : null;
            if (ftp == null)
                throw new InvalidOperationException("The application gives no place for the scanned files: " + transfer.Response.ErrorMessage);
            int no = m_Device.AddJobLog(3, m_UserName, pages, color, 210, 297, false);
            JobTicket ticket = m_Tickets[0];
            string name = string.Format("SCAN{0:D6}", no);
            JobStatusNotifyEventArgs started = new JobStatusNotifyEventArgs();
            started.Report = new JobStatusReport { SessionID = m_SessionID, JobID = no.ToString(), UserName = m_UserName, Status = JobStatusType.Started };
            Send(started);
            Upload(ftp, name + (ticket.ScanSetting.FileType.Default == DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.ScanSettings.ScanFileType.Pdf ? ".pdf" : ".tif"), File.ReadAllBytes(file));
            string jobControl = JobControl(no, ticket);
            Upload(ftp, name + "_1.kmcf", Encoding.UTF8.GetBytes(jobControl));
            Upload(ftp, name + "_2.kmcf", Encoding.UTF8.GetBytes(jobControl));
            Upload(ftp, name + ".end", new byte[0]);
            JobStatusNotifyEventArgs completed = new JobStatusNotifyEventArgs();
            completed.Report = new JobStatusReport { SessionID = m_SessionID, JobID = no.ToString(), UserName = m_UserName, Status = JobStatusType.Completed };
            Send(completed);
            m_Shown.AppendFormat("scan {0}: job {1}, sent to ftp://{2}:{3}/{4}/{5}\n", Path.GetFileName(file), no, ftp.Address, ftp.PortNo, ftp.Directory, name);
        }

        /// <summary>The job control file of a scan job: its function, user, device, job (number, ID with the time, result), category, ticket and settings.</summary>
        private string JobControl(int no, JobTicket ticket)
        {
            string time = DateTime.Now.ToString("yyMMddHHmmss");
            return "<JobControl><FunctionVersion><ApplicationType>1</ApplicationType><Major>3</Major><Minor>5</Minor><Special/></FunctionVersion>"
                + "<Session><ID>" + m_SessionID + "</ID></Session>"
                + "<User><ID>" + m_UserName + "</ID><Name>" + System.Security.SecurityElement.Escape(m_UserName) + "</Name></User>"
                + "<DeviceInformation><Name>" + m_Device.ProductName + "</Name><ProductID>" + m_Device.SerialNumber + "</ProductID><MacAddress/></DeviceInformation>"
                + "<JobInformation><JobID><No>" + no + "</No><ID>" + m_Device.SerialNumber.PadRight(12, '0').Substring(0, 12) + time + "</ID></JobID><Result><Status>1</Status></Result></JobInformation>"
                + "<CategoryNode>CAT1</CategoryNode><JobTicket><ID>" + ticket.ID + "</ID></JobTicket>"
                + "<ScanSetting><FileType><Value>" + (int)ticket.ScanSetting.FileType.Default + "</Value></FileType><Resolution><Value>" + (int)ticket.ScanSetting.Resolution.Default
                + "</Value></Resolution><Color><Value>" + (int)ticket.ScanSetting.Color.Default + "</Value></Color></ScanSetting></JobControl>";
        }

        /// <summary>Sends a file to the FTP folder as the setting says (passive or active).</summary>
        private static void Upload(FtpImageTransferSetting ftp, string name, byte[] content)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(string.Format("ftp://{0}:{1}/{2}/{3}", ftp.Address, ftp.PortNo, ftp.Directory, name));
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.UsePassive = ftp.UsePassive;
            request.Credentials = ftp.AllowAnonymous ? new NetworkCredential("anonymous", "mfp@") : new NetworkCredential(ftp.UserName, ftp.UserPassword);
            using (Stream stream = request.GetRequestStream())
                stream.Write(content, 0, content.Length);
            request.GetResponse().Close();
        }
    }
}
