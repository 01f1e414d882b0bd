// Stand-in for Microsoft.Owin (Katana), which no registry serves: only the request context
// members the project reads. An OWIN host puts the context of each request here.
namespace Microsoft.Owin
{
    public interface IOwinRequest
    {
        string RemoteIpAddress { get; }
    }

    public interface IOwinContext
    {
        IOwinRequest Request { get; }
    }
}
