using ElteLix.Mps.Client.Mfp.Constants;

namespace Mps.Client.Mfp.Service.Commons.Profiling.Interfaces
{
    /// <summary>
    /// Devices are identified by their IP address passed as deviceId; checkpoints accumulate per
    /// device until flushed.
    /// </summary>
    public interface IProfilingService
    {
        /// <summary>
        /// Check if profiling is enabled for a device
        /// </summary>
        /// <param name="deviceId">The IP of the device</param>
        /// <returns>Whether or not profiling was requested</returns>
        bool IsProfilingEnabled(string deviceId);

        /// <summary>
        /// Record a checkpoint against a device
        /// </summary>
        /// <param name="deviceId">The IP of the device</param>
        /// <param name="category">The category for the checkpoint (where in the lifecycle of a print job this is logged</param>
        /// <param name="vendor">The vendor of the device </param>
        /// <param name="message">The message for the checkpoint</param>
        void RecordCheckpoint(string deviceId, Category category, Vendor vendor, string message);

        /// <summary>
        /// Record a checkpoint against a device
        /// </summary>
        /// <param name="deviceId">The IP of the device</param>
        /// <param name="dataPoint">The profiling data pointobject</param>
        void RecordCheckpoint(string deviceId, IProfilingDataPoint dataPoint);

        /// <summary>
        /// Record a checkpoint against a device and flush the data
        /// </summary>
        /// <param name="deviceId">The IP of the device</param>
        /// <param name="category">The category for the checkpoint (where in the lifecycle of a print job this is logged</param>
        /// <param name="vendor">The vendor of the device </param>
        /// <param name="message">The message for the checkpoint</param>
        void RecordCheckpointAndFlush(string deviceId, Category category, Vendor vendor, string message);

        /// <summary>
        /// Record a checkpoint against a device and flush the data
        /// </summary>
        /// <param name="deviceId">The IP of the device</param>
        /// <param name="lastDataPoint">The profiling data point object</param>
        void RecordCheckpointAndFlush(string deviceId, IProfilingDataPoint lastDataPoint);


        /// <summary>
        /// Flush the data for a device
        /// </summary>
        /// <param name="deviceId">The IP of the device</param>
        void Flush(string deviceId);

        /// <summary>
        /// Record multiple checkpoints from a bulklog (typically sent from the device)
        /// </summary>
        /// <param name="deviceId">The IP of the device</param>
        /// <param name="data">The data being sent</param>
        void BulkRecordCheckpoints(string deviceId, IBulkProfilingData data);

        /// <summary>
        /// Log a message to the timing log while profiling is on
        /// </summary>
        /// <param name="message">The message</param>
        void Log(string message);
    }
}
