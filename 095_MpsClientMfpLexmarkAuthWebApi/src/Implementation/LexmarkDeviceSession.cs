namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Implementation
{
    using System.Collections.Generic;
    using System.Timers;

    using Interfaces;

    public partial class LexmarkDeviceSession : ILexmarkDeviceSession
    {
        /// <summary>
        /// Gets or sets the DeviceId
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the WebSession
        /// </summary>
        public ElteLix.Mps.Client.Mfp.Interfaces.IEngineWebSession WebSession { get; set; }

        /// <summary>
        /// Gets or sets the JobEvents
        /// </summary>
        public IList<LexmarkJobEvent> JobEvents { get; set; }

        /// <summary>
        /// Gets or sets the ImpressionEvents
        /// </summary>
        public IList<Newtonsoft.Json.Linq.JObject> ImpressionEvents { get; set; }

        /// <summary>
        /// Gets or sets the CurrentUserId
        /// </summary>
        public string CurrentUserId { get; set; }

        /// <summary>
        /// Gets or sets the LastUserId
        /// </summary>
        public string LastUserId { get; set; }
    }
}
