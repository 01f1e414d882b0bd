// Stand-in for the WebApiThrottle package, which no registry serves: only the rate-limit policy
// type the project's throttling handler carries.
namespace WebApiThrottle
{
    /// <summary>How many requests one client address may make per minute.</summary>
    public class ThrottlePolicy
    {
        public ThrottlePolicy(long? perMinute = null)
        {
            PerMinute = perMinute;
        }

        public long? PerMinute { get; }

        public bool IpThrottling { get; set; }
    }
}
