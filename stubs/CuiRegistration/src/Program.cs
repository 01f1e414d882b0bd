// Starts the CUI registration stand-in: CuiRegistration.exe <port> <admin user> <admin password>
using System;
using System.Threading;

namespace CuiRegistration
{
    static class Program
    {
        static void Main(string[] args)
        {
            CuiRegistrationServer server = new CuiRegistrationServer(int.Parse(args[0]), args[1], args[2]);
            server.Start();
            Console.WriteLine("CUI registration stand-in on {0}", server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
