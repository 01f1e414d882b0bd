namespace Mps.Client.Mfp.Obrefen.Deployment.Implementation
{
    /// <summary>The checks of the setup handler: what Manage needs of the device, and whether it manages it already.</summary>
    public partial class Device
    {
        /// <summary>The device can be managed when it has SSL enabled (the first step of Manage).</summary>
        public bool CheckPrerequisites(out string msg)
        {
            var result = VerifySslEnabled();
            msg = result.Message;
            return result.Result;
        }

        /// <summary>The device is managed when the Secure Print app is registered at it.</summary>
        public bool IsInstalled(out string msg)
        {
            msg = string.Empty;
            if (GetEvritroInstallChecksum(out var checksum))
                return checksum != 0;
            msg = App_GlobalResources.GlobalResource.generic_error_unknown;
            return false;
        }
    }
}
