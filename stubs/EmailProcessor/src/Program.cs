// Starts the e-mail processor stand-in: EmailProcessor.exe <port> <records file>
using System;
using System.Threading;

namespace EmailProcessor
{
    static class Program
    {
        static void Main(string[] args)
        {
            new EmailProcessorServer(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("e-mail processor stand-in on http://127.0.0.1:{0}/EmailProcessor, recording in {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
