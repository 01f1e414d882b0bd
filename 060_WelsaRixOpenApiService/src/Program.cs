using System;
using System.ServiceProcess;

namespace WelsaRix.OpenApi.Service
{
    static class Program
    {
        /// <summary>
        /// The main entry point: runs the service, or in a console starts it until Enter is pressed.
        /// </summary>
        static void Main(string[] args)
        {
            WelsaRixOpenApiService service = new WelsaRixOpenApiService();
            if (Environment.UserInteractive)
            {
                service.OnStartConsole(args);
                Console.ReadLine();
                service.Stop();
            }
            else
            {
                ServiceBase.Run(service);
            }
        }
    }
}
