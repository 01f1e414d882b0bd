/*
 * Extends the credential fields of SppCredentials with per-session state: identifiers,
 * authentication flags, tokens, error details and web-session details. AuthSessionManager stores
 * these objects keyed by ServerContextId.
 */
using Evritro.Rest;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

public class HpAuthSession : SppCredentials
{
    public string Alias { get; set; }
    public string AuthenticationContextId { get; set; }
    public bool IsAuthenticated { get; set; }
    public bool LogoutOnPostPromptCall { get; set; }
    public string ServerContextId { get; set; }
    public bool UiInitiated { get; set; }
    public bool ProcessedByGetPrePromptResult { get; set; }
    public bool ProcessedByGetPostPromptResult { get; set; }
    public string AuthToken { get; set; }
    public AccessToken BeaconAccessToken { get; set; }
    public bool AuthError { get; set; }
    public string AuthErrorMessage { get; set; }
    public IEngineWebSession WebSessionDetails { get; set; }

    /// <summary>
    /// Wipes the credential fields and AuthToken and marks the session unauthenticated. It keeps
    /// Alias, the context ids, BeaconAccessToken and the other flags; since ServerContextId is
    /// untouched, the session stays findable under the same key.
    /// </summary>
    public void ClearCredentials()
    {
        var session = this;
        session.AuthToken = null;
        session.CardId = null;
        session.EmailAddress = null;
        session.Username = null;
        session.Password = null;
        session.PinCode = null;
        session.LastName = null;
        session.FirstName = null;
        session.HomeFolder = null;
        session.IsAuthenticated = false;
    }
}
