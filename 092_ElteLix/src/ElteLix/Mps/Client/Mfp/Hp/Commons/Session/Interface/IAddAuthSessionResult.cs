/*
 * Contract for the add outcome: a success flag and error text.
 */
namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Session.Interface;

public interface IAddAuthSessionResult
{
    bool Success { get; set; }

    string ErrorMessage { get; set; }
}
