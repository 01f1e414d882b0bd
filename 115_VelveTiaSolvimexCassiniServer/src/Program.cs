/*
 * Entry point that hands one SolvimexCassiniServer instance to the Windows service control manager
 * through ServiceBase.Run.
 */
using System.ServiceProcess;

namespace VelveTia.SolvimexCassiniServer
{
    static class Program
    {
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new SolvimexCassiniServer() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
