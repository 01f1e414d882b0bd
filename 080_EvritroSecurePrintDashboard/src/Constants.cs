namespace Evritro.SecurePrintDashboard
{
    /// <summary>
    /// Constants shared across the service.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Gets the service name.
        /// </summary>
        public const string ServiceName = "secure-print-dashboard";
        /// <summary>
        /// Gets the name of the service's configuration key. Must be the same as the service
        /// name with hyphens replaced with spaces and in Pascal case.
        /// </summary>
        public const string ConfigKey = "SecurePrintDashboard";
        /// <summary>
        /// The base path for the service. Must be in the format "/[solution-name]".
        /// </summary>
        public const string BasePath = "/secure-print-dashboard";
        public const string BaseUrl = "http://" + ServiceName + BasePath;
        
        /// <summary>
        /// The time between state refreshes. Must be consistent across all running instances to avoid unnecessary iteration over pods when a mode is disabled but a pod was recently turned on.
        /// </summary>
        public const int HealthStateRefreshIntervalSeconds = 60;
        /// <summary>
        /// The time for WS-API to store per-customer settings for failover mode. Ensures any changes to failover mode will be applied within five minutes globally.
        /// </summary>
        public const int CustomerSettingsCacheTimeoutSeconds = 300;
        
        /// <summary>
        /// Group names used to tell internal from public services.
        /// </summary>
        public const string InternalServices = "InternalServices";
        public const string PublicServices = "PublicServices";

        /// <summary>
        /// The mode the solution is running in is determined by the toggle minus the resources reporting unhealthy.
        /// </summary>
        public const string SecurePrintFailoverModeDynamic = "Dynamic";
        /// <summary>
        /// Presumably keeps failover mode on regardless of resource health, unlike Dynamic.
        /// </summary>
        public const string SecurePrintFailoverModeForced = "Forced";
        /// <summary>
        /// Presumably keeps failover mode off regardless of resource health.
        /// </summary>
        public const string SecurePrintFailoverModeDisabled = "Disabled";
        
        /// <summary>
        /// The delimiter used for settings which are CSV lists.
        /// </summary>
        public const char CsvListDelimiter = ',';
        /// <summary>
        /// The delimiter used for items in settings which are CSV lists.
        /// </summary>
        public const char CsvListKeyDelimiter = '|';
    }
}
