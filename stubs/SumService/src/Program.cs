// Starts the SUM server stand-in: SumService.exe <port> <records file>
using System;
using System.Threading;

namespace SumService
{
    static class Program
    {
        static void Main(string[] args)
        {
            SumServer server = new SumServer(int.Parse(args[0]), args.Length > 1 ? args[1] : null);
            server.Start();
            Console.WriteLine("SUM server stand-in on http://127.0.0.1:{0}/AbacusSUM/UploadActivities", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
