/*
 * Nullable touchless print settings: an enabled flag and a UI delay in seconds.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ITouchlessEnvironment
    {
        bool? IsTouchlessPrintEnabled { get; }
        int? TouchlessPrintUIDelaySeconds { get; }
    }
}
