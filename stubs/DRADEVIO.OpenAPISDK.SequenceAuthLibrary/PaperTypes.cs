// Stand-in for the paper types of the DRADEVIO OpenAPI SDK's authentication library (a device SDK
// that can't be had here), which its counter reports use; callers name the types only. The other
// namespaces below are imported by callers, and none of their members is called.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade
{
    public enum PaperSizeType { }

    public enum PrintSideType { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Exceptions
{
    internal static class NamespaceMarker { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Utility
{
    internal static class NamespaceMarker { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppResults
{
    internal static class NamespaceMarker { }
}
