using System;
using System.DirectoryServices;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusMFPCommonLib
{
    /// <summary>
    /// Checks user names and passwords against the directory (Active Directory over LDAP) when the
    /// main server's settings turn it on: UseADAuth (DWORD) and ADServer (the LDAP host).
    /// </summary>
    public static class ADServiceProxy
    {
        public static bool UseADAuth
        {
            get { return new SettingsReader(eModuleType.Registry).QueryDWORDvalue("UseADAuth", 0) == 1; }
        }

        /// <summary>
        /// True when the directory accepts a bind with these credentials.
        /// </summary>
        public static bool AuthenticateUser(string userName, string password)
        {
            string server = new SettingsReader(eModuleType.Registry).QueryStringvalue("ADServer", string.Empty);
            if (server == string.Empty || string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                return false;
            try
            {
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + server, userName, password))
                {
                    return entry.NativeObject != null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ADServiceProxy.AuthenticateUser", ex, "user=" + userName);
            }
            return false;
        }
    }
}
