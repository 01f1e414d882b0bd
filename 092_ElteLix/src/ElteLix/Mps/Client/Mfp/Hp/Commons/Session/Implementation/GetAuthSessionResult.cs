/*
 * Outcome of a single lookup; AuthSession is null both when the id is absent and on failure.
 */
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

public class GetAuthSessionResult : IGetAuthSessionResult
{
    public bool Success { get; set; }
    public string ErrorMessage { get; set; }
    public HpAuthSession AuthSession { get; set; }
}
