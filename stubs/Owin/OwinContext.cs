// Stand-in for Microsoft.Owin (Katana), which no registry serves: the request context over an OWIN
// environment (the dictionary a server hands each request). Only the members the project reads.
using System.Collections.Generic;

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

    /// <summary>The context of one request; its values live in the OWIN environment.</summary>
    public class OwinContext : IOwinContext
    {
        public OwinContext(IDictionary<string, object> environment)
        {
            Environment = environment;
            Request = new OwinRequest(environment);
        }

        public IDictionary<string, object> Environment { get; }

        public IOwinRequest Request { get; }
    }

    public class OwinRequest : IOwinRequest
    {
        private readonly IDictionary<string, object> _environment;

        public OwinRequest(IDictionary<string, object> environment)
        {
            _environment = environment;
        }

        public string RemoteIpAddress => _environment.TryGetValue("server.RemoteIpAddress", out var value) ? value as string : null;
    }
}
