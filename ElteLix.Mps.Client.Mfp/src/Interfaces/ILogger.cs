/*
 * Contracts for the service's logging. ILogger writes vendor-tagged messages, and the three marker
 * interfaces below add no members, differing from ILogger only by type. IFileLogger adds a
 * size-limited file with an archive folder, ILogProvider groups three loggers, and ILoggerConfig
 * carries the settings a logger is set up from.
 */
using System;
using ElteLix.Mps.Client.Mfp.Constants;

namespace ElteLix.Mps.Client.Mfp.Interfaces
{
    /// <summary>A log sink. Messages are composite format strings, tagged with the vendor they concern.</summary>
    public interface ILogger
    {
        bool IncludeVerbose { get; set; }
        /// <summary>
        /// The args fill the {0}, {1} items of messageFormat, so literal braces in the text have to
        /// be doubled.
        /// </summary>
        void Log(Vendor vendor, string messageFormat, params object[] args);
        void LogError(Vendor vendor, string error, params object[] args);
        void LogError(Vendor vendor, Exception exception, string messageFormat, params object[] args);
        void LogVerbose(Vendor vendor, string messageFormat, params object[] args);
    }

    public interface ICompositeLogger : ILogger { }
    public interface ITraceLogger : ILogger { }
    public interface IEtwLogger : ILogger { }

    public interface IFileLogger : ILogger, IDisposable
    {
        bool AutoFlush { get; }
        long MaxLogSizeInBytes { get; }
        bool IsDisposed { get; }
        string LogFilename { get; }
        string LogArchiveFolder { get; }
        object LockObj { get; }
        void LogAndArchive(string message, bool archiveAsync);
    }

    /// <summary>The three log categories of the service.</summary>
    public interface ILogProvider
    {
        ILogger Runtime { get; }
        ILogger Deployment { get; }
        ILogger Timing { get; }
    }

    public interface ILoggerConfig
    {
        string Type { get; }
        bool IncludeVerbose { get; }
        bool UseTraceLog { get; }
        bool UseFileLog { get; }
        /// <summary>
        /// This value is in megabytes, while IFileLogger.MaxLogSizeInBytes is in bytes, so code
        /// passing one to the other has to convert.
        /// </summary>
        int MaxLogFileSizeInMb { get; }
        string LogPath { get; }
    }
}
