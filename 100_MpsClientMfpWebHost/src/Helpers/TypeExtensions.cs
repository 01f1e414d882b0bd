using System;

namespace Mps.Client.Mfp.WebHost.Helpers
{
    public static class TypeExtensions
    {
        /// <summary>Whether the type is exactly the expected one.</summary>
        public static bool Check(this Type type, Type expected) => type == expected;
    }
}
