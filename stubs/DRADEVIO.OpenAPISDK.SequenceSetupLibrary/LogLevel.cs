// Stand-in for the log level setting of the DRADEVIO OpenAPI SDK's setup sequence library (a
// device SDK that can't be had here). Only the level type the host's settings name.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary
{
    /// <summary>How much the SDK writes to its own log, from most to least.</summary>
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Off
    }
}
