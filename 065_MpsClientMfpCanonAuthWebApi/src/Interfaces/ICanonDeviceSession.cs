/*
 * Declares the Canon device session contract, which stores job and impression events, processes
 * tracking info and records user login and logout, plus a processor for a session's job data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Mps.Client.Mfp.Canon.Auth.WebApi.Implementation;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Newtonsoft.Json.Linq;
using Evritro.Rest;

namespace Mps.Client.Mfp.Canon.Auth.WebApi.Interfaces
{
    public interface ICanonDeviceSession
    {
        string DeviceId { get; set; }
        IEngineWebSession WebSession { get; set; }
        IList<CanonJobEvent> JobEvents { get; set; }
        IList<JObject> ImpressionEvents { get; set; }
        string CurrentUserId { get; set; }
        string LastUserId { get; set; }

        void StoreJobLevelEvents(IList<CanonJobEvent> newEvents);
        void StoreImpressionLevelEvents(IList<JObject> newEvents);
        void ProcessTrackingInfo();

        void UserLogin(string userId);
        void UserLogout();
    }

    public interface IJobDataProcessor
    {
        /// <summary>
        /// The processor receives the whole session with an access token, and the returned Task
        /// completes when processing ends.
        /// </summary>
        Task ProcessJobData(ICanonDeviceSession session, AccessToken token);
    }
}
