namespace Mps.Client.Mfp.Service.Commons.Profiling
{
    /// <summary>The step of a device workflow a profiling checkpoint belongs to.</summary>
    public enum Category
    {
        AuthTokenProcessing,
        Authentication,
        Registration,
        DeviceLock,
        DeviceUnlock,
        ManufacturerApiLogic,
        ReleasePrintJobs,
        DeletePrintJobs
    }
}
