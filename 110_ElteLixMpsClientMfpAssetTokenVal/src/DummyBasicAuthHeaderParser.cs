/*
 * Implements the parser without reading its input: every call, even with null, returns a response
 * whose username and password are null, and never throws.
 */
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;

namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    public class DummyBasicAuthHeaderParser : IBasicAuthHeaderParser
    {
        public IBasicAuthHeaderParserResponse ParseBasicAuthHeader(string basicAuthHeader)
        {
            return new BasicAuthHeaderParserResponse()
            {
                Password = null,
                Username = null,
            };
        }
    }
}
