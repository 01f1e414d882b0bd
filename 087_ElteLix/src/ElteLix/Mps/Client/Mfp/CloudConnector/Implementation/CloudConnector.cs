/*
 * Connects this machine to a cloud endpoint through a WebSocket exchange client and exposes two
 * local services, the provisioning dispatcher and the settings-change watcher, as JSON-RPC request
 * handlers on that connection. The constructor reads the endpoint and proxy from the beacon
 * settings, builds the client id and sets up authorization. Start registers both handlers and then
 * opens the connection. Stop and Dispose end it.
 */
using System;
using Mps.Client.Mfp.CloudConnector.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Mps.JsonRpc;
using Evritro.Mps.Secure.Printer.Provisioning;
using Evritro.Mps.Secure.Printer.Provisioning.ClientModels;
using ElteLix.Mps.Client.Mfp.CloudConnector.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.CloudConnector.Implementation
{
    using ElteLix.Mps.Client.Mfp.Constants;

    internal sealed class CloudConnector : ICloudConnector
    {
        private readonly WebSocketExchangeClient webSocketExchangeClient;
        private readonly ILogProvider _log;
        private readonly ISecurePullPrintEnvironment _environment;
        private readonly ISecurePrinterSoftwareProvisioning _dispatcher;
        private readonly ISecureSettingsChangeWatcher _secureSettingsChangeWatcher;
        
        public CloudConnector(ILogProvider logProvider, ISecurePrinterSoftwareProvisioning dispatcher,
                              IJsonRpcLoggingAdapter logAdapter,
                              IBeaconCommunicationSettings beaconConfig,
                              IClientIdentity clientIdentity,
                              ISecurePullPrintEnvironment environment,
                              ISecureSettingsChangeWatcher secureSettingsChangeWatcher)
        {
            _log = logProvider;
            _environment = environment;

			_log.Deployment.Log(default(Vendor), "[DeviceControllerService.Start] Starting...");
                
            // Redirect is set on the Logger type, not on this instance, so JSON-RPC engine output
            // goes through this adapter for every user of that type, and a later assignment
            // replaces it.
            Logger.Redirect = logAdapter.Log;



            var uri = beaconConfig.CommunicationConfig.Services.CloudConnector.Endpoint.ToString();
            var proxy = beaconConfig.CommunicationConfig.GetProxy();
            // For CustomerId C and MachineId M, the id becomes "C#imfp-deployment-service#M".
            var clientId = $"{clientIdentity.CustomerId}#imfp-deployment-service#{clientIdentity.MachineId}";
                
            webSocketExchangeClient = new WebSocketExchangeClient(uri, clientId, proxy);

            // Each authorization string the client asks for is produced by the same client
            // identity, through RsaAuthorizationProvider.
            webSocketExchangeClient.AuthorizationProvider = new RsaAuthorizationProvider(clientIdentity);

            _dispatcher = dispatcher;

            _secureSettingsChangeWatcher = secureSettingsChangeWatcher;
        }

        public void Start()
        {
            var dispatcherHost = new JsonRpcServiceHost<ISecurePrinterSoftwareProvisioning>(_dispatcher);
            var notificationHost = new JsonRpcServiceHost<ISecureSettingsChangeWatcher>(_secureSettingsChangeWatcher);
            
            // Both hosts are added before the client starts, so requests on the new connection can
            // already be dispatched to the provisioning service or to the watcher.
            webSocketExchangeClient.AddRemoteRequestHandler(dispatcherHost);
            webSocketExchangeClient.AddRemoteRequestHandler(notificationHost);
            
            webSocketExchangeClient.Start();
            
            _log.Deployment.Log(default(Vendor), "[DeviceControllerService.Start] Started.");
        }

        public void Stop()
        {
            webSocketExchangeClient.Stop();
        }

        /// <summary>
        /// Because this is an explicit implementation, Dispose can be called only through an
        /// ICloudConnector or IDisposable reference. It disposes the client without calling Stop
        /// first.
        /// </summary>
        void IDisposable.Dispose()
        {
            webSocketExchangeClient.Dispose();
        }
    }
}
