/*
 * Lists the keyboard sign-in modes; None, value 0, is the default.
 */
namespace Mps.Client.Mfp.WebHost.Enums
{
    public enum KeyboardAuthenticationType
    {
        None,
        UsernamePassword,
        EmailPin,   
        PinOnly
    }
}
