/*
 * Hosts the bootstrapper either as a Windows service or, when launched from an interactive
 * session, as a console program. Main calls Initialize first, which seeds missing runtime files
 * and creates the ServiceBootstrapper that OnStart, OnStop and ClearCredentialStorage all delegate
 * to. In console mode the command line may ask for a credential purge before OnStart, then the
 * program blocks on console input and calls OnStop, which stops and disposes the bootstrapper.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.ServiceProcess;
using System.ServiceProcess.Design;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;


namespace Mps.Client.Mfp.Service
{
    public partial class MpsClientMfpHost : ServiceBase
    {
        private ServiceBootstrapper _bootstrapper;
        /// <summary>
        /// Static because the static Main and ProcessCommandLine share it; it is set only on the
        /// console path, so a purge can only be requested there.
        /// </summary>
        private static bool _clearCredentialStorage;
        private System.ComponentModel.IContainer components;
        
        public MpsClientMfpHost()
        {
            InitializeComponent();
        }


        #region private void Main()

        private static void Main(string[] args)
        {
            var service = new MpsClientMfpHost();

            // Do this as early as possible
            service.Initialize(args);

            // Under the service control manager the else branch hands the instance to
            // ServiceBase.Run, which calls OnStart and OnStop itself.
            if (Environment.UserInteractive)
            {
                ProcessCommandLine(args);

                if (_clearCredentialStorage)
                {
                    service.ClearCredentialStorage();
                }

                service.OnStart(args);

                Console.WriteLine("Press any key to stop program.");
                Console.Read();

                service.OnStop();
            }
            else
            {
                // Subscribed only on the service path, before Run blocks.
                AppDomain.CurrentDomain.UnhandledException += OnServiceUnhandledException;
                Run(service);
            }
        }

        #endregion 
                
        #region service class startup and shutdown

        /// <summary>
        /// Must run before OnStart or ClearCredentialStorage, since both use the bootstrapper
        /// created here; the runtime files are copied first so they are in place before its
        /// constructor runs.
        /// </summary>
        public void Initialize(string[] args)
        {
            SetupRuntimeConfig();
            _bootstrapper = new ServiceBootstrapper();
        }

        #endregion

        public void ClearCredentialStorage()
        {
           _bootstrapper.ClearCredentialStorage();
        }

        #region Windows specific

        protected override void OnStart(string[] args)
        {
            _bootstrapper.Start();
        }

        protected override void OnStop()
        {
            _bootstrapper.Stop();
            // The bootstrapper is not reused after this, so the same host is not started again.
            _bootstrapper.Dispose();
        }

        /// <summary>
        /// Seeds the app data folder from its sibling folder app_data_orig; when that folder is
        /// absent nothing is copied.
        /// </summary>
        private void SetupRuntimeConfig()
        {
            var path = AppDataLocator.GetPath(Vendor.None);

            var parent = Directory.GetParent(path).FullName;
            var sourcePath = Path.Combine(parent, "app_data_orig");

            if (!Directory.Exists(sourcePath))
                return;

            DirectoryCopy(sourcePath, path, true);
        }
        
        #endregion

        private static void ProcessCommandLine(string[] args)
        {
            var argList = new List<string>(args);
            // Exact, case-sensitive match on a whole argument.
            if (argList.Contains("--clearcredentials"))
            {
                Console.WriteLine("Clearing the client credentials cache.");
                _clearCredentialStorage = true;
            }
        }

        /// <summary>
        /// Copies only files missing at the destination and never overwrites. Example: source holds
        /// a.cfg and sub/b.cfg, destination already has a.cfg; only sub/b.cfg is copied, and the
        /// recursive call creates sub first.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            var dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: "
                                                         + sourceDirName);
            if (!Directory.Exists(destDirName))
                Directory.CreateDirectory(destDirName);

            var files = dir.GetFiles();
            foreach (var file in files)
            {
                var temppath = Path.Combine(destDirName, file.Name);
                if (File.Exists(temppath))
                    continue;
                 
                file.CopyTo(temppath);
            }

            if (copySubDirs)
            {
                var dirs = dir.GetDirectories();

                foreach (var subdir in dirs)
                {
                    var temppath = Path.Combine(destDirName, subdir.Name);

                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "MpsClientMfpHost";
        }
    }
}
