/*
 * Posts a dynamic client registration request to Address as a UTF-8 JSON body and turns the reply
 * into a RegistrationResponse. A non-blank bearer token takes precedence for authentication.
 * Without one, a non-blank ClientId is sent as basic credentials in the chosen header style.
 * Without either, the request carries no Authorization header. Failures of every kind come back
 * inside the response object rather than as exceptions, except an unknown header style.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel;
using IdentityModel.Client;
using Newtonsoft.Json;

namespace Evritro.IdentityModel.Client
{
    public class OidcRegistrationClient : DynamicRegistrationClient
    {
        public OidcRegistrationClient(string address, HttpMessageHandler innerHttpMessageHandler) : base(address, innerHttpMessageHandler)
        {
        }

        public OidcRegistrationClient(string address) : base(address)
        {
        }

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }

        public BasicAuthenticationHeaderStyle BasicAuthenticationHeaderStyle { get; set; }

        public override async Task<RegistrationResponse> RegisterAsync(RegistrationRequest request, string token = null, CancellationToken cancellationToken = default)
        {
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, Address);
            requestMessage.Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            if (!string.IsNullOrWhiteSpace(token))
            {
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue(OidcConstants.AuthenticationSchemes.AuthorizationHeaderBearer, token);
            }
            else if (!string.IsNullOrWhiteSpace(ClientId))
            {
                // A style outside the two handled cases throws here, before the try below, so this
                // exception reaches the caller instead of being wrapped in a RegistrationResponse.
                switch (BasicAuthenticationHeaderStyle)
                {
                    case BasicAuthenticationHeaderStyle.Rfc6749:
                        requestMessage.Headers.Authorization = new BasicAuthenticationOAuthHeaderValue(ClientId, ClientSecret);
                        break;
                    case BasicAuthenticationHeaderStyle.Rfc2617:
                        requestMessage.Headers.Authorization = new BasicAuthenticationHeaderValue(ClientId, ClientSecret);
                        break;
                    default:
                        throw new System.InvalidOperationException("Invalid basic authentication header style");
                }
            };
            try
            {
                var response = await Client.SendAsync(requestMessage, cancellationToken).ConfigureAwait(false);
                // A 400 body is read and parsed just like a 201 body, so the server's error
                // content reaches the caller, not only the status code.
                if (response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new RegistrationResponse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }

                // Any other status, such as 401 or 500, yields a response holding only the status
                // code and reason phrase, and the body is never read.
                return new RegistrationResponse(response.StatusCode, response.ReasonPhrase);
            }
            catch (System.Exception e)
            {
                // Network errors, cancellation of the token and failures while reading the body
                // all end up here as an error response.
                return new RegistrationResponse(e);
            }
            
        }
    }
}
