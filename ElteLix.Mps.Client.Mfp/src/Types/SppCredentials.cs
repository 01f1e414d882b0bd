/*
 * A plain holder of a pull-print user's card, login and contact details, which
 * Session.UpdateFromCredentials copies into a session's user.
 */
namespace ElteLix.Mps.Client.Mfp.Types
{
    /// <summary>A Secure Pull Print user's credentials and identity details.</summary>
    public class SppCredentials
    {
        public string CardId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PinCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string HomeFolder { get; set; }
    }
}
