/*
 * Lets install tools find this class through the RunInstaller attribute and installs the host as a
 * LocalSystem service with manual start. Its service name has to match the ServiceName set by
 * MpsClientMfpHost.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Mps.Client.Mfp.Service
{

    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            InitializeComponent();
            // Set after InitializeComponent because serviceInstaller1 is created there.
            serviceInstaller1.Description = "Mps Mfp Service";
            serviceInstaller1.DisplayName = "Mps Mfp Service";
            serviceInstaller1.StartType = ServiceStartMode.Manual;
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
            serviceProcessInstaller1 = new ServiceProcessInstaller();
            serviceInstaller1 = new ServiceInstaller();
            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            serviceInstaller1.ServiceName = "MpsClientMfpHost";
            Installers.AddRange(new Installer[] { serviceProcessInstaller1, serviceInstaller1 });
        }
    }
}
