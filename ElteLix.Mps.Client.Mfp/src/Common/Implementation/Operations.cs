/*
 * Thin wrappers put the environment, clock, zip, event log and assembly calls behind interfaces,
 * so code that uses them can be given substitutes. Only the event log wrapper changes behaviour:
 * it swallows exceptions instead of passing them on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    public class EnvironmentOperations : IEnvironmentOperations
    {
        public string GetFolderPath(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);
    }

    public class TimeProvider : ITimeProvider
    {
        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        public DateTime Now => DateTime.Now;
    }

    /// <summary>Adds a file to a zip archive, creating the archive when it is not there.</summary>
    public class ZipCompression : ICompression
    {
        public void CreateEntryFromFile(string archiveFileName, string sourceFileName, string entryName)
        {
            // An existing archive is opened for update, so the new entry is added next to the
            // entries already there.
            using (var archive = ZipFile.Open(archiveFileName, File.Exists(archiveFileName) ? ZipArchiveMode.Update : ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(sourceFileName, entryName);
            }
        }
    }

    /// <summary>The Windows event log. Where the platform has none, the calls do nothing.</summary>
    public class EventLogOperations : IEventLogOperations
    {
        public bool SourceExists(string source)
        {
            // A failed check reports the source as present, so a caller that creates only missing
            // sources does not go on to CreateEventSource.
            try { return EventLog.SourceExists(source); }
            catch (Exception) { return true; }
        }

        public void CreateEventSource(string source, string logName)
        {
            // Any error is swallowed, so the source may still not exist after the call.
            try { EventLog.CreateEventSource(source, logName); }
            catch (Exception) { }
        }

        public void WriteEntry(string source, string message, EventLogEntryType type)
        {
            try { EventLog.WriteEntry(source, message, type); }
            catch (Exception) { }
        }
    }

    /// <summary>Version information of the program that runs the service.</summary>
    public class AssemblyOperations : IAssemblyOperations
    {
        public FileVersionInfo GetProcessVersion()
        {
            // GetEntryAssembly can be null when the process did not start from a managed entry
            // point; the executing assembly is used then.
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return FileVersionInfo.GetVersionInfo(assembly.Location);
        }
    }

    public class StringEncoder : IStringEncoder
    {
    }
}
