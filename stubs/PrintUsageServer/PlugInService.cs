// Stand-in for the central PrintUsage server, which is not in the repo: its plug-in service
// (VelveTia.Contracts.IPlugInService) over BasicHttpBinding at http://127.0.0.1:<port>/PlugInService.
// `PrintUsageServer.exe <dataFolder> [port] [contentPort] [connection=<PrintUsage database connection string>]`
// (port 8116 by default; ContentServer.cs). Given the PrintUsage database, a held job that is released or
// denied leaves its PrintQueue rows, as the print server that prints or deletes it does. The data folder holds:
// - printers.txt, one printer a line, tab-separated: IP, name, model (SolvimexEb2/SolvimexEb3),
//   printer groups (comma-separated, may be empty), price of a mono page, of a colour page, of a sheet;
//   a printer's id is its line number (from 1);
// - heldjobs.txt, the held print jobs, tab-separated: job id, user, printer IP, follow-me (1) or not (0);
// - accounts.txt, the user accounts, tab-separated: user id, name, card id, password, role;
// - settings.txt, the server's settings (name=value; the plug-in service saves them there);
// - swipes.txt, cards swiped at printers' card readers, tab-separated: printer IP, card id;
// and the server writes jobs.txt (every job result it is sent, with its cost), released.txt (every
// held job released, with the printer it was released at), denied.txt (every held job deleted, with
// the reason) and bindings.txt (a card bound to a user: user id, card id).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using VelveTia.BO;
using VelveTia.Common;
using VelveTia.Contracts;

