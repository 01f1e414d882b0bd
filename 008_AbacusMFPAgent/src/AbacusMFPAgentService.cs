/*
 * Hosts the agent as a Windows service. Main calls RunApplicationAsService, which starts the
 * service manager's StartApplication on a separate thread and then hands the service object to
 * ServiceBase.Run. OnStart is empty because the application work is already running on that
 * thread, and OnStop stops the same service manager before the base stop runs. ProjectInstaller
 * registers the service to run under the LocalSystem account.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;
using System.Threading;
using Abacus.JobProcessing;
using AbacusKonica;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade;

using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.AppRequests;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Exceptions;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Exceptions;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Utility;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppResults;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Utility;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices;

using Abacus.Konica;


namespace AbacusMFPAgent
{
    public class AbacusMFPAgentService : System.ServiceProcess.ServiceBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The same instance is started on the worker thread and stopped in OnStop, so both paths
        /// act on one application state.
        /// </summary>
        private ServiceManager _serviceManager = new ServiceManager();
    

        public AbacusMFPAgentService()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        public void StartApplication()
        {
            _serviceManager.StartApplication();
        }
        /// <summary>
        /// The worker thread must be started before ServiceBase.Run, because Run blocks until the
        /// service stops. Application start-up therefore runs alongside the service control
        /// handshake.
        /// </summary>
        private static void RunApplicationAsService()
        {
            ServiceBase[] ServicesToRun;
            AbacusMFPAgentService objservice = new AbacusMFPAgentService();
            LogManager.Trace("RunApplicationAsService", TraceCategoryType.Trace_General, "Running Application as Service", "");
            // A new Thread is a foreground thread by default, so it keeps the process alive while
            // StartApplication runs.
            System.Threading.Thread objThread = new Thread(new ThreadStart(objservice.StartApplicationThread));
            objThread.Start();
            LogManager.Trace("RunApplicationAsService", TraceCategoryType.Trace_General, "Before starting the service Run call", "");
            ServicesToRun = new ServiceBase[] { objservice };
            // Blocks here, handling service control requests until the service stops.
            ServiceBase.Run(ServicesToRun);            
        }
        public void StartApplicationThread()
        {
            StartApplication();
        }
        private static void RunApplicationForDebug()
        {

        }

        // The main entry point for the process
        static void Main()
        {
            RunApplicationAsService();            

        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            // 
            // AbacusMFPAgentService
            // 
            this.ServiceName = "AbacusMFpAgentService";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left empty because start-up is already launched by RunApplicationAsService before Run is
        /// called.
        /// </summary>
        protected override void OnStart(string[] args)
        {
        }
        /// <summary>
        /// Stop this service.
        /// </summary>
        protected override void OnStop()
        {
            // StopApplication is called on the same manager that the worker thread started.
            if (_serviceManager != null)
                _serviceManager.StopApplication();
            LogManager.Trace("StopApplication", TraceCategoryType.Trace_General, "cleanup done");
            base.OnStop();
        }
    }

    /// <summary>
    /// RunInstaller(true) lets installer tools find this class and register the service.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The password stays empty because LocalSystem is a built-in account and needs none.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();

            this.serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = string.Empty;

            this.serviceInstaller1.ServiceName = "AbacusMFPAgentService";

            this.Installers.AddRange(new Installer[] { this.serviceProcessInstaller1, this.serviceInstaller1 });
        }
        #endregion
    }
}
