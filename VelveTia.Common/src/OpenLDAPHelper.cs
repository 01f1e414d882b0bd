using System.Collections.Generic;
using System.DirectoryServices;

namespace VelveTia.Common
{
    /// <summary>
    /// The OpenLDAP directory that the MFPs authenticate PrintUsage users against: one entry a user,
    /// uid=name under ou=users,dc=printusage, with the password, the role (employeeType) and the card
    /// ID (employeeNumber). The directory manager's name and password are the registry values
    /// OpenLdapUser and OpenLdapPassword.
    /// </summary>
    public class OpenLDAPHelper
    {
        public const string UsersDn = "ou=users,dc=printusage";
        private DirectoryEntry users;

        /// <summary>The address of the LDAP server.</summary>
        public string Server { get; set; }

        /// <summary>Connects to the users of the directory as its manager.</summary>
        public void Bind()
        {
            string path = RegConfigHelper.GetRegistyPath(RegConfigHelper.PathMode.LocalMachine);
            users = new DirectoryEntry("LDAP://" + Server + "/" + UsersDn,
                RegConfigHelper.GetRegistyValue(path, "OpenLdapUser"), RegConfigHelper.GetRegistyValue(path, "OpenLdapPassword"),
                AuthenticationTypes.ServerBind);
            users.RefreshCache();
        }

        /// <summary>Removes every user entry.</summary>
        public void DeleteUser()
        {
            List<DirectoryEntry> entries = new List<DirectoryEntry>();
            foreach (DirectoryEntry entry in users.Children)
                entries.Add(entry);
            foreach (DirectoryEntry entry in entries)
                users.Children.Remove(entry);
            users.CommitChanges();
        }

        /// <summary>
        /// Adds the user; an empty password is the user name, an empty role the plain user "U".
        /// Whether the user may change the card ID at the MFP (changeCardId) is marked in the
        /// entry's description.
        /// </summary>
        public void AddUser(string userName, string role, string cardId, bool changeCardId, string password)
        {
            DirectoryEntry entry = users.Children.Add("uid=" + userName, "inetOrgPerson");
            entry.Properties["uid"].Value = userName;
            entry.Properties["cn"].Value = userName;
            entry.Properties["sn"].Value = userName;
            entry.Properties["userPassword"].Value = string.IsNullOrEmpty(password) ? userName : password;
            entry.Properties["employeeType"].Value = string.IsNullOrEmpty(role) ? "U" : role;
            entry.Properties["employeeNumber"].Value = cardId;
            entry.Properties["description"].Value = changeCardId ? "CardIdChangeable" : "CardIdFixed";
            entry.CommitChanges();
        }
    }
}
