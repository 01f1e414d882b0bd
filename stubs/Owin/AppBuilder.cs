// Stand-in for the Owin package (IAppBuilder), which no registry serves: a pipeline builder whose
// middleware is the OWIN delegate form, Func<AppFunc, AppFunc>, each wrapping the next.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }

        /// <summary>Adds a middleware: a Func&lt;AppFunc, AppFunc&gt; given the next step.</summary>
        IAppBuilder Use(object middleware, params object[] args);
    }
}

namespace Microsoft.Owin.Builder
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class AppBuilder : global::Owin.IAppBuilder
    {
        private readonly List<Func<AppFunc, AppFunc>> _middleware = new List<Func<AppFunc, AppFunc>>();

        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public global::Owin.IAppBuilder Use(object middleware, params object[] args)
        {
            _middleware.Add(middleware as Func<AppFunc, AppFunc>
                ?? throw new NotSupportedException("Only Func<AppFunc, AppFunc> middleware is supported: " + middleware));
            return this;
        }

        /// <summary>The pipeline; what no middleware answers ends as 404.</summary>
        public AppFunc Build()
        {
            AppFunc end = environment =>
            {
                environment["owin.ResponseStatusCode"] = 404;
                return Task.FromResult(0);
            };
            return Enumerable.Reverse(_middleware).Aggregate(end, (next, middleware) => middleware(next));
        }
    }
}
