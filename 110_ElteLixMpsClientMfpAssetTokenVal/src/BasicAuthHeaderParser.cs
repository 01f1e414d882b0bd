/*
 * Turns a header into a username and password: it strips the "Basic " prefix, decodes the rest
 * from Base64 as UTF-8 and splits it on colons. A null header, a missing prefix or any part count
 * other than two throws an exception tagged with the calling method's name.
 */
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    public class BasicAuthHeaderParser : IBasicAuthHeaderParser
    {
        public IBasicAuthHeaderParserResponse ParseBasicAuthHeader(string basicAuthHeader)
        {
            if (basicAuthHeader == null)
            {
                throw GetException("Header is null.");
            }

            // The check is case-sensitive, so "basic " in lowercase is rejected.
            if (!basicAuthHeader.StartsWith(Prefix_Basic_Auth))
            {
                throw GetException("Header is not a Basic auth header.");
            }

            // Replace removes every occurrence of the prefix, not just the leading one, and
            // invalid Base64 throws a FormatException from here. For example, "Basic dTpw" decodes
            // to "u:p", which splits into ["u", "p"].
            var userAndPassBase64encoded = Encoding.UTF8.GetString(Convert.FromBase64String(basicAuthHeader.Replace(Prefix_Basic_Auth, ""))).Split(':');

            string username = null;
            string password = null;

            // A password that contains ':' yields three or more parts and is rejected; "u:" gives
            // two parts with an empty password.
            if (userAndPassBase64encoded.Count() == 2)
            {
                username = userAndPassBase64encoded[0];
                password = userAndPassBase64encoded[1];
            }
            else
            {
                throw GetException("Incorrect number of username/password parts.");
            }

            return new BasicAuthHeaderParserResponse()
            {
                Password = password,
                Username = username,
            };
        }

        private Exception GetException(string errorMessage, [CallerMemberName] string methodName = null)
        {
            return new Exception($"[GetType.{methodName}] " + errorMessage);
        }

        private const string Prefix_Basic_Auth = "Basic ";
    }
}
