// Stand-in for the Nancy web framework and its Autofac bootstrapper and OWIN host, which no registry
// serves. The bootstrapper registers the root path in the application's container and serves each
// request in a lifetime scope tagged "AutofacWebRequest" (where its module is resolved): static
// content conventions first, then the route of the request's method and path, then the after-request
// pipeline. UseNancy puts it in an OWIN pipeline. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Nancy.Bootstrapper;
using Nancy.Conventions;
using Nancy.Responses;
using Nancy.Responses.Negotiation;
using Owin;

namespace Nancy.Bootstrapper
{
    public interface IApplicationStartup
    {
        void Initialize(IPipelines pipelines);
    }

    public interface IPipelines
    {
        AfterPipeline AfterRequest { get; }
    }

    public class Pipelines : IPipelines
    {
        public AfterPipeline AfterRequest { get; } = new AfterPipeline();
    }

    /// <summary>Steps run, in order, on each request's context once it has its response.</summary>
    public class AfterPipeline
    {
        private readonly List<Action<NancyContext>> _items = new List<Action<NancyContext>>();

        public void AddItemToEndOfPipeline(Action<NancyContext> item) => _items.Add(item);

        public void Invoke(NancyContext context) => _items.ForEach(item => item(context));
    }

    public class ModuleRegistration
    {
        public ModuleRegistration(Type moduleType)
        {
            ModuleType = moduleType;
        }

        public Type ModuleType { get; }
    }

    public interface INancyBootstrapper
    {
        void Initialise();

        Task<NancyContext> HandleRequest(Request request);
    }
}

namespace Nancy.Conventions
{
    public class NancyConventions
    {
        /// <summary>Each gives a static file's response for a request (context, root path), or null.</summary>
        public IList<Func<NancyContext, string, Response>> StaticContentsConventions { get; } = new List<Func<NancyContext, string, Response>>();
    }

    public static class StaticContentConventionBuilder
    {
        /// <summary>
        /// Requests under /&lt;requestedPath&gt;/ are answered from &lt;root&gt;/&lt;contentPath&gt;/ when the file's
        /// extension is allowed (any, when none are listed).
        /// </summary>
        public static Func<NancyContext, string, Response> AddDirectory(string requestedPath, string contentPath = null, params string[] allowedExtensions)
        {
            var prefix = "/" + requestedPath.Trim('/') + "/";
            var folder = (contentPath ?? requestedPath).Trim('/');
            return (context, root) =>
            {
                var path = context.Request.Path;
                if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    return null;
                var file = Path.Combine(folder, path.Substring(prefix.Length));
                if (allowedExtensions.Length > 0 && !allowedExtensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase))
                    return null;
                var response = new GenericFileResponse(file);
                return response.StatusCode == HttpStatusCode.NotFound ? null : response;
            };
        }
    }
}

namespace Nancy.Bootstrappers.Autofac
{
    public abstract class AutofacNancyBootstrapper : INancyBootstrapper
    {
        private const string RequestScopeTag = "AutofacWebRequest";
        private readonly NancyConventions _conventions = new NancyConventions();
        private ILifetimeScope _container;
        private List<KeyValuePair<Route, Type>> _routes;

        protected IPipelines ApplicationPipelines { get; } = new Pipelines();

        protected virtual IEnumerable<ModuleRegistration> Modules => Enumerable.Empty<ModuleRegistration>();

        /// <summary>
        /// Null unless a subclass overrides it, and Initialise calls GetRootPath on it; Nancy's
        /// bootstrapper supplies a default provider for the application's folder instead.
        /// </summary>
        protected virtual IRootPathProvider RootPathProvider => null;

        protected virtual ILifetimeScope GetApplicationContainer() => new ContainerBuilder().Build();

        protected virtual IEnumerable<IApplicationStartup> GetApplicationStartupTasks() => Enumerable.Empty<IApplicationStartup>();

        protected virtual void ConfigureConventions(NancyConventions conventions)
        {
        }

        protected virtual void ConfigureApplicationContainer(ILifetimeScope existingContainer)
        {
        }

        protected virtual void ConfigureRequestContainer(ILifetimeScope container, NancyContext context)
        {
        }

        public void Initialise()
        {
            _container = GetApplicationContainer();
            var rootPathProvider = RootPathProvider;
            GenericFileResponse.RootPath = rootPathProvider.GetRootPath();
            var builder = new ContainerBuilder();
            builder.RegisterInstance(rootPathProvider).As<IRootPathProvider>();
#pragma warning disable CS0618 // Nancy's Autofac bootstrapper adds its registrations to the container it is given.
            builder.Update(_container.ComponentRegistry);
#pragma warning restore CS0618
            ConfigureApplicationContainer(_container);
            ConfigureConventions(_conventions);
            foreach (var task in GetApplicationStartupTasks())
                task.Initialize(ApplicationPipelines);
        }

        /// <summary>Each module's routes, found once by building every module in a request scope.</summary>
        private List<KeyValuePair<Route, Type>> RouteTable(NancyContext context)
        {
            if (_routes != null)
                return _routes;
            using (var scope = BeginRequestScope(context))
                return _routes = Modules.SelectMany(m => ((NancyModule)scope.Resolve(m.ModuleType)).Routes
                    .Select(r => new KeyValuePair<Route, Type>(r, m.ModuleType))).ToList();
        }

