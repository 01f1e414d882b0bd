/*
 * Defines a user record (first and last name, alias, card id, email address, home folder) and a
 * helper with two GetUserDetails overloads. One overload looks up by card id and the other by
 * username and password. Each creates a new GetUserDetailsResult for its out parameter and returns
 * true.
 */
using ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Interface;

namespace ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Implementation
{
    public class UserDetails : IUserDetails
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Alias { get; set; }
        public string CardId { get; set; }
        public string EmailAddress { get; set; }
        public string HomeFolder { get; set; }        
    }

    public class LdapHelper : ILdapHelper
    {       
        /// <summary>
        /// The out parameter is assigned on entry, so callers always receive a result object,
        /// whichever overload they call.
        /// </summary>
        public bool GetUserDetails(string cardId, out GetUserDetailsResult getUserDetailsResult)
        {
            getUserDetailsResult = new GetUserDetailsResult();
            var userDetails = new UserDetails();

            return true;
        }

        public bool GetUserDetails(string username, string password, out GetUserDetailsResult getUserDetailsResult)
        {
            getUserDetailsResult = new GetUserDetailsResult();
            var userDetails = new UserDetails();

            return true;
        }
    }    
}
