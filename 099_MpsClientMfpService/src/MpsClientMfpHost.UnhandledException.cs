using System;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;

namespace Mps.Client.Mfp.Service
{
    public partial class MpsClientMfpHost
    {
        /// <summary>
        /// Service mode only: an exception no code caught is written to the runtime log (once the
        /// bootstrapper has set it up) and to the console before the process ends.
        /// </summary>
        private static void OnServiceUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;
            Console.Error.WriteLine("Unhandled exception in MpsClientMfpHost: " + exception);
            LoggingTraceListener.Logger?.Runtime.LogError(Vendor.None, exception,
                "[MpsClientMfpHost.OnServiceUnhandledException] Unhandled exception, terminating: {0}", e.IsTerminating);
        }
    }
}
