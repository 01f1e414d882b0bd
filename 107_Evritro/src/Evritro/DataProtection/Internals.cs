/*
 * Chooses the data protection scope from an environment variable, falling back to a default the
 * caller supplies, and holds the entropy bytes passed in when the customer key is unprotected.
 */
using System;
using System.Security.Cryptography;

namespace Evritro.DataProtection
{
    public static class Internals
    {
        private const string DpapiScope = "X_DPAPI_SCOPE";

        internal static readonly byte[] CustomerKeyEntropy = { 0, 0, 0, 0, 0 };

        internal static DataProtectionScope GetDpapiScope(DataProtectionScope defaultScope = DataProtectionScope.LocalMachine)
        {
            try
            {
                var env = Environment.GetEnvironmentVariable(DpapiScope);

                if (string.IsNullOrWhiteSpace(env))
                {
                    return defaultScope;
                }
                else if (Enum.TryParse(env, out DataProtectionScope next))
                {
                    return next;
                }

            }
            catch 
            {
            }

            return defaultScope;
        }
    }
}
