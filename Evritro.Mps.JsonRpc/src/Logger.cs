using System;

namespace Evritro.Mps.JsonRpc
{
    public enum LogLevel
    {
        Nothing,
        Critical,
        Error,
        Information,
        Debug,
        Verbose
    }

    /// <summary>One line of the JSON-RPC engine's log.</summary>
    public class LogData
    {
        public LogLevel Level { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Where the JSON-RPC engine of the process logs: nowhere until a host sets Redirect.
    /// </summary>
    public static class Logger
    {
        public static Action<LogData> Redirect { get; set; }

        internal static void Log(LogLevel level, string message)
        {
            Redirect?.Invoke(new LogData { Level = level, Message = "[JsonRpc] " + message });
        }
    }
}
