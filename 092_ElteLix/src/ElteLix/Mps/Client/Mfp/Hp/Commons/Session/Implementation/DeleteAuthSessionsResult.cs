/*
 * Outcome of AuthSessionManager.DeleteAuthSessions; Success is false only when clearing the store
 * threw.
 */
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

public class DeleteAuthSessionsResult : IDeleteAuthSessionsResult
{
    public bool Success { get; set; }

    public string ErrorMessage { get; set; }
}
