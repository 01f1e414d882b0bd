using VelveTia.BO;

namespace VelveTia.Entity
{
    /// <summary>
    /// A row of the PrintUsage database's Users table: the account (VelveTia.BO.Account) with the
    /// user's full name, e-mail, PIN, group and balance.
    /// </summary>
    public class UsersEntity : Account
    {
        /// <summary>The card bound to the user; the account's CardId.</summary>
        public string CardID
        {
            get { return CardId; }
            set { CardId = value; }
        }

        public string UserFullName { get; set; }
        public string UserEmail { get; set; }
        public string PIN { get; set; }
        public int GroupID { get; set; }
        public int ConfigID { get; set; }
        public decimal Balance { get; set; }

        /// <summary>Whether the user prints without a balance limit.</summary>
        public bool Unlimited { get; set; }
    }

    /// <summary>A row of the Admins table: an administrator of PrintUsage.</summary>
    public class AdminsEntity
    {
        public int AdminID { get; set; }
        public string AdminName { get; set; }
    }

    /// <summary>The rights of a validated user (none are read yet).</summary>
    public class RightsInfo
    {
    }

    /// <summary>A web site of PrintUsage (only named by the site's using aliases).</summary>
    public class WebSiteEntity
    {
    }
}
