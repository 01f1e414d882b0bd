/*
 * Contract for a session store keyed by server context id; each get, list, add, delete or clear
 * call returns a result object.
 */
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

public interface IAuthSessionManager
{
    GetAuthSessionResult GetAuthSession(string serverContextId);
    GetAuthSessionsResult GetAuthSessions();
    AddAuthSessionResult AddAuthSession(HpAuthSession authSession);
    DeleteAuthSessionResult DeleteAuthSession(string serverContextId);
    DeleteAuthSessionsResult DeleteAuthSessions();
}
