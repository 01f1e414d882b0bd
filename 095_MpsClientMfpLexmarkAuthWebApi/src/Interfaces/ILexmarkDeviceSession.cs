namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces
{
    using System.Collections.Generic;

    using Mps.Client.Mfp.Lexmark.Auth.WebApi.Implementation;

    using ElteLix.Mps.Client.Mfp.Interfaces;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// This is a placeholder so we can make something to implement for the 
    /// future "active sessions repository"
    /// </summary>
    public interface ILexmarkDeviceSession
    {
        /// <summary>
        /// Gets or sets the DeviceId
        /// </summary>
        string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the WebSession
        /// </summary>
        IEngineWebSession WebSession { get; set; }

        /// <summary>
        /// Gets or sets the JobEvents
        /// </summary>
        IList<LexmarkJobEvent> JobEvents { get; set; }

        /// <summary>
        /// Gets or sets the ImpressionEvents
        /// </summary>
        IList<JObject> ImpressionEvents { get; set; }

        /// <summary>
        /// Gets or sets the CurrentUserId
        /// </summary>
        string CurrentUserId { get; set; }

        /// <summary>
        /// Gets or sets the LastUserId
        /// </summary>
        string LastUserId { get; set; }

        /// <summary>
        /// Appends to the existing JobEvents
        /// </summary>
        /// <param name="newEvents"> The new events. </param>
        void StoreJobLevelEvents(IList<LexmarkJobEvent> newEvents);

        /// <summary>
        /// Appends to the existing ImpressionEvents
        /// </summary>
        /// <param name="newEvents"> The new events. </param>
        void StoreImpressionLevelEvents(IList<JObject> newEvents);

        /// <summary>
        /// Sends the current ImpressionEvents and JobEvents to IEngineWebSession 
        /// </summary>
        void ProcessTrackingInfo();

        /// <summary>
        /// Sets the CurrentUserId and LastUserId to the supplied UserId 
        /// </summary>
        /// <param name="userId"> The user id. </param>
        void UserLogin(string userId);

        /// <summary>
        /// Clears the CurrentUserId and sets the LastUserId to the old value of the CurrentUserId 
        /// </summary>
        void UserLogout();
    }
}
