/*
 * Names four demo scenarios as fixed integer codes, numbered one through four.
 */
namespace Mps.Client.Mfp.Hp.Auth.WebApi.Controllers
{
    public enum DemoType
    {
        /// <summary>
        /// Numbering starts at 1, so default(DemoType), which is 0, matches no named member.
        /// </summary>
        UnregisteredCardSwipe = 1,
        TappyUserCardOnly = 2,
        TappyUser = 3,
        TappyUserCardOnlyRegisterCard = 4,
    }
}
