namespace Evritro.Rest
{
    /// <summary>The OAuth client id and secret the site service uses towards the cloud.</summary>
    public interface IClientCredentials
    {
        string ClientId { get; }
        string ClientSecret { get; }
    }

    public class ClientCredentials : IClientCredentials
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }
}

namespace Evritro.Rest
{
    /// <summary>The fields of an OAuth token answer (RFC 6749, 5.1).</summary>
    public abstract class TokenFields
    {
        public string AccessToken { get; set; }
        public long ExpiresIn { get; set; }
        public string IdentityToken { get; set; }
        public string RefreshToken { get; set; }
        public string TokenType { get; set; }
    }

    /// <summary>An OAuth access token with what came with it: a token answer as it is kept.</summary>
    public class AccessToken : AccessTokenResponse
    {
    }
}
