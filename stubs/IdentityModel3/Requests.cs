// Stand-in for the request side of the IdentityModel client library in the form the project's
// code uses (IdentityModel.Client): token requests sent as form posts, and the discovery document
// of an OpenID Connect authority. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace IdentityModel.Client
{
    /// <summary>How the client id and secret travel.</summary>
    public enum AuthenticationStyle
    {
        BasicAuthentication,
        PostValues,
        Custom
    }

    public enum ClientCredentialStyle
    {
        AuthorizationHeader,
        PostBody
    }

    public enum BasicAuthenticationHeaderStyle
    {
        Rfc6749,
        Rfc2617,
        Rfc = Rfc6749
    }

    /// <summary>A signed client assertion (RFC 7523) instead of a secret.</summary>
    public class ClientAssertion
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>HTTP Basic credentials of a client: id and secret, each form-url-encoded (RFC 6749, 2.3.1).</summary>
    public class BasicAuthenticationHeaderValue : AuthenticationHeaderValue
    {
        /// <summary>
        /// A null id or secret becomes an empty string in this stub. The library's
        /// BasicAuthenticationHeaderValue throws ArgumentNullException for a missing user name and
        /// does not form-url-encode either part.
        /// </summary>
        public BasicAuthenticationHeaderValue(string userName, string password)
            : base("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(
                Uri.EscapeDataString(userName ?? "") + ":" + Uri.EscapeDataString(password ?? ""))))
        {
        }
    }

    /// <summary>A request to a token endpoint.</summary>
    public class TokenRequest
    {
        public string Address { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public ClientAssertion ClientAssertion { get; set; }
        public ClientCredentialStyle ClientCredentialStyle { get; set; } = ClientCredentialStyle.PostBody;
        public BasicAuthenticationHeaderStyle AuthorizationHeaderStyle { get; set; } = BasicAuthenticationHeaderStyle.Rfc6749;
        public string GrantType { get; set; }
        public IDictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();
    }

    public static class HttpClientTokenRequestExtensions
    {
        /// <summary>Posts the request as a form and reads the token endpoint's answer.</summary>
        public static async Task<TokenResponse> RequestTokenAsync(this HttpMessageInvoker client, TokenRequest request,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var form = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(request.GrantType))
                form["grant_type"] = request.GrantType;
            foreach (var parameter in request.Parameters ?? new Dictionary<string, string>())
                if (parameter.Value != null)
                    form[parameter.Key] = parameter.Value;

            var message = new HttpRequestMessage(HttpMethod.Post, request.Address);
            if (request.ClientAssertion?.Value != null)
            {
                form["client_id"] = request.ClientId;
                form["client_assertion_type"] = request.ClientAssertion.Type;
                form["client_assertion"] = request.ClientAssertion.Value;
            }
            else if (request.ClientCredentialStyle == ClientCredentialStyle.AuthorizationHeader)
            {
                // AuthorizationHeaderStyle is never read, so every header gets the url-encoded
                // form. The library sends Rfc2617-style credentials without that encoding.
                message.Headers.Authorization = new BasicAuthenticationHeaderValue(request.ClientId, request.ClientSecret);
            }
            else
            {
                form["client_id"] = request.ClientId;
                if (request.ClientSecret != null)
                    form["client_secret"] = request.ClientSecret;
            }
            message.Content = new FormUrlEncodedContent(form);

            try
            {
                var response = await client.SendAsync(message, cancellationToken).ConfigureAwait(false);
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (response.IsSuccessStatusCode || (int)response.StatusCode == 400)
                    return new TokenResponse(content);
                return new TokenResponse(response.StatusCode, response.ReasonPhrase, content);
            }
            catch (Exception ex)
            {
                return new TokenResponse(ex);
            }
        }
    }

    /// <summary>Rules a discovery document must follow.</summary>
    public class DiscoveryPolicy
    {
        public bool RequireHttps { get; set; } = true;
        public StringComparison AuthorityNameComparison { get; set; } = StringComparison.Ordinal;
    }

    /// <summary>The discovery document of an OpenID Connect authority.</summary>
    public class DiscoveryResponse : Response
    {
        public DiscoveryResponse(string raw) : base(raw) { }
        public DiscoveryResponse(Exception exception) : base(exception) { }
        public DiscoveryResponse(System.Net.HttpStatusCode statusCode, string reason, string content = null) : base(statusCode, reason, content) { }

        public string Issuer => TryGet("issuer");
        public string TokenEndpoint => TryGet("token_endpoint");
        public string UserInfoEndpoint => TryGet("userinfo_endpoint");
        public string IntrospectionEndpoint => TryGet("introspection_endpoint");
        public string RevocationEndpoint => TryGet("revocation_endpoint");
        public string RegistrationEndpoint => TryGet("registration_endpoint");
    }

    /// <summary>Reads the discovery document at its address.</summary>
    public class DiscoveryClient
    {
        private readonly string _address;
        private readonly HttpMessageHandler _handler;

        public DiscoveryClient(string address, HttpMessageHandler innerHandler = null)
        {
            _address = address;
            _handler = innerHandler ?? new HttpClientHandler();
        }

        public DiscoveryPolicy Policy { get; set; } = new DiscoveryPolicy();

        public async Task<DiscoveryResponse> GetAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // This stub checks only the scheme and fetches the address exactly as given. The
            // library appends the well-known discovery path to an authority and validates the
            // issuer and endpoints using AuthorityNameComparison. It reports those failures as
            // PolicyViolation, not Exception.
            if (Policy.RequireHttps && !_address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return new DiscoveryResponse(new InvalidOperationException("HTTPS required: " + _address));
            try
            {
                using (var client = new HttpClient(_handler, false))
                {
                    var response = await client.GetAsync(_address, cancellationToken).ConfigureAwait(false);
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return response.IsSuccessStatusCode
                        ? new DiscoveryResponse(content)
                        : new DiscoveryResponse(response.StatusCode, response.ReasonPhrase, content);
                }
            }
            catch (Exception ex)
            {
                return new DiscoveryResponse(ex);
            }
        }
    }

    /// <summary>Keeps a discovery document for a day; a failed read is tried again on the next call.</summary>
    public class DiscoveryCache
    {
        private readonly DiscoveryClient _client;
        private DiscoveryResponse _document;
        private DateTime _expires;

        public DiscoveryCache(DiscoveryClient client)
        {
            _client = client;
        }

        public async Task<DiscoveryResponse> GetAsync()
        {
            if (_document != null && DateTime.UtcNow < _expires)
                return _document;
            var document = await _client.GetAsync().ConfigureAwait(false);
            if (!document.IsError)
            {
                _document = document;
                _expires = DateTime.UtcNow.AddHours(24);
            }
            return document;
        }
    }
}
