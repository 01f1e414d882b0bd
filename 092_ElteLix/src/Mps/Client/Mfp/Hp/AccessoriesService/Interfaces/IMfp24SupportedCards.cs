/*
 * Declares a contract holding two settable card type strings.
 */
namespace Mps.Client.Mfp.Hp.AccessoriesService.Interfaces
{
    public interface IMfp24SupportedCards
    {
        string CardType1 { get; set; }
        string CardType2 { get; set; }
    }
}
