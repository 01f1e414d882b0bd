namespace ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Interface
{
    /// <summary>
    /// Interface for the UserDetails Class
    /// </summary>
    public interface IUserDetails
    {
        /// <summary>
        /// Get user's first name.
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Get user's last name.
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// Get user's alias.
        /// </summary>
        string Alias { get; set; }

        /// <summary>
        /// Get user's identity card id.
        /// </summary>
        string CardId { get; set; }

        /// <summary>
        /// Get user's email address.
        /// </summary>
        string EmailAddress { get; set; }

        /// <summary>
        /// Get user's home folder.
        /// </summary>
        string HomeFolder { get; set; }
    }
}
