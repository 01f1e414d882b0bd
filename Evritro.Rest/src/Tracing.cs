/*
 * Supporting types for REST calls: an exception that carries the error response, a process-wide
 * registry that passes trace events on to interceptors, and extensions that render request and
 * response messages as text for logs. Trace calls go through ServiceClientTracing. It does nothing
 * until IsEnabled is set, and then calls each registered interceptor in turn.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Evritro.Rest
{
    /// <summary>The client credentials of the site service, fetched when first asked for.</summary>
    public interface IClientCredentialStorage
    {
        Task<IClientCredentials> ClientCredentials { get; }
    }

    /// <summary>The answer of a token request.</summary>
    public class AccessTokenResponse : TokenFields
    {
    }

    /// <summary>A REST call answered with an error status; Response is that answer.</summary>
    public class HttpErrorResponseException : Exception
    {
        /// <summary>
        /// The message gives the status as a number with its reason phrase, for example "The
        /// service answered 404 Not Found.". The response object itself is kept, so a handler can
        /// still read its headers and content.
        /// </summary>
        public HttpErrorResponseException(HttpResponseMessage response)
            : base($"The service answered {(int)response.StatusCode} {response.ReasonPhrase}.")
        {
            Response = response;
        }

        public HttpResponseMessage Response { get; }
    }

    /// <summary>Receives the trace of every REST call while tracing is on.</summary>
    public interface IServiceClientTracingInterceptor
    {
        void Configuration(string source, string name, string value);
        void EnterMethod(string invocationId, object instance, string method, IDictionary<string, object> parameters);
        void ExitMethod(string invocationId, object returnValue);
        void Information(string message);
        void ReceiveResponse(string invocationId, HttpResponseMessage response);
        void SendRequest(string invocationId, HttpRequestMessage request);
        void TraceError(string invocationId, Exception exception);
    }

    /// <summary>The process-wide list of REST tracing interceptors.</summary>
    public static class ServiceClientTracing
    {
        /// <summary>
        /// Used as a concurrent set. The interceptors are the keys and the bool values are never
        /// read, so adding the same interceptor twice leaves one entry.
        /// </summary>
        private static readonly ConcurrentDictionary<IServiceClientTracingInterceptor, bool> Interceptors =
            new ConcurrentDictionary<IServiceClientTracingInterceptor, bool>();

        /// <summary>
        /// Off by default. While it is false, every trace call returns before touching the
        /// interceptors.
        /// </summary>
        public static bool IsEnabled { get; set; }

        public static void AddTracingInterceptor(IServiceClientTracingInterceptor interceptor)
        {
            // Indexer assignment rather than Add, so registering an interceptor again overwrites
            // its entry instead of throwing.
            Interceptors[interceptor] = true;
        }

        public static void SendRequest(string invocationId, HttpRequestMessage request) =>
            Each(i => i.SendRequest(invocationId, request));

        public static void ReceiveResponse(string invocationId, HttpResponseMessage response) =>
            Each(i => i.ReceiveResponse(invocationId, response));

        public static void Error(string invocationId, Exception exception) =>
            Each(i => i.TraceError(invocationId, exception));

        /// <summary>
        /// Copies the keys with ToList before looping, so an interceptor added from another thread
        /// does not change the set being iterated. An exception from one interceptor stops the rest
        /// from being called and reaches the caller of the trace method.
        /// </summary>
        private static void Each(Action<IServiceClientTracingInterceptor> action)
        {
            if (!IsEnabled)
                return;
            foreach (var interceptor in Interceptors.Keys.ToList())
                action(interceptor);
        }
    }

    /// <summary>
    /// Builds log text as a first line, then one "Name: v1, v2" line per header, then the body.
    /// </summary>
    public static class HttpMessageExtensions
    {
        /// <summary>The request line, headers and body, for a log.</summary>
        public static string AsFormattedString(this HttpRequestMessage request)
        {
            var text = new StringBuilder().AppendLine($"{request.Method} {request.RequestUri}");
            // Message headers come first and content headers after them. With a null Content, only
            // the request line and the message headers appear.
            AppendHeaders(text, request.Headers);
            if (request.Content != null)
            {
                AppendHeaders(text, request.Content.Headers);
                // Reads the whole body synchronously, so the caller blocks until the content has
                // been read.
                text.AppendLine(request.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            }
            return text.ToString();
        }

        /// <summary>The status line, headers and body, for a log.</summary>
        public static string AsFormattedString(this HttpResponseMessage response)
        {
            // The status is written as its number, for example "200 OK".
            var text = new StringBuilder().AppendLine($"{(int)response.StatusCode} {response.ReasonPhrase}");
            AppendHeaders(text, response.Headers);
            if (response.Content != null)
            {
                AppendHeaders(text, response.Content.Headers);
                text.AppendLine(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            }
            return text.ToString();
        }

        private static void AppendHeaders(StringBuilder text, System.Net.Http.Headers.HttpHeaders headers)
        {
            // The values of one header are joined with ", ", for example "Accept: a, b".
            foreach (var header in headers)
                text.AppendLine($"{header.Key}: {string.Join(", ", header.Value)}");
        }
    }
}
