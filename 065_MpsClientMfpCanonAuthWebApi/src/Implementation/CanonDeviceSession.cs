/*
 * Holds per-device state for a Canon session as settable properties: device id, web session,
 * collected job and impression events, and current and last user ids.
 */
using System.Collections.Generic;
using Mps.Client.Mfp.Canon.Auth.WebApi.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mps.Client.Mfp.Canon.Auth.WebApi.Implementation
{
    public partial class CanonDeviceSession : ICanonDeviceSession
    {
        public string DeviceId { get; set; }
        public IEngineWebSession WebSession { get; set; }
        public IList<CanonJobEvent> JobEvents { get; set; }
        public IList<JObject> ImpressionEvents { get; set; }

        public string CurrentUserId { get; set; }

        public string LastUserId { get; set; }
    }
}
