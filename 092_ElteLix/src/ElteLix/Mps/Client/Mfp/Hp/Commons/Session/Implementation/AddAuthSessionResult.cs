/*
 * Outcome of AuthSessionManager.AddAuthSession: a success flag and, on failure, a resource
 * message.
 */
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

public class AddAuthSessionResult : IAddAuthSessionResult
{
    public bool Success { get; set; }
    public string ErrorMessage { get; set; }
}
