namespace ElteLix.Mps.Client.Mfp.Constants
{
    /// <summary>Error texts the clients report back.</summary>
    public static class Error
    {
        public const string LDAPConnectionError = "LDAPConnectionError";
    }
}
