/*
 * Contract for a single-delete outcome: success flag and error text.
 */
namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

public interface IDeleteAuthSessionResult
{
    bool Success { get; set; }

    string ErrorMessage { get; set; }
}
