// Stand-in for the result and version types of the DRADEVIO OpenAPI SDK's setup sequence library
// (a device SDK that can't be had here). Only the values the callers name.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary
{
    /// <summary>How a request to the device ended. Callers name success in two ways; both are one value.</summary>
    public enum ConnectionResult
    {
        Success,
        Successful = Success,
        /// <summary>The device answered with an error (see LastConnectionError).</summary>
        Fault,
        /// <summary>The main request succeeded but a part of it (an icon) did not.</summary>
        PartialSucceeded,
        /// <summary>Nothing answered at the device's address and port.</summary>
        Timeout
    }

    /// <summary>The setup function versions the library speaks: E 2.0, F 2.1, H 3.5, I 3.6.</summary>
    public enum SetupFunctionVersionType
    {
        NoSupport,
        VersionE,
        VersionF,
        VersionH,
        VersionI,
        /// <summary>The names other callers give NoSupport and VersionH (3.5).</summary>
        NONE = NoSupport,
        V3_5 = VersionH
    }

    /// <summary>The special users an account map can be kept for.</summary>
    public enum SpecialUserType
    {
        PublicUser,
        BoxAdmin
    }
}
