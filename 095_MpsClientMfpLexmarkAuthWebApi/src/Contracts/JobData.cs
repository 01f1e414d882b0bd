/*
 * Plain data holder pairing an id, date and subscription id with an untyped data payload.
 */
namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Contracts
{
    public class JobData
    {
        public string id { get; set; }
        public object data { get; set; }
        public string date { get; set; }
        public string subscriptionId { get; set; }
    }
}
