// Starts the tracking agent stand-in: TrackingAgent.exe <port> <records file>
using System;
using System.Threading;

namespace TrackingAgent
{
    static class Program
    {
        static void Main(string[] args)
        {
            TrackingAgentServer server = new TrackingAgentServer(int.Parse(args[0]), args.Length > 1 ? args[1] : null);
            server.Start();
            Console.WriteLine("Tracking agent stand-in on http://127.0.0.1:{0}/jobcontrol", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
