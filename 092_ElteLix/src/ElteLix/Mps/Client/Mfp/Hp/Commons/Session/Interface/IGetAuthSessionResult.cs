/*
 * Contract for a single lookup outcome; AuthSession carries the found session or null.
 */
using ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Implementation;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

public interface IGetAuthSessionResult
{
    bool Success { get; set; }

    string ErrorMessage { get; set; }

    HpAuthSession AuthSession { get; set; }
}
