/*
 * Runs the process as a Windows service by passing a single MinoTix instance to the service
 * control manager.
 */
using System.ServiceProcess;
using log4net;
using System.Reflection;

namespace VelveTia.MinoTix
{
    static class Program
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Main entry
        /// </summary>
        static void Main()
        {           
            ServiceBase[] ServicesToRun = new ServiceBase[] { new MinoTix() };
            // ServiceBase.Run blocks until the service stops.
            ServiceBase.Run(ServicesToRun);          
        }
    }
}
