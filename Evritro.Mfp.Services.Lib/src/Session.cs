/*
 * Session state for a device using the service. A Session joins the customer id, device details
 * and the signed-in user, and each ISessionService stores sessions keyed by the device's asset id.
 * SessionService keeps them in a process-local dictionary; RedisSessionService keeps them as JSON
 * under "session:" plus the asset id, through ISessionSerializer. CreateSession only builds a
 * session, and nothing is stored until SaveSessionAsync. RemoveUserDataAndSaveSessionAsync swaps
 * in an empty UserInformation and saves.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Threading.Tasks;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Rest;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using StackExchange.Redis;

namespace Evritro.Mfp.Services.Lib.Session
{
    public class UserInformation : IUserInformation
    {
        public string UserId { get; set; }
        public string CardId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PinCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public string HomeFolder { get; set; }
        public AccessToken AccessToken { get; set; }
        public string AuthErrorMessage { get; set; }
        /// <summary>
        /// Starts as an empty settings object, so the opt-out can be read without a null check,
        /// also on the fresh UserInformation put in by RemoveUserDataAndSaveSessionAsync.
        /// </summary>
        public UserFeatureSettings UserFeatureSettings { get; set; } = new UserFeatureSettings();
    }

    /// <summary>The choices a user made for the features of the panel.</summary>
    public class UserFeatureSettings
    {
        public bool TouchlessPrintUserOptOut { get; set; }
    }

    public class DeviceInformation : IDeviceInformation
    {
        public Guid AssetId { get; set; }
        public Vendor Vendor { get; set; }
        public IAuthenticationWorkflows AuthWorkflows { get; set; }
        public string AttestationToken { get; set; }
        public string MACAddress { get; set; }
    }

    public class Session : ISession
    {
        public virtual Guid CustomerId { get; set; }
        public IDeviceInformation Device { get; set; } = new DeviceInformation();
        public IUserInformation User { get; set; } = new UserInformation();

        public void UpdateFromCredentials(SppCredentials credentials)
        {
            // CardId keeps its earlier value when the credentials carry none; every other field is
            // overwritten, with null where the credentials have null.
            User.CardId = credentials.CardId ?? User.CardId;
            User.Username = credentials.Username;
            User.Password = credentials.Password;
            User.PinCode = credentials.PinCode;
            User.FirstName = credentials.FirstName;
            User.LastName = credentials.LastName;
            User.EmailAddress = credentials.EmailAddress;
            User.HomeFolder = credentials.HomeFolder;
        }
    }

    /// <summary>Keeps the sessions of the on-site service in memory, one per device.</summary>
    public class SessionService : ISessionService
    {
        private readonly ConcurrentDictionary<Guid, ISession> _sessions;

        public SessionService(Func<ConcurrentDictionary<Guid, ISession>> storeFactory)
        {
            // The factory supplies the dictionary, so services built from a factory that returns
            // the same instance share one store.
            _sessions = storeFactory();
        }

        public ISession CreateSession(Guid customerId, Guid assetId)
        {
            return new Session { CustomerId = customerId, Device = new DeviceInformation { AssetId = assetId } };
        }

        public Task<ISession> GetSessionAsync(Guid assetId)
        {
            // An unknown asset id gives a completed task with null.
            _sessions.TryGetValue(assetId, out var session);
            return Task.FromResult(session);
        }

        public Task<ISession> SaveSessionAsync(ISession session)
        {
            // Keyed by Device.AssetId, replacing any session there. The dictionary holds the
            // object itself, so changes to a fetched session show in the store even before a save,
            // unlike with RedisSessionService.
            _sessions[session.Device.AssetId] = session;
            return Task.FromResult(session);
        }

        public Task<ISession> RemoveUserDataAndSaveSessionAsync(ISession session)
        {
            // Customer and device details stay; only the user is reset.
            session.User = new UserInformation();
            return SaveSessionAsync(session);
        }

        public async Task<ISession> RemoveUserDataAndSaveSessionAsync(Guid assetId)
        {
            var session = await GetSessionAsync(assetId).ConfigureAwait(false);
            // An unknown asset id gives null and stores nothing.
            return session == null ? null : await RemoveUserDataAndSaveSessionAsync(session).ConfigureAwait(false);
        }
    }

    /// <summary>Keeps the sessions of the cloud-hosted service in Redis, shared by all instances.</summary>
    public class RedisSessionService : ISessionService
    {
        private readonly Lazy<ConnectionMultiplexer> _redis;
        private readonly ISessionSerializer _serializer;

        public RedisSessionService(ISessionEnvironment environment, ISessionSerializer serializer)
        {
            _serializer = serializer;
            // Lazy puts off reading the connection string and connecting until the first Redis
            // call.
            _redis = new Lazy<ConnectionMultiplexer>(() => ConnectionMultiplexer.Connect(environment.ConnectionString));
        }

        public ISession CreateSession(Guid customerId, Guid assetId)
        {
            return new Session { CustomerId = customerId, Device = new DeviceInformation { AssetId = assetId } };
        }

        public async Task<ISession> GetSessionAsync(Guid assetId)
        {
            var value = await _redis.Value.GetDatabase().StringGetAsync(Key(assetId)).ConfigureAwait(false);
            // A missing key gives a null RedisValue, which is read as no session.
            return value.IsNullOrEmpty ? null : _serializer.Deserialize(value);
        }

        public async Task<ISession> SaveSessionAsync(ISession session)
        {
            // Overwrites the whole stored JSON with no expiry given, so the key stays until it is
            // removed.
            await _redis.Value.GetDatabase().StringSetAsync(Key(session.Device.AssetId), _serializer.Serialize(session))
                .ConfigureAwait(false);
            return session;
        }

        public Task<ISession> RemoveUserDataAndSaveSessionAsync(ISession session)
        {
            session.User = new UserInformation();
            return SaveSessionAsync(session);
        }

        public async Task<ISession> RemoveUserDataAndSaveSessionAsync(Guid assetId)
        {
            var session = await GetSessionAsync(assetId).ConfigureAwait(false);
            return session == null ? null : await RemoveUserDataAndSaveSessionAsync(session).ConfigureAwait(false);
        }

        private static string Key(Guid assetId) => "session:" + assetId;
    }

    /// <summary>The Redis connection string, from the .config's sessionSettings section.</summary>
    public class RedisSessionEnvironment : ISessionEnvironment
    {
        /// <summary>
        /// Reads the .config on every access, and yields null when the section is missing or is not
        /// a name/value section.
        /// </summary>
        public string ConnectionString =>
            (ConfigurationManager.GetSection("sessionSettings") as System.Collections.Specialized.NameValueCollection)?["redisConnectionString"];
    }
}
