namespace Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy {
    public partial class XConfigUITypeClient {
        /// <summary>The device's certificate authentication (see DeviceClientCredentials).</summary>
        public new ServiceClient.DeviceClientCredentials ClientCredentials { get; } = new ServiceClient.DeviceClientCredentials();
    }
}
