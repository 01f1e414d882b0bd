/*
 * Checks whether three named companion services are running and starts them, through the
 * OAPIService web service proxy. There is one shared instance. Each call opens a new proxy, makes
 * one call and disposes it, so no connection or status is kept between calls.
 */
using WelsaRix.OpenApi.Service.FxOpenApiWebservice;

namespace WelsaRix.OpenApi.Service.AppCode
{
    /// <summary>
    /// Checks and starts the three OpenAPI browser services that run beside this service, through the companion
    /// OpenApi web service that controls them.
    /// </summary>
    public class ServiceManager
    {
        private const string ScanBrowserServiceName = "Scan Browser Service";
        private const string PullPrintBrowserServiceName = "Pull Print Browser Service";
        private const string NativeTypeDServiceName = "Native Type-D Service";

        /// <summary>
        /// The private constructor makes this the only instance.
        /// </summary>
        public static ServiceManager Instance { get; } = new ServiceManager();

        private ServiceManager()
        {
        }

        public bool ScanBrowserRunning()
        {
            return IsRunning(ScanBrowserServiceName);
        }

        public string StartScanBrowserService()
        {
            return Start(ScanBrowserServiceName);
        }

        public bool PullPrintBrowserRunning()
        {
            return IsRunning(PullPrintBrowserServiceName);
        }

        public string StartPullPrintBrowserService()
        {
            return Start(PullPrintBrowserServiceName);
        }

        public bool NativeTypeDRunning()
        {
            return IsRunning(NativeTypeDServiceName);
        }

        public string StartNativeTypeDService()
        {
            return Start(NativeTypeDServiceName);
        }

        private static bool IsRunning(string serviceName)
        {
            using (OAPIService service = new OAPIService())
            {
                // Asked anew on every call; the answer is not cached.
                return service.IsServiceRunning(serviceName);
            }
        }

        private static string Start(string serviceName)
        {
            using (OAPIService service = new OAPIService())
            {
                // Returns whatever text the web service answers; this class neither reads it nor
                // retries.
                return service.StartService(serviceName);
            }
        }
    }
}
