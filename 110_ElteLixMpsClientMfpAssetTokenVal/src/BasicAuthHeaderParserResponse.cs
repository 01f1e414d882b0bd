/*
 * Carries the parsed username and password; IsError and ErrorDescription are not on the interface
 * and no parser shown sets them.
 */
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;

namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    public class BasicAuthHeaderParserResponse : IBasicAuthHeaderParserResponse
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsError { get; set; }
        public string ErrorDescription { get; set; }
    }
}
