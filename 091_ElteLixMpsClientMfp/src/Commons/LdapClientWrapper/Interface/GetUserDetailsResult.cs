/*
 * Carries a lookup's outcome: success flag, error message and the user found.
 */
namespace ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Interface
{
    public class GetUserDetailsResult
    {
         public bool Success { get; set; }

         public string ErrorMessage { get; set; }

         public Implementation.UserDetails User;
    }
}
