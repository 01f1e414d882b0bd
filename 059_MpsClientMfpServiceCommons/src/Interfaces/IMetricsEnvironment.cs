/*
 * Metrics settings: an on/off switch plus the StatsD server name, port and key prefix.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IMetricsEnvironment
    {
        bool EnableMetrics { get; }
        string StatsdServerName { get; }
        int StatsdStatsdPort { get; }
        string StatsdPrefix { get; }
    }
}
