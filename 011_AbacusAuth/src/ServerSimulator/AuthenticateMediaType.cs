/*
 * Enumerates how a user authenticates: none, card ID, PIN or an alternate method.
 */
namespace ServerSimulator
{
    public enum AuthenticateMediaType
    {
        None = 0,
        CardID = 1,
        PIN = 2,
        Alternate = 3,
    }
}
