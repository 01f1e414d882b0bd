// Stand-in for the Nancy web framework, which no registry serves: modules and their routes, the
// response formatter, views (negotiated by the engine) and model binding. Only the members called.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Nancy.Responses;
using Nancy.Responses.Negotiation;

namespace Nancy
{
    /// <summary>A route: its method, its literal path and the handler that answers it.</summary>
    public class Route
    {
        public Route(string method, string path, Func<dynamic, CancellationToken, Task<dynamic>> action)
        {
            Method = method;
            Path = Normalize(path);
            Action = action;
        }

        public string Method { get; }
        public string Path { get; }
        public Func<dynamic, CancellationToken, Task<dynamic>> Action { get; }

        /// <summary>Paths compare without their leading and trailing slashes, ignoring case.</summary>
        public static string Normalize(string path) => (path ?? "").Trim('/');

        /// <summary>
        /// Compares whole paths literally, so a segment such as {id} matches only that exact text,
        /// whereas Nancy captures route parameters from such segments and passes them to the
        /// handler.
        /// </summary>
        public bool Matches(string method, string path) =>
            Method == method && string.Equals(Path, Normalize(path), StringComparison.OrdinalIgnoreCase);
    }

    public abstract class NancyModule
    {
        private readonly List<Route> _routes = new List<Route>();

        protected NancyModule()
        {
            Get = new RouteBuilder("GET", this);
            Post = new RouteBuilder("POST", this);
            View = new ViewRenderer();
        }

        public IEnumerable<Route> Routes => _routes;

        public NancyContext Context { get; set; }

        public Request Request => Context?.Request;

        public IResponseFormatter Response => new DefaultResponseFormatter();

        public RouteBuilder Get { get; }

        public RouteBuilder Post { get; }

        public ViewRenderer View { get; }

        public class RouteBuilder
        {
            private readonly string _method;
            private readonly NancyModule _module;

            public RouteBuilder(string method, NancyModule module)
            {
                _method = method;
                _module = module;
            }

            public Func<dynamic, dynamic> this[string path]
            {
                set => _module._routes.Add(new Route(_method, path, (parameters, ct) => Task.FromResult<dynamic>(value(parameters))));
            }

            public Func<dynamic, CancellationToken, Task<dynamic>> this[string path, bool runAsync]
            {
                set => _module._routes.Add(new Route(_method, path, value));
            }
        }
    }

    public class ViewRenderer
    {
        public Negotiator this[string viewName] => new Negotiator(viewName, null);

        public Negotiator this[string viewName, dynamic model] => new Negotiator(viewName, model);
    }

    /// <summary>Builds responses relative to the web root.</summary>
    public interface IResponseFormatter
    {
        string RootPath { get; }
    }

    internal class DefaultResponseFormatter : IResponseFormatter
    {
        public string RootPath => GenericFileResponse.RootPath;
    }

    public static class FormatterExtensions
    {
        public static Response AsJson<TModel>(this IResponseFormatter formatter, TModel model, HttpStatusCode statusCode = HttpStatusCode.OK) =>
            new JsonResponse(model, statusCode);

        public static Response AsFile(this IResponseFormatter formatter, string applicationRelativeFilePath) =>
            new GenericFileResponse(applicationRelativeFilePath);

        public static Response AsImage(this IResponseFormatter formatter, string applicationRelativeFilePath) =>
            new GenericFileResponse(applicationRelativeFilePath);
    }
}

namespace Nancy.Responses.Negotiation
{
    /// <summary>A route's result to be answered as a view (for pages) of the given model.</summary>
    public class Negotiator
    {
        public Negotiator(string viewName, object model)
        {
            ViewName = viewName;
            Model = model;
        }

        public string ViewName { get; }
        public object Model { get; }
    }
}

namespace Nancy.ViewEngines
{
    /// <summary>
    /// Nancy's Super Simple View Engine, in part: a view is &lt;root&gt;/&lt;name&gt;.sshtml, .html or .htm;
    /// "@Model.A.B" puts in the model's value (properties, or dictionary keys), "@!Model.A.B" the same
    /// HTML-encoded; a value that is not there shows as "[ERR!]".
    /// </summary>
    public static class SuperSimpleViewEngine
    {
        private static readonly System.Text.RegularExpressions.Regex ModelReference =
            new System.Text.RegularExpressions.Regex(@"@(!?)Model((?:\.\w+)*)");

        public static Response Render(Negotiator negotiator, string rootPath)
        {
            // Looks only directly in rootPath and throws InvalidOperationException when no file is
            // there, whereas Nancy searches its view location conventions and throws a
            // ViewNotFoundException.
            var file = new[] { ".sshtml", ".html", ".htm" }.Select(e => Path.Combine(rootPath, negotiator.ViewName + e)).FirstOrDefault(File.Exists)
                ?? throw new InvalidOperationException("Unable to locate view '" + negotiator.ViewName + "' under " + rootPath);
            var html = ModelReference.Replace(File.ReadAllText(file), match =>
            {
                var value = match.Groups[2].Value.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
                    .Aggregate((object)negotiator.Model ?? "[ERR!]", Member);
                var text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                return match.Groups[1].Value == "!" ? System.Net.WebUtility.HtmlEncode(text) : text;
            });
            return new TextResponse(HttpStatusCode.OK, html) { ContentType = "text/html; charset=utf-8" };
        }

        private static object Member(object target, string name)
        {
            if (target is System.Collections.IDictionary dictionary)
                return dictionary.Contains(name) ? dictionary[name] : "[ERR!]";
            var property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return property == null ? "[ERR!]" : property.GetValue(target);
        }
    }
}

namespace Nancy.ModelBinding
{
    public class BindingConfig
    {
        public static BindingConfig Default { get; } = new BindingConfig();
    }

    public interface IModelBinder
    {
        object Bind(NancyContext context, Type modelType, object instance, BindingConfig configuration, params string[] blackList);

        bool CanBind(Type modelType);
    }

    public static class ModuleExtensions
    {
        /// <summary>
        /// A model from the request: its JSON body, else its query values and then its form fields
        /// set on the model's properties by name (case-insensitive).
        /// </summary>
        public static TModel Bind<TModel>(this NancyModule module)
        {
            var request = module.Request;
            var contentType = request.Headers.ContentType ?? "";
            if (contentType.Contains("json"))
            {
                var body = new StreamReader(request.Body, Encoding.UTF8).ReadToEnd();
                var model = Newtonsoft.Json.JsonConvert.DeserializeObject<TModel>(body);
                if (model != null)
                    return model;
            }
            var result = Activator.CreateInstance<TModel>();
            // Route parameters are never bound here, whereas Nancy's default binder also reads
            // captured route parameters; query values are set before form fields, so a form field
            // of the same name overwrites them.
            foreach (DynamicDictionary values in new[] { request.Query, request.Form })
                foreach (var value in values.ToDictionary())
                {
                    var property = typeof(TModel).GetProperty(value.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (property != null && property.CanWrite && value.Value != null)
                        property.SetValue(result, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value.Value.ToString()));
                }
            return result;
        }
    }
}
