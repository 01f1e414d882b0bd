/*
 * Contract for the clear-all outcome: success flag and error text.
 */
namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

public interface IDeleteAuthSessionsResult
{
    bool Success { get; set; }

    string ErrorMessage { get; set; }
}
