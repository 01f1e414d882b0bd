/*
 * Formats each counter or histogram as one StatsD text line and sends it in a single UDP datagram.
 * The no-op class accepts the same calls and does nothing. The sender's two public methods differ
 * only in the type marker they pass to Send. A new UdpClient is opened and disposed for every
 * value, so no socket state is shared between calls.
 */
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    /// <summary>
    /// Sends counters and histograms to a StatsD server over UDP, as
    /// "prefix.service.stat:value|c|@rate|#tag,tag". Send errors are logged, never thrown.
    /// </summary>
    public class Metrics : IMetrics
    {
        private readonly ILogProvider _logProvider;
        private readonly IMetricsEnvironment _environment;

        public Metrics(ILogProvider logProvider, IMetricsEnvironment environment)
        {
            _logProvider = logProvider;
            _environment = environment;
        }

        public void Counter<T>(string serviceName, string statName, T value, double sampleRate = 1, string[] tags = null)
        {
            Send(serviceName, statName, value, "c", sampleRate, tags);
        }

        public void Histogram<T>(string serviceName, string statName, T value, double sampleRate = 1, string[] tags = null)
        {
            Send(serviceName, statName, value, "h", sampleRate, tags);
        }

        private void Send<T>(string serviceName, string statName, T value, string type, double sampleRate, string[] tags)
        {
            // Invariant culture keeps a number such as 0.5 from being written as 0,5 under other
            // regional settings, which would break the line format.
            var culture = CultureInfo.InvariantCulture;
            var line = new StringBuilder();
            line.Append(string.IsNullOrEmpty(_environment.StatsdPrefix) ? "" : _environment.StatsdPrefix + ".")
                .Append(serviceName).Append('.').Append(statName).Append(':')
                .Append(Convert.ToString(value, culture)).Append('|').Append(type);
            // The rate is only written into the line for the server to scale by; every call is
            // still sent. Example: prefix mfp, service print, stat jobs, value 3, rate 0.5 and
            // tags a and b give mfp.print.jobs:3|c|@0.5|#a,b.
            if (sampleRate < 1)
                line.Append("|@").Append(sampleRate.ToString(culture));
            if (tags != null && tags.Length > 0)
                line.Append("|#").Append(string.Join(",", tags));

            try
            {
                using (var client = new UdpClient())
                {
                    var data = Encoding.UTF8.GetBytes(line.ToString());
                    client.Send(data, data.Length, _environment.StatsdServerName, _environment.StatsdStatsdPort);
                }
            }
            catch (Exception ex)
            {
                _logProvider.Runtime.LogError(Vendor.Core, ex, "[Metrics.Send] Could not send '{0}'", line);
            }
        }
    }

    /// <summary>The metrics sink used when metrics are turned off: it drops every value.</summary>
    public class MetricsNoOp : IMetrics
    {
        public void Counter<T>(string serviceName, string statName, T value, double sampleRate = 1, string[] tags = null)
        {
        }

        public void Histogram<T>(string serviceName, string statName, T value, double sampleRate = 1, string[] tags = null)
        {
        }
    }
}
