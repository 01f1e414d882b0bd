namespace Evritro.Mps.JsonRpc
{
    /// <summary>Signs the tag a client sends when it connects, so the server knows who it is.</summary>
    public interface IAuthorizationProvider
    {
        string GetAuthorization(string tag);
    }
}
