/*
 * Derives provider keys from login secrets by hashing them into lowercase hex, by default with
 * SHA-256. Card and user name with PIN go through a shared helper that uses the injected hash
 * factory. User principal names get their own normalisation and always use SHA-256 truncated to 16
 * bytes.
 */
namespace Evritro.IdentityModel
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    public class CloudAuthenticationKeyProvider : ICloudAuthenticationKeyProvider
    {
        private readonly Func<HashAlgorithm> _hashAlgorithmFactory;

        public CloudAuthenticationKeyProvider(Func<HashAlgorithm> hashAlgorithmFactory = null)
        {
            _hashAlgorithmFactory = hashAlgorithmFactory ?? (() => new SHA256CryptoServiceProvider());
        }

        #region ICloudAuthenticationKeyProvider
        public virtual Task<string> CardAsync(string card)
        {
            return Task.FromResult(this.CreateHashFromStream(streamWriter => streamWriter.Write(card)));
        }

        public virtual Task<string> UsernameAndPinAsync(string username, string pin)
        {
            return Task.FromResult(this.CreateHashFromStream(streamWriter =>
            {
                streamWriter.Write(username);
                // The colon keeps the parts apart, so user name "ab" with PIN "c" hashes
                // differently from "a" with "bc".
                streamWriter.Write(":");
                streamWriter.Write(pin);
            }));
        }

        public virtual Task<string> EmailAndPinAsync(string email, string pin)
        {
            // Only the e-mail is lowercased and the PIN keeps its case; the key equals the one a
            // user name matching the lowercased e-mail would get.
            return UsernameAndPinAsync(email.ToLower(), pin);
        }

        public virtual Task<string> UserPrincipalNameAsync(string userPrincipalName)
        {
            var regex = new Regex(@"^(?<domain>.*)\\(?<username>.*)|(?<username>[^\@]*)@(?<domain>.*)|(?<username>.*)$");

            var match = regex.Match(userPrincipalName);

            var key = "+" + match.Groups["username"].Value;

            if (match.Groups["domain"].Success)
            {
                key = match.Groups["domain"].Value.Split('.').FirstOrDefault() + key;
            }

            using (var sha256 = new SHA256CryptoServiceProvider())
            {
                var salt = Encoding.UTF8.GetBytes(key.ToLower());

                // Only the first 16 of the 32 hash bytes are used, giving 32 hex digits.
                return Task.FromResult(BitConverter.ToString(sha256.ComputeHash(salt), 0, 16).Replace("-", string.Empty).ToLower());
            }
        }
        #endregion ICloudAuthenticationKeyProvider

        private string CreateHashFromStream(Action<StreamWriter> writeToStream)
        {
            using (var memoryStream = new MemoryStream())
            {
                // Disposing the writer flushes its buffered text into the stream before ToArray
                // reads it; the writer's default encoding decides which bytes are hashed.
                using (var streamWriter = new StreamWriter(memoryStream))
                {
                    writeToStream(streamWriter);
                }
                memoryStream.Flush();

                using (var hashAlgorithm = _hashAlgorithmFactory())
                {
                    return String.Join("", hashAlgorithm.ComputeHash(memoryStream.ToArray()).Select(item => item.ToString("x2")));
                }
            }
        }
    }
}
