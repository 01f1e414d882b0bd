using System;
using System.Threading.Tasks;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Rest;

namespace Evritro.Mfp.Services.Lib.Session.Interfaces
{
    /// <summary>The user signed in at a device.</summary>
    public interface IUserInformation
    {
        string UserId { get; set; }
        string CardId { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string PinCode { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        /// <summary>The name a device shows for the user.</summary>
        string DisplayName { get; set; }
        string EmailAddress { get; set; }
        string HomeFolder { get; set; }
        AccessToken AccessToken { get; set; }
        string AuthErrorMessage { get; set; }
        UserFeatureSettings UserFeatureSettings { get; set; }
    }

    /// <summary>The device a session belongs to.</summary>
    public interface IDeviceInformation
    {
        Guid AssetId { get; set; }
        Vendor Vendor { get; set; }
        IAuthenticationWorkflows AuthWorkflows { get; set; }
        string MACAddress { get; set; }
        /// <summary>The token the device attested itself with, handed on to its panel.</summary>
        string AttestationToken { get; set; }
    }

    /// <summary>The state of one device's sign-in, keyed by the device's asset id.</summary>
    public interface ISession
    {
        Guid CustomerId { get; set; }
        IDeviceInformation Device { get; set; }
        IUserInformation User { get; set; }

        /// <summary>Takes the user's details from the credentials a sign-in gave.</summary>
        void UpdateFromCredentials(SppCredentials credentials);
    }

    public interface ISessionService
    {
        ISession CreateSession(Guid customerId, Guid assetId);
        Task<ISession> GetSessionAsync(Guid assetId);
        Task<ISession> SaveSessionAsync(ISession session);
        /// <summary>Saves the session without its user (the user signed out or cancelled).</summary>
        Task<ISession> RemoveUserDataAndSaveSessionAsync(ISession session);

        /// <summary>The same for a device's session, by its asset id (nothing, and null, when the device has none).</summary>
        Task<ISession> RemoveUserDataAndSaveSessionAsync(Guid assetId);
    }

    /// <summary>Where the shared (cloud) session store is.</summary>
    public interface ISessionEnvironment
    {
        string ConnectionString { get; }
    }

    public interface ISessionSerializer
    {
        string Serialize(ISession session);
        ISession Deserialize(string value);
    }
}
