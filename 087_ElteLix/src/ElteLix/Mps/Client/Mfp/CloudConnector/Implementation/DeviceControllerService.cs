using Mps.Client.Mfp.CloudConnector.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.CloudConnector.Implementation
{
    /// <summary>
    /// The host's child service of the cloud connector: links this site to the cloud while the host runs.
    /// </summary>
    internal class DeviceControllerService : IChildService
    {
        private readonly ICloudConnector _cloudConnector;

        public DeviceControllerService(ICloudConnector cloudConnector)
        {
            _cloudConnector = cloudConnector;
        }

        public void Start()
        {
            _cloudConnector.Start();
        }

        public void Stop()
        {
            _cloudConnector.Stop();
        }

        public void Dispose()
        {
            _cloudConnector.Dispose();
        }
    }
}
