using System;
using System.Data;
using System.DirectoryServices;
using VelveTia.Entity;

namespace VelveTia.Business
{
    /// <summary>The PrintUsage users: look-ups, validation, saving and balance.</summary>
    public static class UsersBLL
    {
        private const string Select = "SELECT UserID, UserName, UserPassword, UserFullName, UserEmail, CardID, PIN, GroupID, ConfigID, Balance, Unlimited FROM Users ";

        private static UsersEntity Read(IDataRecord r)
        {
            return new UsersEntity
            {
                UserID = r.Int("UserID"), UserName = r.Text("UserName"), UserPassword = r.Text("UserPassword"),
                UserFullName = r.Text("UserFullName"), UserEmail = r.Text("UserEmail"), CardID = r.Text("CardID"),
                PIN = r.Text("PIN"), GroupID = r.Int("GroupID"), ConfigID = r.Int("ConfigID"),
                Balance = r.Decimal("Balance"), Unlimited = Convert.ToBoolean(r["Unlimited"])
            };
        }

        public static UsersEntity GetUserByID(int userId)
        {
            return DbHelper.First(Select + "WHERE UserID = @UserID", Read, "@UserID", userId);
        }

        public static UsersEntity GetUserByName(string userName)
        {
            return DbHelper.First(Select + "WHERE UserName = @UserName", Read, "@UserName", userName);
        }

        /// <summary>The user the card is bound to; null for an empty or unknown card.</summary>
        public static UsersEntity GetUserByCardId(string cardId)
        {
            if (string.IsNullOrEmpty(cardId))
                return null;
            return DbHelper.First(Select + "WHERE CardID = @CardID", Read, "@CardID", cardId);
        }

        public static UsersEntity GetUserByPIN(string pin)
        {
            if (string.IsNullOrEmpty(pin))
                return null;
            return DbHelper.First(Select + "WHERE PIN = @PIN", Read, "@PIN", pin);
        }

        /// <summary>Writes the user's row; a user without an ID is added.</summary>
        public static void SaveUser(UsersEntity user)
        {
            object[] values =
            {
                "@UserName", user.UserName, "@UserPassword", user.UserPassword, "@UserFullName", user.UserFullName,
                "@UserEmail", user.UserEmail, "@CardID", user.CardID, "@PIN", user.PIN, "@GroupID", user.GroupID,
                "@ConfigID", user.ConfigID, "@Balance", user.Balance, "@Unlimited", user.Unlimited, "@UserID", user.UserID
            };
            if (user.UserID == 0)
                DbHelper.Execute("INSERT INTO Users (UserName, UserPassword, UserFullName, UserEmail, CardID, PIN, GroupID, ConfigID, Balance, Unlimited) "
                    + "VALUES (@UserName, @UserPassword, @UserFullName, @UserEmail, @CardID, @PIN, @GroupID, @ConfigID, @Balance, @Unlimited)", values);
            else
                DbHelper.Execute("UPDATE Users SET UserName = @UserName, UserPassword = @UserPassword, UserFullName = @UserFullName, "
                    + "UserEmail = @UserEmail, CardID = @CardID, PIN = @PIN, GroupID = @GroupID, ConfigID = @ConfigID, Balance = @Balance, "
                    + "Unlimited = @Unlimited WHERE UserID = @UserID", values);
        }

        /// <summary>Whether the printer admits the user: a printer with users of its own (PrinterUsers) admits only them.</summary>
        public static bool CheckUser(UsersEntity user, PrintersEntity printer)
        {
            const string count = "SELECT COUNT(*) AS N FROM PrinterUsers WHERE PrinterID = @PrinterID";
            return DbHelper.First(count, r => r.Int("N"), "@PrinterID", printer.PrinterID) == 0
                || DbHelper.First(count + " AND UserID = @UserID", r => r.Int("N"), "@PrinterID", printer.PrinterID, "@UserID", user.UserID) > 0;
        }

        /// <summary>The user's balance; unlimited tells that the user prints without a limit.</summary>
        public static decimal GetBalance(int userId, out bool unlimited)
        {
            UsersEntity user = GetUserByID(userId);
            unlimited = user != null && user.Unlimited;
            return user == null ? 0 : user.Balance;
        }

        /// <summary>
        /// Checks a user's name and password. A PrintUsage user is checked against the Users table; with
        /// domain authentication ("DOMAIN\user" or "user") the password is checked by binding to the
        /// domain's directory (OptionBLL.GetDomainServer): domainConnected tells whether it answered,
        /// domainAuthenticated whether it took the password, and the user must be a PrintUsage user too.
        /// </summary>
        public static bool Validate(string userName, string password, out bool domainAuthenticated, out bool domainConnected,
            out RightsInfo rightsInfo, bool isDomainAuth)
        {
            domainAuthenticated = false;
            domainConnected = false;
            rightsInfo = new RightsInfo();
            if (string.IsNullOrEmpty(userName))
                return false;
            int index = userName.IndexOf('\\');
            string name = index >= 0 ? userName.Substring(index + 1) : userName;
            UsersEntity user = GetUserByName(name);
            if (!isDomainAuth)
                return user != null && string.Equals(user.UserPassword ?? string.Empty, password ?? string.Empty);
            try
            {
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + OptionBLL.GetDomainServer(), userName, password, AuthenticationTypes.Secure))
                {
                    entry.RefreshCache();
                    domainConnected = domainAuthenticated = true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return user != null;
        }
    }
}
