/*
 * Each instance starts DradevioMfp.exe under mono in serve mode for the devices given, and the
 * constructor waits for its ready line before returning. Static helpers run the same program once
 * per command, such as status or panel, and return its output. Dispose kills the serving process
 * and waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The DRADEVIO MFP stand-in process (stubs/DradevioMfp) serving the devices given ("address option..."),
    /// and its status and panel commands, each run as its own process; killed at the end.
    /// </summary>
    public class DradevioMfpStandIn : IDisposable
    {
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DradevioMfp.exe");
        readonly Process serving;

        /// <summary>A free-looking address on this machine's loopback network for a device.</summary>
        public static string Address()
        {
            Random random = new Random(Guid.NewGuid().GetHashCode());
            return "127.84." + random.Next(1, 255) + "." + random.Next(1, 255);
        }

        public DradevioMfpStandIn(params string[] devices)
        {
            serving = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" serve " + string.Join(" ", devices)) { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            // Reads output until the ready line appears; a null line means the process ended
            // without printing it, so it is disposed and the assert below fails.
            while ((line = serving.StandardOutput.ReadLine()) != null && line != "DRADEVIO MFP stand-in ready") { }
            if (line == null)
                Dispose();
            Assert.True(line != null, "the MFP stand-in did not start");
            // Keeps draining the output on a background thread so the serving process never blocks
            // on a full pipe.
            new System.Threading.Thread(() => serving.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        public static string Run(params string[] args)
        {
            // Each argument is wrapped in double quotes so addresses with options and steps reach
            // the program as single arguments.
            var start = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process command = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, so a command that writes more than
                // the pipe holds cannot block waiting for a reader.
                string shown = command.StandardOutput.ReadToEnd();
                command.WaitForExit();
                return shown;
            }
        }

        public static string Status(string address) { return Run("status", address); }

        public static string Panel(string address, string function, string server, params string[] steps)
        {
            return Run(new[] { "panel", address, function, server }.Concat(steps).ToArray());
        }

        public void Dispose()
        {
            if (!serving.HasExited)
                serving.Kill();
            serving.WaitForExit();
        }
    }
}
