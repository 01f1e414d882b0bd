/*
 * Declares a contract for recording counter and histogram statistics under a service name and stat
 * name.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IMetrics
    {
        /// <summary>
        /// Callers may omit sampleRate, which defaults to 1, and tags, which default to null.
        /// </summary>
        void Counter<T>(string serviceName, string statName, T value, double sampleRate = 1, string[] tags = null);
        void Histogram<T>(string serviceName, string statName, T value, double sampleRate = 1, string[] tags = null);
    }
}
