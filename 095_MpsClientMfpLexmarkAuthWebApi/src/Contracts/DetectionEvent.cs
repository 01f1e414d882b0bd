/*
 * Plain data holder for a device detection event: the user id, colour and duplex modes, paper kind
 * and size, and integer count, count type, send count and send time values.
 */
namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Contracts
{
    public class DetectionEvent
    {
        public string colorMode { get; set; }
        public string userId { get; set; }
        public string duplexMode { get; set; }
        public string paperKind { get; set; }
        public string paperSize { get; set; }
        public int countType { get; set; }
        public int sendCount { get; set; }
        public int sendTime { get; set; }
        public int count { get; set; }
    }
}
