namespace Evritro.Core.Ldap
{
    /// <summary>
    /// Checks users against the site's directory. The site service registers it; none of its code
    /// asks it anything yet (LDAP users sign in through the identity service).
    /// </summary>
    public interface ILdapAuthenticator
    {
    }

    public class LdapAuthenticator : ILdapAuthenticator
    {
    }
}
