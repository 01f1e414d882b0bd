using System;
using System.Collections.Generic;
using VelveTia.DradeVio;
using VelveTia.Entity;

namespace KMHelperExample
{
    /// <summary>
    /// The host's part for the DradeVio plug-in (114), for one DRADEVIO MFP:
    ///   KMHelperExample.exe &lt;MFP address&gt; &lt;administrator password&gt; [setup] [serve] [remove]
    /// runs the jobs named (all three by default), in that order: setup checks the MFP's preconditions and
    /// sets up the PrintUsage applications on it; serve starts the plug-in's servers (panel login, pull
    /// print, scan, and the job-log accounting on its timer) until a line of input (or its end); remove
    /// removes the applications. The database, the install folder and the PrintUsage server come from the
    /// registry and the program's configuration.
    /// </summary>
    public static class Program
    {
        private static void Show(string job, List<SetupResultInfo> results)
        {
            foreach (SetupResultInfo result in results)
                Console.WriteLine("{0}: {1} {2}{3}", job, result.FunctionName, result.Result, string.IsNullOrEmpty(result.Message) ? "" : ": " + result.Message);
        }

        public static int Main(string[] args)
        {
            List<string> jobs = new List<string>(args).GetRange(Math.Min(2, args.Length), Math.Max(0, args.Length - 2));
            if (args.Length < 2 || jobs.Exists(job => job != "setup" && job != "serve" && job != "remove"))
            {
                Console.Error.WriteLine("usage: KMHelperExample.exe <MFP address> <administrator password> [setup] [serve] [remove]");
                return 2;
            }
            log4net.Config.XmlConfigurator.Configure();
            KMHelper helper = new KMHelper(args[0], args[1]);
            if (jobs.Count == 0 || jobs.Contains("setup"))
            {
                Show("precondition", helper.PreconditionCheck());
                Show("setup", helper.SetApplications());
            }
            if (jobs.Count == 0 || jobs.Contains("serve"))
            {
                helper.StartService();
                Console.WriteLine("serving MFP {0}; a line of input stops", args[0]);
                Console.ReadLine();
                helper.StopService();
            }
            if (jobs.Count == 0 || jobs.Contains("remove"))
                Show("remove", helper.DeleteApplications());
            return 0;
        }
    }
}
