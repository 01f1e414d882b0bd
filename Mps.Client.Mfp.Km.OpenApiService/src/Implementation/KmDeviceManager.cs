/*
 * Sends login, logout and show-menu requests to a device panel and records whether the device is
 * unlocked in the asset's session. All three public calls go through Sent. It logs and returns
 * false when the device refuses, and only after the device accepts does it read, update and save
 * the session. Menu navigation leaves the session alone. An Autofac module registers a new device
 * per resolve and one shared manager.
 */
using System;
using Autofac;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Rest;
using Mps.Client.Mfp.Km.OpenApiService.Interface;

namespace Mps.Client.Mfp.Km.OpenApiService.Implementation
{
    /// <summary>
    /// Holds the address and password that Sent passes to each request.
    /// </summary>
    public class KmDevice : IKmDevice
    {
        public string IpAddress { get; set; }
        public string Password { get; set; }
        public string MacAddress { get; set; }
    }

    /// <summary>Sends the panel requests through the DRADEVIO SDK and keeps whether the device is unlocked in its session.</summary>
    public class KmDeviceManager : IKmDeviceManager
    {
        private readonly ISessionService _sessionService;
        private readonly ILogProvider _logger;

        public KmDeviceManager(ISessionService sessionService, ILogProvider logger)
        {
            _sessionService = sessionService;
            _logger = logger;
        }

        public bool Unlock(IKmDevice device, AccessToken accessToken, SppCredentials credentials, Guid assetId)
        {
            // Trim removes the joining space when one name part is empty, so "" + " " + "Lee"
            // gives "Lee".
            var request = new PanelLoginRequest
            {
                UserName = credentials.Username,
                DisplayName = (credentials.FirstName + " " + credentials.LastName).Trim()
            };
            // true marks the session as unlocked once the device accepts the login.
            return Sent(request, device, assetId, true);
        }

        /// <summary>
        /// false marks the session as locked once the device accepts the logout.
        /// </summary>
        public bool Lock(IKmDevice device, Guid assetId) => Sent(new PanelLogoutRequest(), device, assetId, false);

        /// <summary>
        /// null means navigation does not change the lock state, so no session is read or written.
        /// </summary>
        public bool NavigateToMenu(IKmDevice device, string engineSessionId, Guid assetId) =>
            Sent(new ShowMenuRequest { BrowserSessionId = engineSessionId }, device, assetId, null);

        /// <summary>Sends the request; when the device takes it and it unlocks or locks, the session keeps that.</summary>
        private bool Sent(PanelRequest request, IKmDevice device, Guid assetId, bool? unlocked)
        {
            if (!request.Send(device.IpAddress, device.Password))
            {
                // NackError is read from the same request object after Send has failed, and is
                // logged with the request type and device address.
                _logger.Runtime.LogError(Vendor.Km, "[KmDeviceManager] {0} refused by the device at {1}: {2}", request.GetType().Name, device.IpAddress, request.NackError);
                return false;
            }
            if (unlocked.HasValue)
            {
                // Blocks on the async session calls with Result and Wait. An exception from them
                // arrives wrapped in an AggregateException and is not caught here, after the
                // device has already accepted the request.
                var session = KmSession.Convert(_sessionService.GetSessionAsync(assetId).Result);
                session.IsUnlocked = unlocked.Value;
                _sessionService.SaveSessionAsync(session).Wait();
            }
            return true;
        }
    }

    public class KmOpenApiServiceAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<KmDevice>().As<IKmDevice>();
            // One manager for the container's lifetime, shared by all callers together with the
            // session service and logger it holds.
            builder.RegisterType<KmDeviceManager>().As<IKmDeviceManager>().SingleInstance();
        }
    }
}
