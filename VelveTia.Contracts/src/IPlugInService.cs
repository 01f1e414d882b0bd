using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using VelveTia.BO;

namespace VelveTia.Contracts
{
    /// <summary>
    /// The PrintUsage server's service for its device plug-ins: the printers it manages, job
    /// results and their prices, and the held jobs a user releases at a printer.
    /// </summary>
    [ServiceContract]
    public interface IPlugInService
    {
        /// <summary>The printers of one model (Constant.PrinterModel*), IP to printer name.</summary>
        [OperationContract]
        Dictionary<string, string> GetPrintersByPrinterType(string printerType);

        [OperationContract]
        string GetPrinterNameByPrinterIP(string printerIp);

        /// <summary>Every MFP, IP to printer name.</summary>
        [OperationContract]
        Hashtable GetMFPPrinterNameAndIp();

        [OperationContract]
        void SendJobResult(JobDetailPlugIn jobDetail);

        [OperationContract]
        void SendJobResultWithCost(JobDetailPlugIn jobDetail, decimal totalCost, decimal monoCost, decimal colorCost, decimal paperCost);

        [OperationContract]
        bool IsLargePaper(string paperSize);

        [OperationContract]
        decimal GetTotalMonoColorPaperCost(string printerIp, PrintInfo printInfo, out decimal monoCost, out decimal colorCost, out decimal paperCost, string logType);

        [OperationContract]
        decimal GetTotalScanMonoColorPaperCost(string printerIp, string paperSize, int copies, string duplex, int colorPages, int monoPages, out decimal monoCost, out decimal colorCost, out decimal paperCost, string logType);

        [OperationContract]
        List<PausedPrintJob> GetPausedPrintJobs(string userName, string printerIp);

        [OperationContract]
        void ReleasePrintJob(string jobID);

        /// <summary>The printer groups of a printer, comma-separated.</summary>
        [OperationContract]
        string GetPrinterGroupidByPrinterIP(string printerIp);

        [OperationContract]
        List<PausedPrintJob> GetFollowMeAndCardReleasePrintJobs(string userName);

        [OperationContract]
        List<int> GetVirtualPrinteridsByGrpidlst(List<string> groupIds, string printerIp);

        [OperationContract]
        List<int> GetSameprgPrinterIDsByPrgids(List<string> groupIds);

        [OperationContract]
        List<PausedPrintJob> GetFollowMeAndCardReleaseVPrintJobs(string userName, List<int> printerIds);

        [OperationContract]
        void ReleaseFollowMeJobs(List<string> jobIds, string printerIp);

        /// <summary>Deletes held jobs without printing them, for the reason given.</summary>
        [OperationContract]
        void DenyPrintQueues(List<string> jobIds, string reason);

        /// <summary>Binds the card last swiped at the printer to the user; false when no card waits there.</summary>
        [OperationContract]
        bool CardBinding(string printerIp, int userId);

        /// <summary>The address of the OpenLDAP server that the MFPs authenticate against.</summary>
        [OperationContract]
        string GetOpenLdapAddress();

        /// <summary>Whether a user's card ID may be changed at the MFP (set with the LDAP address).</summary>
        [OperationContract]
        bool NeedChangeCardID();

        [OperationContract]
        void SaveOpenLdapAddress(string address, bool needChangeCardId);

        /// <summary>Whether the user name comes from the MFP's login.</summary>
        [OperationContract]
        bool UserNameBaseOnMFP();

        [OperationContract]
        void SaveUserNameBaseOnMFP(bool userNameBaseOnMfp);

        /// <summary>The number of user accounts.</summary>
        [OperationContract]
        int GetAllAccountNumber();

        /// <summary>Page pageIndex (from 1) of the user accounts, 5000 a page.</summary>
        [OperationContract]
        List<Account> GetAccountByIndex(int pageIndex);

        /// <summary>The role of the user, as the MFP's LDAP entries carry it.</summary>
        [OperationContract]
        string GetRoleBaseByUserid(string userId);
    }

    /// <summary>The plug-in service's operations in the forms the DRADEVIO plug-in calls them.</summary>
    public static class PlugInServiceExtensions
    {
        public static void ReleaseFollowMeJob(this IPlugInService service, string jobId, string printerIp)
        {
            service.ReleaseFollowMeJobs(new List<string> { jobId }, printerIp);
        }

        public static void SendKMJobResultWithCost(this IPlugInService service, JobDetailPlugIn jobDetail, decimal totalCost, decimal monoCost, decimal colorCost, decimal paperCost)
        {
            service.SendJobResultWithCost(jobDetail, totalCost, monoCost, colorCost, paperCost);
        }

        public static decimal GetTotalMonoColorPaperCost(this IPlugInService service, string printerIp, PrintInfo printInfo, ref decimal monoCost, ref decimal colorCost, ref decimal paperCost, string logType)
        {
            return service.GetTotalMonoColorPaperCost(printerIp, printInfo, out monoCost, out colorCost, out paperCost, logType);
        }

        public static decimal GetTotalScanMonoColorPaperCost(this IPlugInService service, string printerIp, string paperSize, int copies, string duplex, int colorPages, int monoPages,
            ref decimal monoCost, ref decimal colorCost, ref decimal paperCost, string logType)
        {
            return service.GetTotalScanMonoColorPaperCost(printerIp, paperSize, copies, duplex, colorPages, monoPages, out monoCost, out colorCost, out paperCost, logType);
        }
    }
}
