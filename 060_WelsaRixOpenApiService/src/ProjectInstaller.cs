/*
 * Registers the program as a Windows service named Service1 that runs as the LocalSystem account
 * and starts automatically. The process installer sets the account, and the service installer sets
 * the name and start mode. Both are added so the install tool applies them together.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace WelsaRix.OpenApi.Service
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();
            this.serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.serviceInstaller1.ServiceName = "Service1";
            this.serviceInstaller1.StartType = ServiceStartMode.Automatic;
            this.Installers.AddRange(new Installer[] { this.serviceProcessInstaller1, this.serviceInstaller1 });
        }
    }
}
