using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Evritro.Mps.JsonRpc
{
    /// <summary>Serves JSON-RPC requests that a remote end sends over an exchange client.</summary>
    public interface IRemoteRequestHandler
    {
        bool Handles(string method);

        /// <summary>The result of the method for the params (named in an object, or by position in an array).</summary>
        JToken Invoke(string method, JToken parameters);
    }

    /// <summary>
    /// Serves the methods of contract T, by their names, with a service object that implements it.
    /// </summary>
    public class JsonRpcServiceHost<T> : IRemoteRequestHandler
    {
        private readonly T _service;
        private readonly MethodInfo[] _methods;

        public JsonRpcServiceHost(T service)
        {
            _service = service;
            _methods = new[] { typeof(T) }.Concat(typeof(T).GetInterfaces()).SelectMany(t => t.GetMethods()).ToArray();
        }

        public bool Handles(string method) => _methods.Any(m => m.Name == method);

        public JToken Invoke(string method, JToken parameters)
        {
            var target = _methods.First(m => m.Name == method);
            var arguments = target.GetParameters().Select((p, i) =>
            {
                var value = parameters is JArray array ? (i < array.Count ? array[i] : null)
                    : parameters is JObject named ? named.GetValue(p.Name, StringComparison.OrdinalIgnoreCase) : null;
                if (value == null)
                    return p.HasDefaultValue ? p.DefaultValue : throw new JsonRpcException(JsonRpcException.InvalidParams, $"Missing parameter '{p.Name}' of {method}.");
                return value.ToObject(p.ParameterType);
            }).ToArray();
            Logger.Log(LogLevel.Debug, $"Invoking {typeof(T).Name}.{method}");
            try
            {
                var result = target.Invoke(_service, arguments);
                return result == null ? JValue.CreateNull() : JToken.FromObject(result);
            }
            catch (TargetInvocationException ex)
            {
                throw new JsonRpcException(JsonRpcException.ServerError, ex.InnerException.Message);
            }
        }
    }

    /// <summary>A JSON-RPC error, by its code and message.</summary>
    public class JsonRpcException : Exception
    {
        public const int ParseError = -32700;
        public const int InvalidRequest = -32600;
        public const int MethodNotFound = -32601;
        public const int InvalidParams = -32602;
        public const int ServerError = -32000;

        public JsonRpcException(int code, string message) : base(message)
        {
            Code = code;
        }

        public int Code { get; }
    }
}
