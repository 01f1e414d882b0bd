namespace Mps.Client.Mfp.Obrefen.Deployment.Interface
{
    public partial interface IDevice
    {
        /// <summary>Whether the device meets what Manage needs; msg holds the reason when not.</summary>
        bool CheckPrerequisites(out string msg);

        /// <summary>Whether the device is managed already; msg holds the error when that cannot be told.</summary>
        bool IsInstalled(out string msg);
    }
}
