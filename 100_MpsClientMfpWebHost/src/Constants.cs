/*
 * Holds one shared const string; callers inline it when they compile.
 */
namespace Mps.Client.Mfp.WebHost.Resources
{
    public static class Constants
    {
        public const string resourceGenericString = "generic_";
    }

}
