using VelveTia.Entity;

namespace VelveTia.Business
{
    /// <summary>The PrintUsage administrators.</summary>
    public static class AdminsBLL
    {
        public static AdminsEntity GetAdminsByName(string adminName)
        {
            return DbHelper.First("SELECT AdminID, AdminName FROM Admins WHERE AdminName = @AdminName",
                r => new AdminsEntity { AdminID = r.Int("AdminID"), AdminName = r.Text("AdminName") }, "@AdminName", adminName);
        }

        public static bool Validate(string adminName, string password)
        {
            return DbHelper.First("SELECT COUNT(*) AS N FROM Admins WHERE AdminName = @AdminName AND AdminPassword = @AdminPassword",
                r => r.Int("N"), "@AdminName", adminName, "@AdminPassword", password ?? string.Empty) > 0;
        }
    }

    /// <summary>The cards that users log in with.</summary>
    public static class CardBLL
    {
        /// <summary>The card number of a card ID as its reader gives it: the one the Cards table maps it to, else the ID itself.</summary>
        public static string GetCard(string cardId)
        {
            return DbHelper.First("SELECT CardNumber FROM Cards WHERE CardID = @CardID", r => r.Text("CardNumber"), "@CardID", cardId) ?? cardId;
        }
    }

    /// <summary>The PrintUsage settings (the Settings table: name F0, value F1).</summary>
    public static class OptionBLL
    {
        private static string GetSetting(string name)
        {
            return DbHelper.First("SELECT F1 FROM Settings WHERE F0 = @F0", r => r.Text("F1"), "@F0", name) ?? string.Empty;
        }

        /// <summary>The URL of the MFPs' EWB site, "{0}" standing for the host (as EvraTix saves it).</summary>
        public static string GetRegInfoEWBPath()
        {
            return GetSetting("TopAccessEWBMainPage");
        }

        /// <summary>The address of the PrintUsage master server; empty when it is this machine.</summary>
        public static string GetMasterServerPrimaryIp()
        {
            return GetSetting("MasterServerPrimaryIp");
        }

        /// <summary>The address of the PrintUsage master server's standby; empty when it is this machine.</summary>
        public static string GetMasterServerSecondaryIp()
        {
            return GetSetting("MasterServerSecondaryIp");
        }

        /// <summary>The port a DradeVio server receives on, from the setting of that name (Constant.DradeVio*Port).</summary>
        public static string GetDradeVioPort(string portName)
        {
            return GetSetting(portName);
        }

        /// <summary>A setting with all its values; null when it is not set.</summary>
        public static SettingsEntity GetSettingByF0(string name)
        {
            return DbHelper.First("SELECT F0, F1, F2, F3 FROM Settings WHERE F0 = @F0",
                r => new SettingsEntity { F0 = r.Text("F0"), F1 = r.Text("F1"), F2 = r.Text("F2"), F3 = r.Text("F3") }, "@F0", name);
        }

        /// <summary>Whether users log in with their domain accounts (setting DomainAuth "Y").</summary>
        public static bool IsDomainAuth()
        {
            return GetSetting("DomainAuth") == "Y";
        }

        /// <summary>The domain's directory server that domain logins are checked against.</summary>
        public static string GetDomainServer()
        {
            return GetSetting("DomainServer");
        }
    }
}
