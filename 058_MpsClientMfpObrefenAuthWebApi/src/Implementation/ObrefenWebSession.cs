/*
 * Holds the state of one web authentication session in settable properties. The two Set methods
 * only assign SessionErrorMessage and NeedsToRegister, and ProcessSessionData does nothing.
 * ShallowCopy uses MemberwiseClone, so the copy shares its Credentials and AuthenticationWorkflows
 * objects with the original.
 */
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Implementation
{
    internal class ObrefenWebSession : IEngineWebSession
    {
        public bool NeedsToRegister { get; set; }

        public string CardId { get; set; }

        public string AccessToken { get; set; }

        public IAuthenticationWorkflows AuthenticationWorkflows { get; set; }

        public string SessionErrorMessage { get; set; }

        public string SessionId { get; set; }

        public SppCredentials Credentials { get; set; }

        public ObrefenWebSession ShallowCopy()
        {
            return (ObrefenWebSession)MemberwiseClone();
        }

        public void ProcessSessionData()
        {
        }

        public void SetErrorDetails(string sessionErrorMessage)
        {
            SessionErrorMessage = sessionErrorMessage;
        }

        public void SetNeedsToRegister(bool needsToRegister)
        {
            NeedsToRegister = needsToRegister;
        }
    }
}
