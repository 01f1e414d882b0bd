/*
 * Gathers profiling checkpoints per device in memory and writes them out as timing log lines when
 * the device is flushed. Every recording path ends in the data-point overload of RecordCheckpoint.
 * That overload drops the point when profiling is off and otherwise appends it to the device's
 * list. Flush takes the whole list away in one step, so the device's later checkpoints start a new
 * list with a new zero point.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Profiling.Implementation
{
    public class ProfilingDataPoint : IProfilingDataPoint
    {
        public string Category { get; set; }
        public string Vendor { get; set; }
        public string Message { get; set; }
        public DateTime TimeStamp { get; set; }

        /// <summary>Milliseconds since the Unix epoch, as devices send them.</summary>
        public long RawTimeStamp
        {
            // Write-only: turns Unix milliseconds sent by a device into a UTC time, so 1500
            // becomes one and a half seconds after the epoch.
            set => TimeStamp = DateTimeOffset.FromUnixTimeMilliseconds(value).UtcDateTime;
        }
    }

    public class BulkProfilingData : IBulkProfilingData
    {
        public IEnumerable<IProfilingDataPoint> Checkpoints { get; set; }
        public long TimeOffset { get; set; }
    }

    /// <summary>
    /// Collects timed checkpoints per device while profiling is on, and writes them to the timing
    /// log on flush, each with its offset from the first one.
    /// </summary>
    public class ProfilingService : IProfilingService
    {
        private readonly IProfileEnvironment _environment;
        private readonly ILogProvider _logProvider;
        private readonly ITimeProvider _timeProvider;
        private readonly ConcurrentDictionary<string, List<IProfilingDataPoint>> _checkpoints =
            new ConcurrentDictionary<string, List<IProfilingDataPoint>>();

        public ProfilingService(IProfileEnvironment environment, ILogProvider logProvider, ITimeProvider timeProvider)
        {
            _environment = environment;
            _logProvider = logProvider;
            _timeProvider = timeProvider;
        }

        /// <summary>
        /// The device id is not consulted: one environment setting decides for all devices, and a
        /// missing setting counts as off.
        /// </summary>
        public bool IsProfilingEnabled(string deviceId) => _environment.IsProfilingEnabled ?? false;

        public void RecordCheckpoint(string deviceId, Category category, Vendor vendor, string message)
        {
            RecordCheckpoint(deviceId, new ProfilingDataPoint
            {
                Category = category.ToString(),
                Vendor = vendor.ToString(),
                Message = message,
                TimeStamp = _timeProvider.Now.ToUniversalTime()
            });
        }

        public void RecordCheckpoint(string deviceId, IProfilingDataPoint dataPoint)
        {
            if (!IsProfilingEnabled(deviceId))
                return;
            var list = _checkpoints.GetOrAdd(deviceId, _ => new List<IProfilingDataPoint>());
            // List is not thread-safe, so each device's list is locked for every add and for the
            // sort in Flush.
            lock (list)
            {
                list.Add(dataPoint);
            }
        }

        public void RecordCheckpointAndFlush(string deviceId, Category category, Vendor vendor, string message)
        {
            RecordCheckpoint(deviceId, category, vendor, message);
            Flush(deviceId);
        }

        public void RecordCheckpointAndFlush(string deviceId, IProfilingDataPoint lastDataPoint)
        {
            RecordCheckpoint(deviceId, lastDataPoint);
            Flush(deviceId);
        }

        public void Flush(string deviceId)
        {
            if (!_checkpoints.TryRemove(deviceId, out var list))
                return;
            List<IProfilingDataPoint> points;
            lock (list)
            {
                // Sorted so the earliest point becomes the zero for the offsets, whatever order
                // the points were added in.
                points = list.OrderBy(point => point.TimeStamp).ToList();
            }
            if (points.Count == 0)
                return;
            var start = points[0].TimeStamp;
            foreach (var point in points)
            {
                // Example: points at T, T plus 250 ms and T plus 1.2 s are logged as +0ms, +250ms
                // and +1200ms. Offsets are truncated to whole milliseconds.
                _logProvider.Timing.Log(Vendor.Core, "[Profiling] {0} +{1}ms {2} {3}: {4}", deviceId,
                    (long)(point.TimeStamp - start).TotalMilliseconds, point.Vendor, point.Category, point.Message);
            }
        }

        public void Log(string message)
        {
            if (_environment.IsProfilingEnabled ?? false)
                _logProvider.Timing.Log(Vendor.Core, "[Profiling] {0}", message);
        }

        /// <summary>The device's clock may differ from ours: TimeOffset (ms) is added to each of its times.</summary>
        public void BulkRecordCheckpoints(string deviceId, IBulkProfilingData data)
        {
            // Null data or null checkpoints record nothing. Each point is changed in place before
            // it is recorded: with TimeOffset 2000, a point the device stamped at T is stored at T
            // plus two seconds. The offset is applied even when profiling is off and the point is
            // then dropped.
            foreach (var point in data?.Checkpoints ?? Enumerable.Empty<IProfilingDataPoint>())
            {
                point.TimeStamp = point.TimeStamp.AddMilliseconds(data.TimeOffset);
                RecordCheckpoint(deviceId, point);
            }
        }
    }
}