        private ILifetimeScope BeginRequestScope(NancyContext context)
        {
            var scope = _container.BeginLifetimeScope(RequestScopeTag, builder =>
            {
                foreach (var module in Modules)
                    builder.RegisterType(module.ModuleType);
                builder.RegisterInstance(context);
            });
            ConfigureRequestContainer(scope, context);
            return scope;
        }

        public async Task<NancyContext> HandleRequest(Request request)
        {
            var context = new NancyContext { Request = request };
            try
            {
                context.Response = _conventions.StaticContentsConventions
                    .Select(convention => request.Method == "GET" ? convention(context, GenericFileResponse.RootPath) : null)
                    .FirstOrDefault(response => response != null)
                    ?? await Route(context).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                var trace = StaticConfiguration.DisableErrorTraces ? "Error details are currently disabled." : ex.ToString();
                context.Response = new TextResponse(HttpStatusCode.InternalServerError, trace);
            }
            ApplicationPipelines.AfterRequest.Invoke(context);
            return context;
        }

        private async Task<Response> Route(NancyContext context)
        {
            var routes = RouteTable(context).Where(r => string.Equals(r.Key.Path, Nancy.Route.Normalize(context.Request.Path), StringComparison.OrdinalIgnoreCase)).ToList();
            // Paths must match whole, ignoring case, after Nancy.Route.Normalize. Unlike Nancy, no
            // {name} segments or patterns are matched. A HEAD request also finds no GET route
            // here, so it gets 405 where Nancy would answer it from the GET route.
            var route = routes.FirstOrDefault(r => r.Key.Method == context.Request.Method);
            if (route.Key == null)
                return routes.Count > 0 ? HttpStatusCode.MethodNotAllowed : HttpStatusCode.NotFound;

            using (var scope = BeginRequestScope(context))
            {
                var module = (NancyModule)scope.Resolve(route.Value);
                module.Context = context;
                var action = module.Routes.First(r => r.Matches(route.Key.Method, route.Key.Path)).Action;
                // The action always gets an empty parameters dictionary and a token that never
                // cancels, since nothing is captured from the path here.
                object result = await action(new DynamicDictionary(), CancellationToken.None).ConfigureAwait(false);
                switch (result)
                {
                    case Response response:
                        return response;
                    case Negotiator negotiator:
                        // A negotiator is always rendered as a view here, whatever the Accept
                        // header asks for; Nancy negotiates and could send the model as JSON or
                        // XML.
                        return ViewEngines.SuperSimpleViewEngine.Render(negotiator, GenericFileResponse.RootPath);
                    case null:
                        return new Response();
                    default:
                        return new JsonResponse(result);
                }
            }
        }
    }
}

namespace Nancy.Owin
{
    public class NancyOptions
    {
        private HttpStatusCode[] _passThroughStatusCodes = new HttpStatusCode[0];

        public INancyBootstrapper Bootstrapper { get; set; }

        /// <summary>Answers with these codes go on to the next OWIN middleware instead.</summary>
        public void PassThroughWhenStatusCodesAre(params HttpStatusCode[] statusCodes) => _passThroughStatusCodes = statusCodes;

        public bool PerformPassThrough(NancyContext context) => _passThroughStatusCodes.Contains(context.Response.StatusCode);
    }

    public static class AppBuilderExtensions
    {
        /// <summary>Answers requests with the options' bootstrapper, as OWIN middleware.</summary>
        public static IAppBuilder UseNancy(this IAppBuilder app, Action<NancyOptions> configuration)
        {
            var options = new NancyOptions();
            configuration(options);
            options.Bootstrapper.Initialise();
            Func<Func<IDictionary<string, object>, Task>, Func<IDictionary<string, object>, Task>> middleware = next => async environment =>
            {
                var context = await options.Bootstrapper.HandleRequest(ToRequest(environment)).ConfigureAwait(false);
                if (options.PerformPassThrough(context))
                {
                    await next(environment).ConfigureAwait(false);
                    return;
                }
                var response = context.Response;
                environment["owin.ResponseStatusCode"] = (int)response.StatusCode;
                var headers = (IDictionary<string, string[]>)environment["owin.ResponseHeaders"];
                headers["Content-Type"] = new[] { response.ContentType };
                foreach (var header in response.Headers)
                    headers[header.Key] = new[] { header.Value };
                response.Contents((Stream)environment["owin.ResponseBody"]);
            };
            return app.Use(middleware);
        }

        private static Request ToRequest(IDictionary<string, object> environment)
        {
            var headers = ((IDictionary<string, string[]>)environment["owin.RequestHeaders"])
                .ToDictionary(h => h.Key, h => (IEnumerable<string>)h.Value);
            var host = headers.TryGetValue("Host", out var hosts) ? hosts.First() : "localhost";
            var port = host.LastIndexOf(':') > host.LastIndexOf(']') ? host.Substring(host.LastIndexOf(':') + 1) : null;
            var url = new Url
            {
                Scheme = (string)environment["owin.RequestScheme"],
                HostName = port == null ? host : host.Substring(0, host.LastIndexOf(':')),
                Port = port == null ? (int?)null : int.Parse(port),
                BasePath = (string)environment["owin.RequestPathBase"],
                Path = (string)environment["owin.RequestPath"],
                Query = (string)environment["owin.RequestQueryString"],
            };
            return new Request((string)environment["owin.RequestMethod"], url, new RequestHeaders(headers), (Stream)environment["owin.RequestBody"]);
        }
    }
}
