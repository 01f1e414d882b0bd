using System;
using ElteLix.Mps.Client.Mfp.Types;
using Evritro.Rest;

namespace Mps.Client.Mfp.Km.OpenApiService.Interface
{
    /// <summary>A KM (DradeVio) device as a request from it names it.</summary>
    public interface IKmDevice
    {
        string IpAddress { get; set; }
        /// <summary>The device's administrator password.</summary>
        string Password { get; set; }
        string MacAddress { get; set; }
    }

    /// <summary>Controls a KM device's panel over OpenAPI for the device's session (by its asset id).</summary>
    public interface IKmDeviceManager
    {
        /// <summary>Logs the signed-in user in at the panel.</summary>
        bool Unlock(IKmDevice device, AccessToken accessToken, SppCredentials credentials, Guid assetId);

        /// <summary>Logs the panel's user out.</summary>
        bool Lock(IKmDevice device, Guid assetId);

        /// <summary>Shows the device's menu in the panel's browser session.</summary>
        bool NavigateToMenu(IKmDevice device, string engineSessionId, Guid assetId);
    }
}
