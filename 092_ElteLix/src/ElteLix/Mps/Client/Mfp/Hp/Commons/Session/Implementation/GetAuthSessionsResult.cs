/*
 * Outcome of listing all sessions; AuthSessionManager sets AuthSessions on both success and
 * failure, so it is never left null there.
 */
using System.Collections.Generic;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

public class GetAuthSessionsResult : IGetAuthSessionsResult
{
    public bool Success { get; set; }
    public string ErrorMessage { get; set; }
    public List<HpAuthSession> AuthSessions { get; set; }
}
