/*
 * Looks up users in TR_Users by a login type and changes a user's card id or PIN there.
 * ProcessUserLogin turns the login type into a parameterized where clause and adds Status=0.
 * QueryUser runs that clause over the fixed column list and maps the first row to a LoggedonUser.
 * The update methods share Update, which adds the new value as @Value and reports whether any row
 * changed. The connection string is the only state they share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusSessionManager
{
    /// <summary>
    /// Logs users in against TR_Users of the Abacus database, and looks up and changes their card
    /// id and PIN. Only active users (Status 0) log in.
    /// </summary>
    public class LoginProcessor
    {
        /// <summary>
        /// QueryUser reads these columns by name, so a column it maps must also be listed here.
        /// </summary>
        private const string UserColumns = "select UserID, UserName, PIN, FName, LName, EMail, Department, GroupName, deviceopcontrol, printreleasecontrol from TR_Users";

        private readonly string connectionString;

        public LoginProcessor(string connectionString)
            : this(connectionString, true)
        {
        }

        /// <summary>
        /// isMainServer is false on a satellite server, whose TR_Users is its cache of the main
        /// server's users; the logins read it the same way.
        /// </summary>
        public LoginProcessor(string connectionString, bool isMainServer)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Logs a user in. type is "pin" (by PIN), "user_password" (user name and password),
        /// "user_list" (user name picked from the list), "user_pin" (user name or PIN, whichever is
        /// given) or "card" (the card id, passed as pin). On failure user is null and error says
        /// why.
        /// </summary>
        public bool ProcessUserLogin(string type, string username, string password, string pin, out LoggedonUser user, out string error)
        {
            user = null;
            error = string.Empty;
            // Each @name written into where below needs a matching parameter added to this list.
            List<SqlParameter> parameters = new List<SqlParameter>();
            string where;
            switch (type)
            {
                case "pin":
                    if (string.IsNullOrEmpty(pin)) { error = "Please enter your PIN"; return false; }
                    where = "PIN=@PIN";
                    parameters.Add(new SqlParameter("@PIN", pin));
                    break;
                case "card":
                    // A card login passes the card id in the pin argument.
                    if (string.IsNullOrEmpty(pin)) { error = "No card data"; return false; }
                    where = "CardID=@CardID";
                    parameters.Add(new SqlParameter("@CardID", pin));
                    break;
                case "user_password":
                    if (string.IsNullOrEmpty(username)) { error = "Please enter your user name"; return false; }
                    where = "UserName=@UserName and Password=@Password";
                    parameters.Add(new SqlParameter("@UserName", username));
                    // A null password is sent as an empty string, so it matches only rows whose
                    // Password is empty.
                    parameters.Add(new SqlParameter("@Password", password ?? string.Empty));
                    break;
                case "user_list":
                    if (string.IsNullOrEmpty(username)) { error = "Please select a user"; return false; }
                    where = "UserName=@UserName";
                    parameters.Add(new SqlParameter("@UserName", username));
                    break;
                // With both values given, where becomes "(UserName=@UserName or PIN=@PIN)", and a
                // match on either logs the user in; with only one given, only that term is used.
                case "user_pin":
                    List<string> terms = new List<string>();
                    if (!string.IsNullOrEmpty(username))
                    {
                        terms.Add("UserName=@UserName");
                        parameters.Add(new SqlParameter("@UserName", username));
                    }
                    if (!string.IsNullOrEmpty(pin))
                    {
                        terms.Add("PIN=@PIN");
                        parameters.Add(new SqlParameter("@PIN", pin));
                    }
                    if (terms.Count == 0) { error = "Please enter your user name or PIN"; return false; }
                    where = "(" + string.Join(" or ", terms.ToArray()) + ")";
                    break;
                default:
                    error = "Unknown login type " + type;
                    return false;
            }
            try
            {
                // QueryUser takes the first returned row, so when several active users share a PIN
                // or card id the login gets whichever row comes first.
                user = QueryUser(where + " and Status=0", parameters.ToArray());
            }
            catch (Exception ex)
            {
                // The exception is logged and its message handed back in error; user stays null.
                LogManager.Trace("LoginProcessor.ProcessUserLogin", ex, "type=" + type, "user=" + username);
                error = "Login failed: " + ex.Message;
                return false;
            }
            if (user == null)
            {
                // The "user_list" and "user_pin" types share the "Invalid user" text.
                error = type == "user_password" ? "Invalid user name or password" : type == "pin" ? "Invalid PIN" : type == "card" ? "Unknown card" : "Invalid user";
                return false;
            }
            return true;
        }

        public LoggedonUser GetUserInfoByCardID(string cardID)
        {
            LoggedonUser user;
            string error;
            // The error text is dropped, so null means an empty id, no active match or a failed
            // query alike.
            ProcessUserLogin("card", string.Empty, string.Empty, cardID, out user, out error);
            return user;
        }

        public LoggedonUser GetUserInfoByPIN(string pin)
        {
            LoggedonUser user;
            string error;
            ProcessUserLogin("pin", string.Empty, string.Empty, pin, out user, out error);
            return user;
        }

        /// <summary>
        /// Registers a card to the user whose password or PIN is given. False when no such user.
        /// </summary>
        public bool UpdateUserCardID(string username, string password, string cardID)
        {
            // @Secret is compared with both Password and PIN, so a card can be registered with
            // either one.
            return Update("update TR_Users set CardID=@Value where UserName=@UserName and (Password=@Secret or PIN=@Secret)",
                cardID, new SqlParameter("@UserName", username ?? string.Empty), new SqlParameter("@Secret", password ?? string.Empty));
        }

        /// <summary>
        /// Sets the PIN of the user whose password is given. False when no such user.
        /// </summary>
        public bool UpdateUserPIN(string username, string password, string pin)
        {
            return Update("update TR_Users set PIN=@Value where UserName=@UserName and Password=@Secret",
                pin, new SqlParameter("@UserName", username ?? string.Empty), new SqlParameter("@Secret", password ?? string.Empty));
        }

        /// <summary>
        /// Sets the PIN of the user with this UserID (LoggedonUser.DBID).
        /// </summary>
        public bool UpdateUserPINByUserID(string userID, string pin)
        {
            return Update("update TR_Users set PIN=@Value where UserID=@UserID",
                pin, new SqlParameter("@UserID", userID ?? string.Empty));
        }

        private bool Update(string sql, string value, params SqlParameter[] keys)
        {
            // A null or empty value returns false before any query, so a PIN or card id can't be
            // cleared through these methods.
            if (string.IsNullOrEmpty(value))
                return false;
            try
            {
                // The key parameters are copied and @Value is added after them; each sql passed in
                // must use @Value.
                List<SqlParameter> parameters = new List<SqlParameter>(keys);
                parameters.Add(new SqlParameter("@Value", value));
                // Returns true when the count ExecuteNonQuery gives back is above zero.
                return SqlHelper.ExecuteNonQuery(connectionString, CommandType.Text, sql, parameters.ToArray()) > 0;
            }
            catch (Exception ex)
            {
                // Only the sql text is logged, not the parameter values; the caller just gets
                // false.
                LogManager.Trace("LoginProcessor.Update", ex, sql);
            }
            return false;
        }

        private LoggedonUser QueryUser(string where, SqlParameter[] parameters)
        {
            DataSet ds = SqlHelper.ExecuteDataset(connectionString, CommandType.Text, UserColumns + " where " + where, parameters);
            // A missing DataSet, no table or no row all give null, as for an unknown user.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            LoggedonUser user = new LoggedonUser();
            user.DBID = Text(row, "UserID");
            user.ID = Text(row, "UserName");
            user.PIN = Text(row, "PIN");
            user.FirstName = Text(row, "FName");
            user.LastName = Text(row, "LName");
            user.Email = Text(row, "EMail");
            user.Department = Text(row, "Department");
            // The GroupName column is stored as GroupDBID.
            user.GroupDBID = Text(row, "GroupName");
            // printreleasecontrol goes first to match UserPermissions' argument order; a NULL or
            // non-numeric value gives 0, which holds no flags.
            user.Permissions = new UserPermissions(Number(row, "printreleasecontrol"), Number(row, "deviceopcontrol"));
            return user;
        }

        private static string Text(DataRow row, string column)
        {
            // DBNull becomes an empty string, so none of the mapped text fields is ever null.
            return row[column] == DBNull.Value ? string.Empty : row[column].ToString();
        }

        private static int Number(DataRow row, string column)
        {
            int value;
            // For example, "12" gives 12, while "" or "abc" gives 0.
            return int.TryParse(Text(row, column), out value) ? value : 0;
        }
    }
}
