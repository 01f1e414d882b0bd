/*
 * Provides Web API message handlers that limit requests per client address and stamp the service
 * version on responses. It also holds the logger the throttle uses and an adapter from
 * Microsoft.Extensions.Logging to the service log. The throttling handler counts requests in fixed
 * clock minutes in its own dictionary, and reads only the limit and the IP switch from its policy.
 * Both handlers pass requests on through base.SendAsync, which runs the next handler in the
 * pipeline.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Microsoft.Owin;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using WebApiThrottle;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    public class WebApiThrottleLogger : IWebApiThrottleLogger
    {
        private readonly ILogProvider _logProvider;

        public WebApiThrottleLogger(ILogProvider logProvider)
        {
            _logProvider = logProvider;
        }

        /// <summary>
        /// Logs each rejected request at error level, with the limit that was exceeded.
        /// </summary>
        public void LogRejected(string clientIp, string requestUri, long limitPerMinute)
        {
            _logProvider.Runtime.LogError(Vendor.Core,
                "[WebApiThrottle] Request {0} from {1} rejected: more than {2} requests per minute.", requestUri,
                clientIp, limitPerMinute);
        }
    }

    /// <summary>
    /// Answers 429 to a client address that made more requests in the current minute than the
    /// policy allows. The policy comes from the throttling settings.
    /// </summary>
    public class WebApiThrottlingHandler : DelegatingHandler, IWebApiThrottlingHandler
    {
        private readonly IWebApiThrottleLogger _logger;
        private readonly ConcurrentDictionary<string, Tuple<long, int>> _counts = new ConcurrentDictionary<string, Tuple<long, int>>();

        public WebApiThrottlingHandler(IThrottlingEnvironment environment, IWebApiThrottleLogger logger)
        {
            _logger = logger;
            Policy = new ThrottlePolicy(perMinute: environment.AllowedConnectionsPerMinute) { IpThrottling = true };
        }

        public ThrottlePolicy Policy { get; set; }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var limit = Policy?.PerMinute;
            if (limit.HasValue && Policy.IpThrottling)
            {
                // The client address comes from the OWIN context that Web API stores in the
                // request properties. Without one, the key is the empty string and all such
                // requests share one counter.
                var clientIp = (request.Properties.TryGetValue("MS_OwinContext", out var context) ? context as IOwinContext : null)
                    ?.Request.RemoteIpAddress ?? string.Empty;
                // Whole minutes since DateTime's zero point, so the window resets at each clock
                // minute rather than sliding.
                var minute = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMinute;
                // Counts are immutable minute-and-count pairs that are replaced whole, so a count
                // from an earlier minute restarts at 1. With a limit of 60, the 61st request in
                // one minute is refused and the first request in the next minute is allowed again.
                // Refused requests still raise the count.
                var count = _counts.AddOrUpdate(clientIp, Tuple.Create(minute, 1),
                    (_, old) => old.Item1 == minute ? Tuple.Create(minute, old.Item2 + 1) : Tuple.Create(minute, 1));
                if (count.Item2 > limit.Value)
                {
                    _logger.LogRejected(clientIp, request.RequestUri?.ToString(), limit.Value);
                    // Answers directly without calling the next handler, so the request never
                    // reaches the controller.
                    return Task.FromResult(request.CreateResponse((HttpStatusCode)429, "API calls quota exceeded!"));
                }
            }

            return base.SendAsync(request, cancellationToken);
        }
    }

    /// <summary>Tells every Web API caller which version of the service answered.</summary>
    public class WebApiVersionHandler : DelegatingHandler, IWebApiVersionHandler
    {
        private readonly IExecutionEnvironment _environment;

        public WebApiVersionHandler(IExecutionEnvironment environment)
        {
            _environment = environment;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            // Added after the inner handlers return, so it is on every response that comes back
            // through here. The unvalidated add does not throw on an unusual version string.
            response.Headers.TryAddWithoutValidation("X-Service-Version", _environment.AssemblyVersion);
            return response;
        }
    }

    /// <summary>Hands Microsoft.Extensions.Logging output to the service's runtime log.</summary>
    public class LogProviderILoggerAdapter : Microsoft.Extensions.Logging.ILogger
    {
        private readonly ILogProvider _logProvider;

        public LogProviderILoggerAdapter(ILogProvider logProvider)
        {
            _logProvider = logProvider;
        }

        public void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, Microsoft.Extensions.Logging.EventId eventId,
            TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // The formatter runs before the level is checked, even for None.
            var message = formatter(state, exception);
            switch (logLevel)
            {
                case Microsoft.Extensions.Logging.LogLevel.None:
                    return;
                case Microsoft.Extensions.Logging.LogLevel.Error:
                case Microsoft.Extensions.Logging.LogLevel.Critical:
                    _logProvider.Runtime.LogError(Vendor.Core, exception, message);
                    break;
                case Microsoft.Extensions.Logging.LogLevel.Trace:
                case Microsoft.Extensions.Logging.LogLevel.Debug:
                    _logProvider.Runtime.LogVerbose(Vendor.Core, message);
                    break;
                default:
                    // Information, Warning and any other level go to the plain log, and the
                    // exception is not passed on.
                    _logProvider.Runtime.Log(Vendor.Core, message);
                    break;
            }
        }

        public bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel) => logLevel != Microsoft.Extensions.Logging.LogLevel.None;

        /// <summary>
        /// No scope object is returned, so scopes add nothing to the log output.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => null;
    }
}
