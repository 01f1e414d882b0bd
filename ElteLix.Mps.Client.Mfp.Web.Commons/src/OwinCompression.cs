/*
 * Wraps the rest of an OWIN pipeline so its response can be gzipped. When the request accepts
 * gzip, the downstream body is captured in a memory buffer and the server's stream is put back.
 * The buffer is then copied as it is, or written through a GZipStream onto that stream, depending
 * on its size and any existing Content-Encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using ElteLix.Mps.Client.Mfp.Web.Commons.Implementation;

namespace ElteLix.Mps.Client.Mfp.Web.Commons.Implementation
{
    /// <summary>Which answers of a self-hosted web app are compressed.</summary>
    public class CompressionSettings
    {
        /// <summary>Smaller bodies go as they are.</summary>
        public int MinimumSize { get; set; } = 1024;
    }
}

namespace ElteLix.Mps.Client.Mfp.Web.Commons.Middleware
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    /// <summary>OWIN middleware that gzips the answer for a client that accepts gzip.</summary>
    public class OwinCompression
    {
        private readonly CompressionSettings _settings;

        public OwinCompression(CompressionSettings settings)
        {
            _settings = settings;
        }

        public AppFunc Invoke(AppFunc next) => async environment =>
        {
            var requestHeaders = (IDictionary<string, string[]>)environment["owin.RequestHeaders"];
            // Any comma-separated entry starting with gzip counts, so "deflate, gzip" qualifies;
            // otherwise the request passes through unbuffered.
            if (!requestHeaders.TryGetValue("Accept-Encoding", out var encodings) ||
                !encodings.SelectMany(e => e.Split(',')).Any(e => e.Trim().StartsWith("gzip", StringComparison.OrdinalIgnoreCase)))
            {
                await next(environment).ConfigureAwait(false);
                return;
            }

            var body = (Stream)environment["owin.ResponseBody"];
            var buffer = new MemoryStream();
            // Downstream writes go to the buffer, so the full length is known before the headers
            // are decided.
            environment["owin.ResponseBody"] = buffer;
            await next(environment).ConfigureAwait(false);
            // Restored before writing, so the copy below goes to the server's real stream.
            environment["owin.ResponseBody"] = body;

            var responseHeaders = (IDictionary<string, string[]>)environment["owin.ResponseHeaders"];
            // With the default MinimumSize of 1024, an 800-byte body is sent uncompressed; a body
            // the app already encoded is not gzipped again.
            if (buffer.Length < _settings.MinimumSize || responseHeaders.ContainsKey("Content-Encoding"))
            {
                buffer.WriteTo(body);
                return;
            }
            responseHeaders["Content-Encoding"] = new[] { "gzip" };
            // The compressed length differs, so a Content-Length set downstream would no longer
            // match.
            responseHeaders.Remove("Content-Length");
            // leaveOpen true keeps the server's stream open when the GZipStream is disposed; the
            // dispose also flushes the last compressed bytes.
            using (var gzip = new GZipStream(body, CompressionLevel.Optimal, true))
                buffer.WriteTo(gzip);
        };
    }
}
