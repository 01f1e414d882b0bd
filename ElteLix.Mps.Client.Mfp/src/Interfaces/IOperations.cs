/*
 * Narrow interfaces over what the client takes from its surroundings: the .config file, special
 * folders, archives, the Windows event log, the clock, the process version and local host and
 * customer details. Code that depends on them can be given other implementations.
 */
using System;
using System.Diagnostics;

namespace ElteLix.Mps.Client.Mfp.Interfaces
{
    /// <summary>Reads a value of a name/value section of the program's .config file.</summary>
    public interface IConfigurationReader
    {
        /// <summary>
        /// The result for a missing section or key is left to the implementation.
        /// </summary>
        string GetSetting(string section, string key);
    }

    public interface IEnvironmentOperations
    {
        string GetFolderPath(Environment.SpecialFolder folder);
    }

    public interface ICompression
    {
        void CreateEntryFromFile(string archiveFileName, string sourceFileName, string entryName);
    }

    public interface IEventLogOperations
    {
        bool SourceExists(string source);
        void CreateEventSource(string source, string logName);
        void WriteEntry(string source, string message, EventLogEntryType type);
    }

    public interface ITimeProvider
    {
        /// <summary>
        /// Code reads the time through this property instead of DateTime.Now, so the implementation
        /// decides the time it sees.
        /// </summary>
        DateTime Now { get; }
    }

    public interface IAssemblyOperations
    {
        FileVersionInfo GetProcessVersion();
    }

    public interface IStringEncoder
    {
    }

    public interface ILocalEnvironmentAgent
    {
        bool FqdnHasChanged { get; }
    }

    public interface ICustomerIdProvider
    {
        Guid CustomerId { get; }
    }
}
