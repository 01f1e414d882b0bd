using System;
using System.Threading;

namespace FujiDevice
{
    /// <summary>
    /// FujiDevice.exe &lt;port&gt; &lt;admin&gt; &lt;password&gt;: serves the device's management services at
    /// http://127.0.0.1:&lt;port&gt;/ssm/Management/ until killed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            FujiDevice device = new FujiDevice(int.Parse(args[0]), args[1], args[2]);
            device.Start();
            Console.WriteLine("Fuji device management services at " + device.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
