// Stand-in for the Nancy web framework, which no registry serves: the request, its headers, URL and
// dynamic query/form values, and the responses the project's modules build. Only the members called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Nancy
{
    /// <summary>
    /// Only these codes are named here; Nancy's enum names every standard status code.
    /// </summary>
    public enum HttpStatusCode
    {
        OK = 200,
        BadRequest = 400,
        NotFound = 404,
        MethodNotAllowed = 405,
        NoResponse = 444,
        InternalServerError = 500,
        ServiceUnavailable = 503
    }

    /// <summary>The web root that views and static files are found under.</summary>
    public interface IRootPathProvider
    {
        string GetRootPath();
    }

    public static class StaticConfiguration
    {
        /// <summary>When false, the 500 page of an unhandled error shows the exception.</summary>
        public static bool DisableErrorTraces { get; set; } = true;
    }

    public class Url
    {
        public string Scheme { get; set; }
        public string HostName { get; set; }
        public int? Port { get; set; }
        public string BasePath { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }

        /// <summary>Scheme, host and port, e.g. "https://127.0.0.1:4321".</summary>
        public string SiteBase => Scheme + "://" + HostName + (Port.HasValue ? ":" + Port : "");
    }

    /// <summary>A request's headers by name (case-insensitive); a missing header gives no values.</summary>
    public class RequestHeaders : IEnumerable<KeyValuePair<string, IEnumerable<string>>>
    {
        private readonly IDictionary<string, IEnumerable<string>> _headers;

        public RequestHeaders(IDictionary<string, IEnumerable<string>> headers)
        {
            _headers = new Dictionary<string, IEnumerable<string>>(headers, StringComparer.OrdinalIgnoreCase);
        }

        public IEnumerable<string> this[string name] => _headers.TryGetValue(name, out var values) ? values : Enumerable.Empty<string>();

        /// <summary>The Accept-Language languages with their quality, best first.</summary>
        public IEnumerable<Tuple<string, decimal>> AcceptLanguage => this["Accept-Language"]
            .SelectMany(v => v.Split(','))
            .Select(part => part.Split(';'))
            .Where(part => part[0].Trim().Length > 0)
            .Select(part => Tuple.Create(part[0].Trim(), part.Skip(1).Select(p => p.Trim()).Where(p => p.StartsWith("q="))
                .Select(p => decimal.TryParse(p.Substring(2), NumberStyles.Number, CultureInfo.InvariantCulture, out var q) ? q : 0m)
                .DefaultIfEmpty(1m).First()))
            .OrderByDescending(t => t.Item2)
            .ToList();

        public string ContentType => this["Content-Type"].FirstOrDefault();

        public IEnumerator<KeyValuePair<string, IEnumerable<string>>> GetEnumerator() => _headers.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Request
    {
        public Request(string method, Url url, RequestHeaders headers, Stream body)
        {
            Method = method;
            Url = url;
            Headers = headers;
            Body = body;
            Query = DynamicDictionary.From(Helpers.HttpUtility.ParseQueryString(url.Query ?? "", false));
            // Only url-encoded bodies fill Form here; Nancy also parses multipart/form-data bodies
            // into Form and Files.
            var form = (headers.ContentType ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase)
                ? new StreamReader(body, Encoding.UTF8).ReadToEnd() : "";
            Form = DynamicDictionary.From(Helpers.HttpUtility.ParseQueryString(form, false));
        }

        public string Method { get; }
        public Url Url { get; }
        public string Path => Url.Path;
        public RequestHeaders Headers { get; }
        public Stream Body { get; }
        public dynamic Query { get; }
        public dynamic Form { get; }
    }

    /// <summary>Values by name (case-insensitive); a missing name gives an empty value.</summary>
    public class DynamicDictionary : DynamicObject, IDictionary<string, object>
    {
        private readonly IDictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public static DynamicDictionary From(NameValueCollection values)
        {
            var result = new DynamicDictionary();
            foreach (var key in values.AllKeys.Where(k => k != null))
                result[key] = values[key];
            return result;
        }

        public object this[string key]
        {
            get => _values.TryGetValue(key, out var value) ? value : new DynamicDictionaryValue(null);
            set => _values[key] = value as DynamicDictionaryValue ?? new DynamicDictionaryValue(value);
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = this[binder.Name];
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            this[binder.Name] = value;
            return true;
        }

        /// <summary>The plain values by name.</summary>
        public IDictionary<string, object> ToDictionary() => _values.ToDictionary(v => v.Key, v => ((DynamicDictionaryValue)v.Value).Value);

        public ICollection<string> Keys => _values.Keys;
        public ICollection<object> Values => _values.Values;
        public int Count => _values.Count;
        public bool IsReadOnly => false;
        public void Add(string key, object value) => this[key] = value;
        public void Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);
        public bool ContainsKey(string key) => _values.ContainsKey(key);
        public bool Contains(KeyValuePair<string, object> item) => _values.Contains(item);
        public bool Remove(string key) => _values.Remove(key);
        public bool Remove(KeyValuePair<string, object> item) => _values.Remove(item);
        public bool TryGetValue(string key, out object value) => _values.TryGetValue(key, out value);
        public void Clear() => _values.Clear();
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => _values.CopyTo(array, arrayIndex);
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A value of a DynamicDictionary, converted to what it is assigned to.</summary>
    public class DynamicDictionaryValue : DynamicObject
    {
        public DynamicDictionaryValue(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public bool HasValue => Value != null;

        public static implicit operator string(DynamicDictionaryValue value) => value?.Value?.ToString();

        public override bool TryConvert(ConvertBinder binder, out object result)
        {
            var type = Nullable.GetUnderlyingType(binder.Type) ?? binder.Type;
            if (Value == null || type.IsInstanceOfType(Value))
            {
                result = Value;
                return Value != null || !binder.Type.IsValueType || Nullable.GetUnderlyingType(binder.Type) != null;
            }
            result = System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromInvariantString(Value.ToString());
            return true;
        }

        public override string ToString() => Value?.ToString();
    }

    public class NancyContext
    {
        public Request Request { get; set; }
        public Response Response { get; set; }
        public IDictionary<string, object> Items { get; } = new Dictionary<string, object>();
    }

    public class Response
    {
        public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.OK;

        public string ContentType { get; set; } = "text/html";

        public IDictionary<string, string> Headers { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Writes the body.</summary>
        public Action<Stream> Contents { get; set; } = _ => { };

        public static implicit operator Response(HttpStatusCode statusCode) => new Response { StatusCode = statusCode };

        public static implicit operator Response(string contents) => new Responses.TextResponse(HttpStatusCode.OK, contents) { ContentType = "text/html" };

        protected static Action<Stream> StringContents(string contents) => stream =>
        {
            var bytes = Encoding.UTF8.GetBytes(contents ?? "");
            stream.Write(bytes, 0, bytes.Length);
        };
    }

    public static class ResponseExtensions
    {
        public static Response WithHeader(this Response response, string name, string value)
        {
            response.Headers[name] = value;
            return response;
        }
    }
}

namespace Nancy.Responses
{
    public class TextResponse : Response
    {
        public TextResponse(HttpStatusCode statusCode = HttpStatusCode.OK, string contents = null)
        {
            StatusCode = statusCode;
            ContentType = "text/plain";
            Contents = StringContents(contents);
        }
    }

    public class JsonResponse : Response
    {
        private static readonly Newtonsoft.Json.JsonSerializerSettings Settings = new Newtonsoft.Json.JsonSerializerSettings
        {
            ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
        };

        /// <summary>The model as JSON, with camel-cased names as Nancy writes them.</summary>
        public JsonResponse(object model, HttpStatusCode statusCode = HttpStatusCode.OK)
        {
            StatusCode = statusCode;
            ContentType = "application/json; charset=utf-8";
            // Serialized by Json.NET with its own defaults for dates, enums and nulls, not by
            // Nancy's built-in serializer, so such values may be written differently.
            Contents = StringContents(Newtonsoft.Json.JsonConvert.SerializeObject(model, Settings));
        }
    }

    /// <summary>A file under the web root; 404 when it is missing or outside the root.</summary>
    public class GenericFileResponse : Response
    {
        /// <summary>The web root relative paths are read from; the bootstrapper sets it.</summary>
        public static string RootPath { get; set; }

        /// <summary>
        /// A short list of extensions; any other gets application/octet-stream here, where Nancy's
        /// MimeTypes table knows many more types.
        /// </summary>
        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            [".html"] = "text/html", [".htm"] = "text/html", [".js"] = "application/javascript", [".css"] = "text/css",
            [".json"] = "application/json", [".map"] = "application/json", [".xsd"] = "text/xml", [".png"] = "image/png",
            [".gif"] = "image/gif", [".jpg"] = "image/jpeg", [".svg"] = "image/svg+xml", [".less"] = "text/css",
        };

        public GenericFileResponse(string filePath) : this(filePath, MimeType(filePath))
        {
        }

        public GenericFileResponse(string filePath, string contentType)
        {
            var root = Path.GetFullPath(RootPath ?? ".");
            var fullPath = Path.GetFullPath(Path.Combine(root, filePath));
            ContentType = contentType;
            if (!fullPath.StartsWith(root, StringComparison.Ordinal) || !File.Exists(fullPath))
            {
                StatusCode = HttpStatusCode.NotFound;
                return;
            }
            Contents = stream =>
            {
                using (var file = File.OpenRead(fullPath))
                    file.CopyTo(stream);
            };
        }

        public static string MimeType(string filePath) =>
            MimeTypes.TryGetValue(Path.GetExtension(filePath), out var type) ? type : "application/octet-stream";
    }
}
