using System.Diagnostics;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    /// <summary>
    /// A System.Diagnostics trace listener that hands trace output to the service's runtime log,
    /// once the host has set Logger. Add it in the .config's system.diagnostics section.
    /// </summary>
    public class LoggingTraceListener : TraceListener
    {
        public static ILogProvider Logger { get; set; }

        public override void Write(string message)
        {
            Logger?.Runtime.LogVerbose(Vendor.Core, message);
        }

        public override void WriteLine(string message)
        {
            Logger?.Runtime.LogVerbose(Vendor.Core, message);
        }
    }
}
