namespace ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Interface
{
    /// <summary>
    /// Interface for the LdapHelper Class
    /// </summary>
    public interface ILdapHelper
    {
        /// <summary>
        /// Get the user's details from AD by Identity Card Id.
        /// </summary>
        /// <param name="cardId">Identity Card Id</param>
        /// <param name="getUserDetailsResult">Details of the user</param>
        /// <returns>true if success; false if TerminateCurrentMethodExecutionException is thrown</returns>
        bool GetUserDetails(string cardId, out GetUserDetailsResult getUserDetailsResult);

        /// <summary>
        /// Get the user's details from AD by UserName and Password.
        /// </summary>
        /// <param name="username">Username of the user</param>
        /// <param name="password">Password of the user</param>
        /// <param name="getUserDetailsResult">Details of the user</param>
        /// <returns>true if success; false if TerminateCurrentMethodExecutionException is thrown</returns>
        bool GetUserDetails(string username, string password, out GetUserDetailsResult getUserDetailsResult);
    }
}
