// Stand-in for the DRADEVIO OpenAPI SDK's process-wide settings (CommonLibrary.Facade
// SDKServicePointManager), a device SDK that can't be had here. Only the settings the callers set.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade
{
    /// <summary>Settings that apply to every SDK request made in this process.</summary>
    public static partial class SDKServicePointManager
    {
        /// <summary>What an application registration leaves behind on this side.</summary>
        public static class ApplicationRegistration
        {
            /// <summary>When true, each registration sent to a device is also written as an XML file.</summary>
            public static bool OutputXmlFile { get; set; }

            /// <summary>The folder those XML files go to.</summary>
            public static string OutputDirectory { get; set; }
        }
    }
}
