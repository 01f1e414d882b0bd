/*
 * Hashes a byte array with SHA-256, yielding 32 bytes; a null input yields null instead of
 * throwing.
 */
using System.Security.Cryptography;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Extensions
{
    internal static class Sha256Extensions
    {
        public static byte[] Sha256(this byte[] input)
        {
            if (input == null)
            {
                return null;
            }
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(input);
            }
        }
    }
}
