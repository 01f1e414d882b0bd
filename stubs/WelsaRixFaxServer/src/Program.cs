// Starts the fax server stand-in: WelsaRixFaxServer.exe <port> <records folder> <user name>...
using System;
using System.Linq;
using System.Threading;

namespace WelsaRixFaxServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            FaxServer server = new FaxServer(int.Parse(args[0]), args[1], args.Skip(2).ToArray());
            server.Start();
            Console.WriteLine("WelsaRix fax server stand-in on http://127.0.0.1:{0}/, recording faxes in {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
