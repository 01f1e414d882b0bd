/*
 * Lists log levels in rising severity, from Trace at 0 to Fatal at 5.
 */
namespace Mps.Client.Mfp.WebHost.Implementation
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
    }
}
