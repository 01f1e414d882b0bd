/*
 * Outcome of AuthSessionManager.DeleteAuthSession; Success stays true for an absent id, with
 * ErrorMessage noting it.
 */
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

public class DeleteAuthSessionResult : IDeleteAuthSessionResult
{
    public bool Success { get; set; }

    public string ErrorMessage { get; set; }
}
