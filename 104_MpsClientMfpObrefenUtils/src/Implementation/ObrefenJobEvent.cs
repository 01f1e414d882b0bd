/*
 * Bundles an access token, one job record and its page events into a single object.
 */
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    public class ObrefenJobEvent
    {
        public string AccessToken { get; set; }
        public JobData JobData { get; set; }
        public IList<PageEvent> PageEvents { get; set; }
    }
}
