// Stand-in for the HP OXPd SDK (a device SDK that can't be had here): only the common data types
// the project's HP code names.
namespace OXPd.Common
{
    /// <summary>A device web resource (callback address) with the time the device waits for it.</summary>
    public class WebResourceWithTimeout
    {
        public string uri { get; set; }
        public int timeoutInSeconds { get; set; }
    }
}
