/*
 * Contract for being told that secure settings have changed.
 */
namespace ElteLix.Mps.Client.Mfp.CloudConnector.Interfaces
{
    public interface ISecureSettingsChangeWatcher
    {
        void NotifySettingsChanged();
    }
}