namespace PrintUsageServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class PlugInService : IPlugInService
    {
        private static readonly string[] LargePapers = { "A3", "B4", "LEDGER", "8K", "13INCHLEGAL" };
        private readonly string folder, connection;

        public PlugInService(string folder, string connection = null)
        {
            this.folder = folder;
            this.connection = connection;
        }

        /// <summary>Takes the job out of the PrintUsage database's print queue (when the server was given the database).</summary>
        private void Dequeue(string jobId)
        {
            if (connection == null)
                return;
            using (SqlConnection db = new SqlConnection(connection))
            using (SqlCommand command = new SqlCommand("DELETE FROM PrintQueue WHERE QUEUE_ID = @QUEUE_ID", db))
            {
                command.Parameters.AddWithValue("@QUEUE_ID", jobId);
                db.Open();
                command.ExecuteNonQuery();
            }
        }

        private class Printer
        {
            public int Id;
            public string Ip, Name, Model;
            public string[] Groups;
            public decimal MonoPrice, ColorPrice, SheetPrice;
        }

        private List<Printer> Printers()
        {
            List<Printer> printers = new List<Printer>();
            string[] lines = File.Exists(Path.Combine(folder, "printers.txt")) ? File.ReadAllLines(Path.Combine(folder, "printers.txt")) : new string[0];
            for (int i = 0; i < lines.Length; i++)
            {
                string[] f = lines[i].Split('\t');
                if (f.Length < 7)
                    continue;
                printers.Add(new Printer
                {
                    Id = i + 1, Ip = f[0], Name = f[1], Model = f[2],
                    Groups = f[3].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                    MonoPrice = decimal.Parse(f[4], CultureInfo.InvariantCulture),
                    ColorPrice = decimal.Parse(f[5], CultureInfo.InvariantCulture),
                    SheetPrice = decimal.Parse(f[6], CultureInfo.InvariantCulture)
                });
            }
            return printers;
        }

        private Printer PrinterAt(string ip)
        {
            return Printers().FirstOrDefault(p => p.Ip == ip);
        }

        public Dictionary<string, string> GetPrintersByPrinterType(string printerType)
        {
            return Printers().Where(p => p.Model == printerType).ToDictionary(p => p.Ip, p => p.Name);
        }

        public string GetPrinterNameByPrinterIP(string printerIp)
        {
            Printer p = PrinterAt(printerIp);
            return p == null ? string.Empty : p.Name;
        }

        public Hashtable GetMFPPrinterNameAndIp()
        {
            Hashtable table = new Hashtable();
            foreach (Printer p in Printers())
                table[p.Ip] = p.Name;
            return table;
        }

        public void SendJobResult(JobDetailPlugIn jobDetail)
        {
            Record(jobDetail, null);
        }

        public void SendJobResultWithCost(JobDetailPlugIn jobDetail, decimal totalCost, decimal monoCost, decimal colorCost, decimal paperCost)
        {
            Record(jobDetail, string.Format(CultureInfo.InvariantCulture, "cost={0} mono={1} color={2} paper={3}", totalCost, monoCost, colorCost, paperCost));
        }

        private void Record(JobDetailPlugIn job, string cost)
        {
            string line = job.GetSerializerJson<JobDetailPlugIn>() + (cost == null ? "" : "\t" + cost);
            File.AppendAllText(Path.Combine(folder, "jobs.txt"), line + Environment.NewLine);
            Console.WriteLine("job result: " + line);
        }

        public bool IsLargePaper(string paperSize)
        {
            return LargePapers.Contains((paperSize ?? "").ToUpperInvariant());
        }

        /// <summary>Pages times copies at the printer's mono and colour prices, plus the sheets (halved for duplex).</summary>
        public decimal GetTotalMonoColorPaperCost(string printerIp, PrintInfo printInfo, out decimal monoCost, out decimal colorCost, out decimal paperCost, string logType)
        {
            int mono = 0, color = 0;
            foreach (PaperInfo paper in printInfo.PaperInfo ?? new List<PaperInfo>())
            {
                if (paper.Color == "M")
                    mono += paper.PagesCount;
                else
                    color += paper.PagesCount;
            }
            return Cost(printerIp, printInfo.Copies, printInfo.Duplex, color, mono, logType, out monoCost, out colorCost, out paperCost);
        }

        public decimal GetTotalScanMonoColorPaperCost(string printerIp, string paperSize, int copies, string duplex, int colorPages, int monoPages, out decimal monoCost, out decimal colorCost, out decimal paperCost, string logType)
        {
            return Cost(printerIp, copies, duplex, colorPages, monoPages, logType, out monoCost, out colorCost, out paperCost);
        }

        private decimal Cost(string printerIp, int copies, string duplex, int colorPages, int monoPages, string logType, out decimal monoCost, out decimal colorCost, out decimal paperCost)
        {
            Printer p = PrinterAt(printerIp);
            if (p == null)
                throw new FaultException("Unknown printer " + printerIp);
            copies = Math.Max(copies, 1);
            monoCost = monoPages * copies * p.MonoPrice;
            colorCost = colorPages * copies * p.ColorPrice;
            int pages = (monoPages + colorPages) * copies;
            // Scans use no paper.
            paperCost = logType == "S" ? 0 : (duplex == "D" ? (pages + 1) / 2 : pages) * p.SheetPrice;
            return monoCost + colorCost + paperCost;
        }

        private class HeldJob
        {
            public string Id, User, PrinterIp;
            public bool FollowMe;
        }

        private List<HeldJob> HeldJobs()
        {
            string path = Path.Combine(folder, "heldjobs.txt");
            HashSet<string> released = new HashSet<string>(File.Exists(Path.Combine(folder, "released.txt"))
                ? File.ReadAllLines(Path.Combine(folder, "released.txt")).Select(l => l.Split('\t')[0]) : new string[0]);
            return (File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                .Select(l => l.Split('\t')).Where(f => f.Length >= 4 && !released.Contains(f[0]))
                .Select(f => new HeldJob { Id = f[0], User = f[1], PrinterIp = f[2], FollowMe = f[3] == "1" }).ToList();
        }

        private static PausedPrintJob ToPaused(HeldJob job, List<Printer> printers)
        {
            Printer p = printers.FirstOrDefault(x => x.Ip == job.PrinterIp);
            return new PausedPrintJob { JobID = job.Id, UserName = job.User, PrinterIp = job.PrinterIp, PrinterID = p == null ? 0 : p.Id };
        }

        public List<PausedPrintJob> GetPausedPrintJobs(string userName, string printerIp)
        {
            List<Printer> printers = Printers();
            return HeldJobs().Where(j => !j.FollowMe && j.User == userName && j.PrinterIp == printerIp).Select(j => ToPaused(j, printers)).ToList();
        }

        public void ReleasePrintJob(string jobID)
        {
            HeldJob job = HeldJobs().FirstOrDefault(j => j.Id == jobID);
            if (job != null)
                Release(job.Id, job.PrinterIp);
        }

        private void Release(string jobId, string printerIp)
        {
            Dequeue(jobId);
            File.AppendAllText(Path.Combine(folder, "released.txt"), jobId + "\t" + printerIp + Environment.NewLine);
            Console.WriteLine("released job " + jobId + " at " + printerIp);
        }

        public string GetPrinterGroupidByPrinterIP(string printerIp)
        {
            Printer p = PrinterAt(printerIp);
            return p == null ? string.Empty : string.Join(",", p.Groups);
        }

        public List<PausedPrintJob> GetFollowMeAndCardReleasePrintJobs(string userName)
        {
            List<Printer> printers = Printers();
            return HeldJobs().Where(j => j.FollowMe && j.User == userName).Select(j => ToPaused(j, printers)).ToList();
        }

        /// <summary>This server keeps no virtual printers.</summary>
        public List<int> GetVirtualPrinteridsByGrpidlst(List<string> groupIds, string printerIp)
        {
            return new List<int>();
        }

        public List<int> GetSameprgPrinterIDsByPrgids(List<string> groupIds)
        {
            return Printers().Where(p => p.Groups.Intersect(groupIds).Any()).Select(p => p.Id).ToList();
        }

        public List<PausedPrintJob> GetFollowMeAndCardReleaseVPrintJobs(string userName, List<int> printerIds)
        {
            return GetFollowMeAndCardReleasePrintJobs(userName).Where(j => printerIds.Contains(j.PrinterID)).ToList();
        }

        public void ReleaseFollowMeJobs(List<string> jobIds, string printerIp)
        {
            foreach (string id in jobIds)
                Release(id, printerIp);
        }

        public void DenyPrintQueues(List<string> jobIds, string reason)
        {
            foreach (string id in jobIds)
            {
                Dequeue(id);
                File.AppendAllText(Path.Combine(folder, "denied.txt"), id + "\t" + reason + Environment.NewLine);
                Console.WriteLine("denied job " + id + ": " + reason);
            }
        }

        /// <summary>Binds the card swiped last at the printer to the user.</summary>
        public bool CardBinding(string printerIp, int userId)
        {
            string path = Path.Combine(folder, "swipes.txt");
            string[] swipe = (File.Exists(path) ? File.ReadAllLines(path) : new string[0]).Select(l => l.Split('\t')).LastOrDefault(f => f.Length >= 2 && f[0] == printerIp);
            if (swipe == null)
                return false;
            File.AppendAllText(Path.Combine(folder, "bindings.txt"), userId + "\t" + swipe[1] + Environment.NewLine);
            return true;
        }

        private Dictionary<string, string> Settings()
        {
            string path = Path.Combine(folder, "settings.txt");
            return (File.Exists(path) ? File.ReadAllLines(path) : new string[0]).Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }

        private string Setting(string name)
        {
            string value;
            return Settings().TryGetValue(name, out value) ? value : string.Empty;
        }

        private void SaveSetting(string name, string value)
        {
            Dictionary<string, string> settings = Settings();
            settings[name] = value;
            File.WriteAllLines(Path.Combine(folder, "settings.txt"), settings.Select(kv => kv.Key + "=" + kv.Value).ToArray());
        }

        public string GetOpenLdapAddress()
        {
            return Setting("OpenLdapAddress");
        }

        public bool NeedChangeCardID()
        {
            return Setting("NeedChangeCardID") == "Y";
        }

        public void SaveOpenLdapAddress(string address, bool needChangeCardId)
        {
            SaveSetting("OpenLdapAddress", address);
            SaveSetting("NeedChangeCardID", needChangeCardId ? "Y" : "N");
        }

        public bool UserNameBaseOnMFP()
        {
            return Setting("UserNameBaseOnMFP") == "Y";
        }

        public void SaveUserNameBaseOnMFP(bool userNameBaseOnMfp)
        {
            SaveSetting("UserNameBaseOnMFP", userNameBaseOnMfp ? "Y" : "N");
        }

        private List<string[]> Accounts()
        {
            string path = Path.Combine(folder, "accounts.txt");
            return (File.Exists(path) ? File.ReadAllLines(path) : new string[0]).Select(l => l.Split('\t')).Where(f => f.Length >= 5).ToList();
        }

        public int GetAllAccountNumber()
        {
            return Accounts().Count;
        }

        public List<Account> GetAccountByIndex(int pageIndex)
        {
            return Accounts().Skip((pageIndex - 1) * 5000).Take(5000)
                .Select(f => new Account { UserID = int.Parse(f[0]), UserName = f[1], CardId = f[2], UserPassword = f[3] }).ToList();
        }

        public string GetRoleBaseByUserid(string userId)
        {
            string[] account = Accounts().FirstOrDefault(f => f[0] == userId);
            return account == null ? string.Empty : account[4];
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string connection = args.Where(a => a.StartsWith("connection=")).Select(a => a.Substring("connection=".Length)).FirstOrDefault();
            args = args.Where(a => !a.StartsWith("connection=")).ToArray();
            string folder = args.Length > 0 ? args[0] : ".";
            int port = args.Length > 1 ? int.Parse(args[1]) : 8116;
            Directory.CreateDirectory(folder);
            Uri address = new Uri("http://127.0.0.1:" + port + "/PlugInService");
            using (ServiceHost host = new ServiceHost(new PlugInService(folder, connection), address))
            {
                host.AddServiceEndpoint(typeof(IPlugInService), new BasicHttpBinding(), "");
                host.Open();
                if (args.Length > 2)
                    new ContentServer(folder, int.Parse(args[2])).Start();
                Console.WriteLine("PrintUsage plug-in service at " + address + ", data in " + Path.GetFullPath(folder));
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
