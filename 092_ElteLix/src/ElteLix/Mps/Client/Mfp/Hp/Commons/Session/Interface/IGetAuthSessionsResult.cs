/*
 * Contract for the list-all outcome: success flag, error text and the listed sessions.
 */
using System.Collections.Generic;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

public interface IGetAuthSessionsResult
{
    bool Success { get; set; }

    string ErrorMessage { get; set; }
    List<HpAuthSession> AuthSessions { get; set; }
}
