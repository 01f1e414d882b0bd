/*
 * Writes log lines as UTF-8 to a file named after the config type under the log path, and rotates
 * that file once it grows past the size limit. Rotation closes the stream and moves the file into
 * an archive folder under a timestamped name. A task then compresses it and deletes the oldest zip
 * archives until their total fits the same limit, and a fresh log file is opened. Writes and
 * stream swaps are serialized on LockObj, while archive work uses a separate lock. The logger's
 * own failures go to the Windows event log, and a failed write disposes the logger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Evritro.Core.CustomerContext.Interfaces;

using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    public class FileLogger : FormattedLogger, IFileLogger
    {
        #region Fields

        private readonly IFileSystem _fileSystem;
        private readonly ICompression _compression;
        private readonly IEventLogOperations _eventLog;
        /// <summary>
        /// Guards every use of _fileStream; it is also exposed through LockObj.
        /// </summary>
        private readonly object _lockObj = new object();
        /// <summary>
        /// Guards archive listing, compression and pruning separately from the write lock, so a
        /// background archive does not hold up writers.
        /// </summary>
        private readonly object _archiveLockObj = new object();
        /// <summary>
        /// Stays null before the file is opened, after Dispose, and whenever MaxLogSizeInBytes is
        /// zero or less, because PrepareLogStream then opens nothing.
        /// </summary>
        private Stream _fileStream;

        #endregion Fields

        #region Properties

        public bool AutoFlush { get; private set; }
        public long MaxLogSizeInBytes { get; private set; }
        public bool IsDisposed { get; private set; }
        public string LogFilename { get; private set; }
        public string LogArchiveFolder { get; private set; }
        public object LockObj
        {
            get { return _lockObj; }
        }

        #endregion Properties

        public FileLogger(IFileSystem fileSystem, ICompression compression, IEventLogOperations eventLog, ITimeProvider timeProvider, ICustomerContextAccessor customerContextAccessor, ILoggerConfig config) : base(timeProvider, customerContextAccessor)
        {
            // Sits outside the try block, so a null config throws ArgumentException instead of
            // producing a disposed logger.
            ValidateArgumentNotNull("config", config);

            _fileSystem = fileSystem;
            _compression = compression;
            _eventLog = eventLog;
            // config.IncludeVerbose is not read here, so this logger accepts verbose messages
            // unless the property is changed later.
            IncludeVerbose = true;
            AutoFlush = true;

            try
            {
                // The long constants make this 64-bit arithmetic. The default of 128 MB gives
                // 134,217,728 bytes, and values above 2047 MB do not overflow.
                MaxLogSizeInBytes = config.MaxLogFileSizeInMb * 1024L * 1024L;

                SourceName = config.Type;
                // For example, Type "Runtime" with LogPath C:\Logs gives C:\Logs\Runtime.log and
                // the archive folder C:\Logs\RuntimeLogArchive. SourceName is also the event-log
                // source name.
                LogFilename = _fileSystem.Path.Combine(config.LogPath, SourceName + ".log");
                LogArchiveFolder = _fileSystem.Path.Combine(config.LogPath, SourceName + "LogArchive");

                if (!_fileSystem.Directory.Exists(config.LogPath))
                {
                    _fileSystem.Directory.CreateDirectory(config.LogPath);
                }

                // Append mode continues an existing log file instead of truncating it.
                PrepareLogStream(true);
            }
            catch (Exception e)
            {
                // The constructor does not throw here. The caller gets a disposed logger, and each
                // of its later writes only reports that no log file is active.
                LogLogError(@"Failed to initialize log file with errors: {0}", e.Message);
                Dispose();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (_fileStream != null)
                    {
                        // Monitor locks are re-entrant, so this works even when Dispose is reached
                        // from LogAndArchive, which already holds LockObj.
                        lock (LockObj)
                        {
                            _fileStream.Dispose();
                            _fileStream = null;
                        }
                    }
                }
            }

            IsDisposed = true;
        }

        #endregion IDisposable Members

        #region Logging Methods

        public void LogAndArchive(string message, bool archiveAsync)
        {
            if ((_fileStream != null) && (!IsDisposed))
            {
                // Encoding happens before the lock is taken. Every message gets a CRLF terminator.
                var bytes = Encoding.UTF8.GetBytes(message + "\r\n");
                lock (LockObj)
                {
                    try
                    {
                        // Write and flush
                        _fileStream.Write(bytes, 0, bytes.Length);

                        if (AutoFlush)
                            _fileStream.Flush();

                        // The check runs after the write, so the file can exceed the limit by one
                        // message. With a 100-byte limit, a 10-byte write at position 95 reaches
                        // 105 and triggers rotation.
                        if (_fileStream.Position > MaxLogSizeInBytes)
                        {
                            RotateLogFile(archiveAsync);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any write or rotation failure disposes the logger permanently, and later
                        // calls only produce event-log errors.
                        LogLogError(@"Failed to write log file with errors: {0}", ex.Message);
                        Dispose();
                    }
                }
            }
            else
            {
                LogLogError(@"An attempt to log was made while no active log file is present.");
            }
        }

        #endregion Logging Methods

        #region Helpers

        /// <summary>
        /// Every message type goes to the same file, with archiving done asynchronously.
        /// </summary>
        protected override void Log(MessageType messageType, string message) => LogAndArchive(message, true);

        private void ValidateArgumentNotNull(string name, object obj)
        {
            if (obj == null)
                throw new ArgumentException(name + " cannot be null");
        }

        private void PrepareLogStream(bool append)
        {
            // If MaxLogSizeInBytes is zero or less, nothing is opened. Otherwise an IOException is
            // retried up to four times, with 200 ms waits between attempts, and the fourth failure
            // is reported and rethrown. FileShare.Read lets other readers open the file while it
            // is being written.
            lock (LockObj)
            {
                if (MaxLogSizeInBytes > 0)
                {
                    const int MAX_RETRIES = 4;

                    for (int tries = 1; tries <= MAX_RETRIES; ++tries)
                    {
                        try
                        {
                            _fileStream = _fileSystem.FileInfo.FromFileName(LogFilename).Open(
                                append ? FileMode.Append : FileMode.Create,
                                FileAccess.Write,
                                FileShare.Read);
                            return;
                        }
                        catch (IOException)
                        {
                            if (tries == MAX_RETRIES)
                            {
                                LogLogError(@"Unable to create logfile " + LogFilename);

                                throw;
                            }

                            //Try again after waiting.
                            Thread.Sleep(200);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes to the event source named by SourceName, creating it under the Application log if
        /// it is missing. Every exception, including a bad format, is swallowed, so reporting an
        /// error never fails the logger.
        /// </summary>
        private void LogLogError(string format, params object[] args)
        {
            try
            {
                string message = string.Format(format, args);

                if (!_eventLog.SourceExists(SourceName))
                {
                    _eventLog.CreateEventSource(SourceName, "Application");
                }

                _eventLog.WriteEntry(SourceName, message, EventLogEntryType.Error);
            }
            catch
            {
                // Swallow exceptions
            }
        }

        /// <summary>
        /// Runs with LockObj held. The sortable "s" timestamp has its colons replaced by dashes, so
        /// a time of 13:45:07 becomes 13-45-07, producing names like Runtime_&lt;stamp&gt;.log.zip.
        /// </summary>
        private void RotateLogFile(bool archiveAsync)
        {
            var nowString = _timeProvider.Now.ToString(@"s").Replace(@":", @"-");

            var logFileNameWithoutExtension = _fileSystem.Path.GetFileNameWithoutExtension(LogFilename);
            var backupFilename = _fileSystem.Path.Combine(LogArchiveFolder,
                logFileNameWithoutExtension + @"_" + nowString + @".log.zip");
            var tempFilename = _fileSystem.Path.Combine(LogArchiveFolder,
                logFileNameWithoutExtension + @"_" + nowString + @".log");

            // The stream must be closed before the file can be moved.
            _fileStream.Dispose();

            try
            {
                if (!_fileSystem.Directory.Exists(LogArchiveFolder))
                {
                    _fileSystem.Directory.CreateDirectory(LogArchiveFolder);
                }
                // Clears a leftover temp file with the same name, as when two rotations happen
                // within the same second.
                DeleteFile(tempFilename);
                _fileSystem.File.Move(LogFilename, tempFilename);

                // Errors inside the task are handled by ArchiveLogFile itself. In synchronous
                // mode, Wait makes the caller wait until compression and pruning have finished.
                Task task = Task.Factory.StartNew(
                    () => ArchiveLogFile(tempFilename, backupFilename));

                if (!archiveAsync)
                    task.Wait();
            }
            catch (Exception ex)
            {
                // Even after a failure the log is reopened below in Create mode, which truncates
                // LogFilename if the move did not happen.
                LogLogError(@"Failed to rotate log file to {0} with errors: {1}", backupFilename, ex.Message);
            }

            // If reopening still fails after its retries, the exception reaches the catch block in
            // LogAndArchive, which disposes the logger.
            PrepareLogStream(false);
        }

        private IList<FileInfoBase> GetArchivedFiles()
        {
            // Lists only *.zip files, oldest write time first. Callers already hold this lock,
            // which is re-entrant.
            lock (_archiveLockObj)
            {
                return
                    _fileSystem.DirectoryInfo.FromDirectoryName(LogArchiveFolder).GetFileSystemInfos("*.zip")
                               .OfType<FileInfoBase>()
                               .OrderBy(f => f.LastWriteTimeUtc)
                               .ToList();
            }
        }

        /// <summary>
        /// After compressing, deletes archives oldest first until their combined size is within
        /// MaxLogSizeInBytes. For example, with a 10 MB limit and archives of 4, 4 and 5 MB (13 MB
        /// in total), the oldest 4 MB file is removed, leaving 9 MB.
        /// </summary>
        private void ArchiveLogFile(string tempFilename, string backupFilename)
        {
            try
            {
                lock (_archiveLockObj)
                {
                    ArchiveFile(tempFilename, backupFilename);

                    // delete as many old logs as needed to keep total log size within MaxLogSizeInBytes
                    var archiveFiles = GetArchivedFiles();

                    long size = archiveFiles.Sum(f => f.Length);
                    while (size > MaxLogSizeInBytes && archiveFiles.Count > 0)
                    {
                        var fileName = archiveFiles[0].FullName;
                        try
                        {
                            DeleteFile(fileName);
                        }
                        catch (Exception ex)
                        {
                            LogLogError(@"Fail to delete old log file {0} with errors: {1}", fileName, ex.Message);
                        }

                        // The entry is dropped from the list even when its delete failed, so the
                        // loop always ends.
                        archiveFiles.RemoveAt(0);
                        size = archiveFiles.Sum(f => f.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLogError(@"Fail to zip log file {0} with errors: {1}", tempFilename, ex.Message);
            }
        }

        /// <summary>
        /// A missing file is a no-op. Attributes such as read-only are cleared first so that Delete
        /// succeeds. Errors are reported and swallowed, so callers carry on.
        /// </summary>
        private void DeleteFile(string fileName)
        {
            try
            {
                if (_fileSystem.File.Exists(fileName))
                {
                    _fileSystem.File.SetAttributes(fileName, FileAttributes.Normal);
                    _fileSystem.File.Delete(fileName);
                }
            }
            catch (Exception ex)
            {
                LogLogError(@"Error deleting file [" + fileName + @"]. " + ex.Message);
            }
        }

        private void ArchiveFile(string sourceFile, string archiveFile)
        {
            try
            {
                // Only the file name is used, so the entry inside the zip has no directory path.
                var entryName = _fileSystem.Path.GetFileName(sourceFile);

                // Add the file with a zipping compression
                _compression.CreateEntryFromFile(archiveFile, sourceFile, entryName);

                // Delete the source file
                DeleteFile(sourceFile);
            }
            catch (Exception ex)
            {
                LogLogError(@"Error compressing file [" + sourceFile + @"]. " + ex.Message);
            }
        }

        #endregion Helpers
    }
}
