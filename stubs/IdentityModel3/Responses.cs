// Stand-in for the response types of the IdentityModel 3.x client library (namespace
// IdentityModel.Client), which no registry serves; version 4 and later removed these
// constructors. Only the members the project calls are here. A response wraps the raw JSON an
// OpenID Connect endpoint answered, or the exception/HTTP error that stopped the call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Claims;
using Newtonsoft.Json.Linq;

namespace IdentityModel.Client
{
    public enum ResponseErrorType
    {
        None,
        Protocol,
        Http,
        Exception,
        PolicyViolation
    }

    public class Response
    {
        public Response(string raw)
        {
            Raw = raw;
            try
            {
                Json = JObject.Parse(raw);
            }
            catch (Exception ex)
            {
                ErrorType = ResponseErrorType.Exception;
                Exception = ex;
                return;
            }

            if (!string.IsNullOrEmpty(TryGet("error")))
                ErrorType = ResponseErrorType.Protocol;
        }

        public Response(Exception exception)
        {
            Exception = exception;
            ErrorType = ResponseErrorType.Exception;
        }

        public Response(HttpStatusCode statusCode, string reason, string content = null)
        {
            HttpStatusCode = statusCode;
            HttpErrorReason = reason;
            Raw = content;
            ErrorType = ResponseErrorType.Http;
        }

        public string Raw { get; }
        public JObject Json { get; }
        public Exception Exception { get; }
        public ResponseErrorType ErrorType { get; }
        public HttpStatusCode HttpStatusCode { get; } = HttpStatusCode.OK;
        public string HttpErrorReason { get; }
        public bool IsError => ErrorType != ResponseErrorType.None;

        public string Error
        {
            get
            {
                switch (ErrorType)
                {
                    case ResponseErrorType.Protocol: return TryGet("error");
                    case ResponseErrorType.Http: return HttpErrorReason;
                    case ResponseErrorType.Exception: return Exception?.Message;
                    default: return null;
                }
            }
        }

        public string ErrorDescription => TryGet("error_description");

        public string TryGet(string name) => Json?[name]?.ToString();

        /// <summary>Every JSON property as claims; arrays give one claim per element.</summary>
        protected IEnumerable<Claim> ClaimsFromJson(params string[] exclude)
        {
            if (Json == null)
                return Enumerable.Empty<Claim>();
            return Json.Properties()
                .Where(p => !exclude.Contains(p.Name))
                .SelectMany(p => p.Value is JArray array
                    ? array.Select(v => new Claim(p.Name, v.ToString()))
                    : new[] { new Claim(p.Name, p.Value.ToString()) })
                .ToList();
        }
    }

    /// <summary>Answer of a token endpoint.</summary>
    public class TokenResponse : Response
    {
        public TokenResponse(string raw) : base(raw) { }
        public TokenResponse(Exception exception) : base(exception) { }
        public TokenResponse(HttpStatusCode statusCode, string reason, string content = null) : base(statusCode, reason, content) { }

        public string AccessToken => TryGet("access_token");
        public string IdentityToken => TryGet("id_token");
        public string TokenType => TryGet("token_type");
        public string RefreshToken => TryGet("refresh_token");
        /// <summary>
        /// ExpiresIn is a long in this stub, while the library's TokenResponse gives an int.
        /// </summary>
        public long ExpiresIn => long.TryParse(TryGet("expires_in"), out var value) ? value : 0;
    }

    /// <summary>Answer of a token introspection endpoint (RFC 7662).</summary>
    public class IntrospectionResponse : Response
    {
        public IntrospectionResponse(string raw) : base(raw) { }
        public IntrospectionResponse(Exception exception) : base(exception) { }

        public bool IsActive => Json?["active"]?.Type == JTokenType.Boolean && Json["active"].Value<bool>();
        public IEnumerable<Claim> Claims => ClaimsFromJson();
    }

    /// <summary>Answer of a userinfo endpoint.</summary>
    public class UserInfoResponse : Response
    {
        public UserInfoResponse(string raw) : base(raw) { }
        public UserInfoResponse(Exception exception) : base(exception) { }
        public UserInfoResponse(HttpStatusCode statusCode, string reason, string content = null) : base(statusCode, reason, content) { }

        public IEnumerable<Claim> Claims => ClaimsFromJson();
    }
}

namespace IdentityModel.Client
{
    public static class JObjectExtensions
    {
        public static string TryGetString(this JObject json, string name) => json?[name]?.ToString();

        /// <summary>Every property as claims; arrays give one claim per element.</summary>
        public static IEnumerable<Claim> ToClaims(this JObject json) =>
            json == null
                ? Enumerable.Empty<Claim>()
                : json.Properties().SelectMany(p => p.Value is JArray array
                    ? array.Select(v => new Claim(p.Name, v.ToString()))
                    : new[] { new Claim(p.Name, p.Value.ToString()) }).ToList();
    }
}
