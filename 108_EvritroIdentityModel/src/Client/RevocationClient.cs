using IdentityModel.Client;
using Newtonsoft.Json;
using Evritro.IdentityModel.Models;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Evritro.IdentityModel.Client
{
    /// <summary>
    /// Define RevocationClient
    /// </summary>
    public class RevocationClient : IDisposable
    {
        /// <summary>
        /// The client
        /// </summary>
        protected HttpClient Client;

        /// <summary>
        /// Guards Dispose so the HttpClient is disposed at most once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationClient"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public RevocationClient(string address)
            : this(address, new HttpClientHandler())
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationClient"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="innerHttpMessageHandler">The inner HTTP message handler.</param>
        /// <exception cref="System.ArgumentNullException">innerHttpMessageHandler</exception>
        public RevocationClient(string address, HttpMessageHandler innerHttpMessageHandler)
        {
            if (innerHttpMessageHandler == null) throw new ArgumentNullException("innerHttpMessageHandler");

            // The HttpClient takes over the handler, so disposing this client also disposes the
            // handler passed in.
            Client = new HttpClient(innerHttpMessageHandler);
            // Every request asks for JSON because the response is built from the body text.
            Client.DefaultRequestHeaders.Accept.Clear();
            Client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Custom means RequestAsync adds no Basic header and the extension Merge adds no form
            // credentials. The constructors that take a clientId overwrite this afterwards.
            AuthenticationStyle = AuthenticationStyle.Custom;
            Address = address ?? throw new ArgumentNullException(nameof(address));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationClient" /> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="style">The style.</param>
        public RevocationClient(string address, string clientId, AuthenticationStyle style = AuthenticationStyle.PostValues)
            : this(address, clientId, string.Empty, new HttpClientHandler(), style)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationClient" /> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="clientSecret">The client secret.</param>
        /// <param name="style">The style.</param>
        public RevocationClient(string address, string clientId, string clientSecret, AuthenticationStyle style = AuthenticationStyle.BasicAuthentication)
            : this(address, clientId, clientSecret, new HttpClientHandler(), style)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationClient" /> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="innerHttpMessageHandler">The inner HTTP message handler.</param>
        public RevocationClient(string address, string clientId, HttpMessageHandler innerHttpMessageHandler)
            : this(address, clientId, string.Empty, innerHttpMessageHandler, AuthenticationStyle.PostValues)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RevocationClient" /> class.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="clientSecret">The client secret.</param>
        /// <param name="innerHttpMessageHandler">The inner HTTP message handler.</param>
        /// <param name="style">The style.</param>
        public RevocationClient(string address, string clientId, string clientSecret, HttpMessageHandler innerHttpMessageHandler, AuthenticationStyle style = AuthenticationStyle.BasicAuthentication)
            : this(address, innerHttpMessageHandler)
        {
            // An empty clientId is rejected, but the secret may be empty; the overloads without a
            // secret pass string.Empty.
            if (string.IsNullOrEmpty(clientId)) throw new ArgumentNullException("clientId");

            // The default style depends on the overload. Constructors taking only a clientId use
            // PostValues, and those taking a secret default to BasicAuthentication.
            AuthenticationStyle = style;
            ClientId = clientId;
            ClientSecret = clientSecret;
        }

        /// <summary>
        /// Gets or sets the client identifier.
        /// </summary>
        /// <value>The client identifier.</value>
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or sets the client secret.
        /// </summary>
        /// <value>The client secret.</value>
        public string ClientSecret { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the authentication style.
        /// </summary>
        /// <value>The authentication style.</value>
        public AuthenticationStyle AuthenticationStyle { get; set; }

        /// <summary>
        /// Sets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        public TimeSpan Timeout { set { Client.Timeout = value; } }

        /// <summary>
        /// Performs a request for token revocation.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task&lt;RevocationResponse&gt;.</returns>
        public virtual async Task<RevocationResponse> RequestAsync(
            System.Collections.Generic.IDictionary<string, string> form,
            CancellationToken cancellationToken = default)
        {
            // The form is posted as application/x-www-form-urlencoded to Address as it stands at
            // call time.
            var request = new HttpRequestMessage(HttpMethod.Post, Address);

            request.Content = new FormUrlEncodedContent(form);

            // Only Basic adds a header here. With PostValues the credentials must already be in
            // the form, as the extension Merge puts them there.
            if (AuthenticationStyle == AuthenticationStyle.BasicAuthentication)
            {
                request.Headers.Authorization = new BasicAuthenticationHeaderValue(ClientId, ClientSecret);
            }

            HttpResponseMessage response;
            // Any send failure, including a timeout or cancellation, is returned as a
            // RevocationResponse carrying the exception instead of being thrown.
            try
            {
                response = await Client.SendAsync(request, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (Exception ex)
            {
                return new RevocationResponse(ex);
            }

            string content = null;
            if (response.Content != null)
            {
                content = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
            }

            // Both 200 and 400 are parsed from the body. Any other status keeps its code and
            // reason phrase alongside the raw content.
            if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.BadRequest)
            {
                return new RevocationResponse(content);
            }
            else
            {
                return new RevocationResponse(response.StatusCode, response.ReasonPhrase, content);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose(false) releases nothing, since the only resource held is the managed
            // HttpClient.
            if (disposing && !_disposed)
            {
                _disposed = true;
                Client.Dispose();
            }
        }
    }
}
