// Stand-in for Microsoft.AspNet.WebApi.Owin (Web API's OWIN host, which no registry serves), on the served
// Microsoft.AspNet.WebApi.Core: UseWebApi runs each OWIN request through a Web API HttpServer of the
// configuration, rooted at the request's path base, with the OWIN context in the request's properties
// ("MS_OwinContext") and the server's user, else an anonymous one, as its principal, and writes the answer
// back into the OWIN environment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;
using Microsoft.Owin;

namespace Owin
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder app, HttpConfiguration configuration)
        {
            var invoker = new HttpMessageInvoker(new HttpServer(configuration), false);
            // The next middleware is never invoked, so every request ends in Web API. The
            // library's adapter, by contrast, passes a request that matched no route on to the
            // next middleware.
            return app.Use(new Func<AppFunc, AppFunc>(next => async environment =>
            {
                var headers = (IDictionary<string, string[]>)environment["owin.RequestHeaders"];
                var pathBase = (string)environment["owin.RequestPathBase"];
                var query = (string)environment["owin.RequestQueryString"];
                var uri = new Uri(environment["owin.RequestScheme"] + "://" + headers["Host"].First() + pathBase +
                    environment["owin.RequestPath"] + (string.IsNullOrEmpty(query) ? "" : "?" + query));
                var request = new HttpRequestMessage(new HttpMethod((string)environment["owin.RequestMethod"]), uri)
                {
                    Content = new StreamContent((Stream)environment["owin.RequestBody"])
                };
                foreach (var header in headers)
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                request.Properties["MS_OwinContext"] = new OwinContext(environment);
                request.Properties["MS_OwinEnvironment"] = environment;
                request.SetRequestContext(new HttpRequestContext
                {
                    Configuration = configuration,
                    VirtualPathRoot = string.IsNullOrEmpty(pathBase) ? "/" : pathBase,
                    Principal = (environment.TryGetValue("server.User", out var user) ? user as IPrincipal : null)
                        ?? new GenericPrincipal(new GenericIdentity(string.Empty), new string[0]),
                    IsLocal = environment.TryGetValue("server.IsLocal", out var local) && local is bool isLocal && isLocal,
                    Url = new UrlHelper(request)
                });
                using (var response = await invoker.SendAsync(request, (CancellationToken)environment["owin.CallCancelled"]).ConfigureAwait(false))
                {
                    environment["owin.ResponseStatusCode"] = (int)response.StatusCode;
                    environment["owin.ResponseReasonPhrase"] = response.ReasonPhrase;
                    var responseHeaders = (IDictionary<string, string[]>)environment["owin.ResponseHeaders"];
                    foreach (var header in response.Headers.Concat(response.Content?.Headers ?? Enumerable.Empty<KeyValuePair<string, IEnumerable<string>>>()))
                        responseHeaders[header.Key] = header.Value.ToArray();
                    if (response.Content != null)
                        await response.Content.CopyToAsync((Stream)environment["owin.ResponseBody"]).ConfigureAwait(false);
                }
            }));
        }
    }
}
