// Stand-in for Microsoft.Owin.Hosting and Microsoft.Owin.Host.HttpListener (Katana), which no registry
// serves: WebApp.Start runs the startup's pipeline on System.Net.HttpListener at the given URLs (http
// or https; Mono takes an https port's certificate from ~/.config/.mono/httplistener/<port>.cer/.pvk).
// Each request becomes an OWIN environment; the response is buffered and sent when the pipeline ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Owin.Builder;
using Owin;

namespace Microsoft.Owin.Hosting
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class StartOptions
    {
        public StartOptions()
        {
        }

        public StartOptions(string url)
        {
            Urls.Add(url);
        }

        public IList<string> Urls { get; } = new List<string>();

        /// <summary>Katana's server assembly; HttpListener is the only server here.</summary>
        public string ServerFactory { get; set; }
    }

    public static class WebApp
    {
        public static IDisposable Start(StartOptions options, Action<IAppBuilder> startup)
        {
            var builder = new AppBuilder();
            startup(builder);
            // options.ServerFactory is never read: every start uses this HttpListener server,
            // whereas Katana loads the server named there.
            return new HttpListenerServer(options.Urls, builder.Build());
        }

        public static IDisposable Start(string url, Action<IAppBuilder> startup) => Start(new StartOptions(url), startup);
    }

    internal sealed class HttpListenerServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly AppFunc _app;
        private readonly List<string> _pathBases;

        public HttpListenerServer(IEnumerable<string> urls, AppFunc app)
        {
            _app = app;
            // Every prefix ends in "/". Its host becomes "+" (any): Mono's HttpListener shares a port only
            // between prefixes on one address, and the host's WCF services take the port for any address.
            foreach (var url in urls)
            {
                var uri = new Uri(url.Replace("://*:", "://localhost:").Replace("://+:", "://localhost:"));
                _listener.Prefixes.Add(uri.Scheme + "://+:" + uri.Port + uri.AbsolutePath.TrimEnd('/') + "/");
            }
            _pathBases = _listener.Prefixes.Select(p => "/" + p.Substring(p.IndexOf('/', p.IndexOf("://") + 3) + 1).TrimEnd('/'))
                .Select(p => p == "/" ? "" : p).OrderByDescending(p => p.Length).ToList();
            _listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "OWIN HttpListener" }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Task.Run(() => ServeAsync(context));
            }
        }

        private async Task ServeAsync(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = Uri.UnescapeDataString(request.Url.AbsolutePath);
                var pathBase = _pathBases.First(b => b == "" || path.StartsWith(b + "/", StringComparison.OrdinalIgnoreCase) || path.Equals(b, StringComparison.OrdinalIgnoreCase));
                var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                foreach (string name in request.Headers)
                    requestHeaders[name] = request.Headers.GetValues(name);
                var responseHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                var body = new MemoryStream();
                // The environment has no server.OnSendingHeaders entry, which Katana's
                // HttpListener host supplies, so callbacks registered through it cannot run here.
                // owin.CallCancelled is CancellationToken.None, so it never fires; Katana cancels
                // that token when the request is aborted.
                var environment = new Dictionary<string, object>(StringComparer.Ordinal)
                {
                    ["owin.Version"] = "1.0",
                    ["owin.CallCancelled"] = CancellationToken.None,
                    ["owin.RequestMethod"] = request.HttpMethod,
                    ["owin.RequestScheme"] = request.Url.Scheme,
                    ["owin.RequestPathBase"] = pathBase,
                    ["owin.RequestPath"] = path.Substring(pathBase.Length),
                    ["owin.RequestQueryString"] = request.Url.Query.TrimStart('?'),
                    ["owin.RequestProtocol"] = "HTTP/" + request.ProtocolVersion,
                    ["owin.RequestHeaders"] = requestHeaders,
                    ["owin.RequestBody"] = request.InputStream,
                    ["owin.ResponseHeaders"] = responseHeaders,
                    ["owin.ResponseBody"] = body,
                    ["server.RemoteIpAddress"] = request.RemoteEndPoint?.Address.ToString(),
                    ["server.RemotePort"] = request.RemoteEndPoint?.Port.ToString(),
                    ["server.LocalIpAddress"] = request.LocalEndPoint?.Address.ToString(),
                    ["server.LocalPort"] = request.LocalEndPoint?.Port.ToString(),
                    ["server.IsLocal"] = request.IsLocal,
                };
                await _app(environment).ConfigureAwait(false);

                response.StatusCode = environment.TryGetValue("owin.ResponseStatusCode", out var status) ? (int)status : 200;
                if (environment.TryGetValue("owin.ResponseReasonPhrase", out var reason) && reason != null)
                    response.StatusDescription = (string)reason;
                foreach (var header in responseHeaders)
                {
                    // A Content-Length header set by the pipeline is dropped, and the length of
                    // the buffered body is sent in its place. Katana instead passes the
                    // application's Content-Length on to HttpListener.
                    if (header.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        response.ContentType = header.Value.FirstOrDefault();
                    else
                        foreach (var value in header.Value)
                            response.AppendHeader(header.Key, value);
                }
                response.ContentLength64 = body.Length;
                body.Position = 0;
                await body.CopyToAsync(response.OutputStream).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("OWIN request failed: " + ex);
                try
                {
                    response.StatusCode = 500;
                }
                catch (Exception)
                {
                    // The headers were already sent.
                }
            }
            finally
            {
                try
                {
                    response.Close();
                }
                catch (Exception)
                {
                    // The client went away.
                }
            }
        }
    }
}
