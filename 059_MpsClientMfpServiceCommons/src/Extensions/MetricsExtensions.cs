/*
 * Adds a shorthand that raises a counter by exactly one, leaving the sample rate and tags at their
 * defaults.
 */
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public static class MetricsExtensions
    {
        /// <summary>Counts one occurrence.</summary>
        public static void Counter(this IMetrics metrics, string serviceName, string statName)
        {
            metrics.Counter(serviceName, statName, 1);
        }
    }
}
