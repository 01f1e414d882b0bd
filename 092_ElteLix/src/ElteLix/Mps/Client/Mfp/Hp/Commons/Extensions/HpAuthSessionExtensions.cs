/*
 * Merges a credential set onto an existing auth session. Each non-empty credential field
 * overwrites the matching session field, while null or empty ones leave the session's value in
 * place, and the same session object is returned.
 */
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;
using ElteLix.Mps.Client.Mfp.Types;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Extensions;

public static class HpAuthSessionExtensions
{
    /// <summary>
    /// Both arguments are dereferenced, so neither may be null.
    /// </summary>
    public static HpAuthSession ToHpAuthSession(this SppCredentials credentials, HpAuthSession session)
    {
        if (!string.IsNullOrEmpty(credentials.Username))
        {
            session.Username = credentials.Username;
        }

        if (!string.IsNullOrEmpty(credentials.Password))
        {
            session.Password = credentials.Password;
        }

        if (!string.IsNullOrEmpty(credentials.PinCode))
        {
            session.PinCode = credentials.PinCode;
        }

        if (!string.IsNullOrEmpty(credentials.CardId))
        {
            session.CardId = credentials.CardId;
        }

        if (!string.IsNullOrEmpty(credentials.FirstName))
        {
            session.FirstName = credentials.FirstName;
        }

        if (!string.IsNullOrEmpty(credentials.LastName))
        {
            session.LastName = credentials.LastName;
        }

        // Alias is built as the first name, then a space and the last name: "Ann" and "Lee" give
        // "Ann Lee". With no first name, the last name is appended to whatever Alias already held.
        if (!string.IsNullOrEmpty(credentials.FirstName))
        {
            session.Alias = credentials.FirstName;
        }

        if (!string.IsNullOrEmpty(credentials.LastName))
        {
            session.Alias += (!string.IsNullOrEmpty(session.Alias) ? " " + credentials.LastName : credentials.LastName ?? "");
        }

        if (!string.IsNullOrEmpty(credentials.EmailAddress))
        {
            session.EmailAddress = credentials.EmailAddress;
        }

        if (!string.IsNullOrEmpty(credentials.HomeFolder))
        {
            session.HomeFolder = credentials.HomeFolder;
        }

        return session;
    }
}
