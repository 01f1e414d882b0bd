/*
 * Holds the fixed name used for the client credential cache.
 */
namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public static class KnownFiles
    {
        public const string ClientCredentialCache = @"C0CA57C6-9FB6-434A-980A-CB0C1BD85829";
    }
}
