/*
 * Two plain data holders with public auto-properties and no logic: a job record with an untyped
 * payload, and a detection event of string settings and integer counts.
 */
namespace Mps.Client.Mfp.Canon.Auth.WebApi.Contracts
{
    public class JobData  
    {
        public string id { get; set; }
        /// <summary>
        /// Declared as object, so any payload fits and readers must cast it.
        /// </summary>
        public object data { get; set; }
        public string date { get; set; }
        public string subscriptionId { get; set; }
    }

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
