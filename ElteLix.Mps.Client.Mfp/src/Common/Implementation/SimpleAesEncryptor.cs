/*
 * Uses one AES key for the whole process, derived once from fixed text and salt by
 * Rfc2898DeriveBytes with 1000 iterations. Its 32 bytes make it an AES-256 key. Encrypt and
 * Decrypt share that key and the IV layout, so each reads only what the other writes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    /// <summary>
    /// Encrypts short secrets of the settings files with AES. The text form is base64 of a random
    /// IV followed by the cipher text. Both methods report failure instead of throwing.
    /// </summary>
    public static class SimpleAesEncryptor
    {
        private static readonly byte[] Key = new Rfc2898DeriveBytes(
            "ElteLix.Mps.Client.Mfp.SimpleAesEncryptor",
            Encoding.UTF8.GetBytes("Mps.Client.Mfp"), 1000).GetBytes(32);

        public static bool Encrypt(string plainText, out string cipherText)
        {
            // On failure the out value is the plain text unchanged, so a caller must check the
            // result before storing it as encrypted.
            cipherText = plainText;
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = Key;
                    aes.GenerateIV();
                    using (var output = new MemoryStream())
                    {
                        // The IV is written unencrypted ahead of the cipher text, so Decrypt can
                        // read it back.
                        output.Write(aes.IV, 0, aes.IV.Length);
                        using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            var bytes = Encoding.UTF8.GetBytes(plainText);
                            crypto.Write(bytes, 0, bytes.Length);
                        }
                        // The CryptoStream is disposed first, which writes the final padded block.
                        // For example, 5 bytes of text pad to one 16-byte block; with the 16-byte
                        // IV that makes 32 bytes, or 44 base64 characters.
                        cipherText = Convert.ToBase64String(output.ToArray());
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Decrypt(string cipherText, out string plainText)
        {
            // On failure the out value is the input unchanged, so text that was never encrypted
            // comes back as it is, together with false.
            plainText = cipherText;
            try
            {
                var data = Convert.FromBase64String(cipherText);
                using (var aes = Aes.Create())
                {
                    aes.Key = Key;
                    // BlockSize is 128 bits, so the first 16 bytes are the IV; input shorter than
                    // that makes Array.Copy throw, which returns false.
                    var iv = new byte[aes.BlockSize / 8];
                    Array.Copy(data, iv, iv.Length);
                    aes.IV = iv;
                    // The bytes after the IV are the cipher text; damaged data makes the
                    // decrypting read throw, which also returns false.
                    using (var input = new MemoryStream(data, iv.Length, data.Length - iv.Length))
                    using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    using (var reader = new StreamReader(crypto, Encoding.UTF8))
                    {
                        plainText = reader.ReadToEnd();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
