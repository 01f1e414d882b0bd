using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelveTia.Entity;

namespace VelveTia.Business
{
    /// <summary>
    /// The configurations of functions and fees. A user's comes from the user, else the user's group
    /// (or the group's parents), else the configuration for all ("A").
    /// </summary>
    public static class ConfigsBLL
    {
        private static readonly string[] CostColumns =
        {
            "Black", "TwinColor", "FullColor", "ImageBlack", "ImageTwinColor", "ImageFullColor", "ReplaceBlack", "ReplaceTwinColor",
            "ReplaceFullColor", "ChangeBlack", "ChangeTwinColor", "ChangeFullColor", "CopyImage"
        };

        /// <summary>
        /// The configuration of a user ("U") or group ("G"), 0 when it has none; groupConfig gets the
        /// configuration of the user's group (of a group's parent).
        /// </summary>
        public static int GetConfigID(string userType, int id, out int groupConfig)
        {
            string sql = userType == "U"
                ? "SELECT u.ConfigID AS ConfigID, g.ConfigID AS GroupConfigID FROM Users u LEFT JOIN Groups g ON g.GroupID = u.GroupID WHERE u.UserID = @ID"
                : "SELECT g.ConfigID AS ConfigID, p.ConfigID AS GroupConfigID FROM Groups g LEFT JOIN Groups p ON p.GroupID = g.ParentID WHERE g.GroupID = @ID";
            int[] ids = DbHelper.First(sql, r => new[] { r.Int("ConfigID"), r.Int("GroupConfigID") }, "@ID", id) ?? new int[2];
            groupConfig = ids[1];
            return ids[0];
        }

        public static ConfigsEntity GetConfigByConfigID(int configId)
        {
            return DbHelper.First("SELECT ConfigID, ConfigType FROM Configs WHERE ConfigID = @ConfigID",
                r => new ConfigsEntity { ConfigID = r.Int("ConfigID"), ConfigType = r.Text("ConfigType") }, "@ConfigID", configId);
        }

        private static ConfigFunctionEntity ReadFunction(IDataRecord r)
        {
            return new ConfigFunctionEntity
            {
                ConfigID = r.Int("ConfigID"), MonoPrint = r.Text("MonoPrint"), ColorPrint = r.Text("ColorPrint"), MonoCopy = r.Text("MonoCopy"),
                ColorCopy = r.Text("ColorCopy"), Scan = r.Text("Scan"), Fax = r.Text("Fax")
            };
        }

        /// <summary>The functions the configuration allows; null when it sets none.</summary>
        public static ConfigFunctionEntity GetConfigFunctionByConfigID(int configId)
        {
            return DbHelper.First("SELECT ConfigID, MonoPrint, ColorPrint, MonoCopy, ColorCopy, Scan, Fax FROM ConfigFunction WHERE ConfigID = @ConfigID",
                ReadFunction, "@ConfigID", configId);
        }

        /// <summary>
        /// The first function configuration up the group's chain of parents, else the one for all;
        /// null when none is set.
        /// </summary>
        public static ConfigFunctionEntity GetNotNullFunctionConfigEntity(int groupId)
        {
            HashSet<int> seen = new HashSet<int>();
            while (groupId != 0 && seen.Add(groupId))
            {
                int[] group = DbHelper.First("SELECT ConfigID, ParentID FROM Groups WHERE GroupID = @GroupID",
                    r => new[] { r.Int("ConfigID"), r.Int("ParentID") }, "@GroupID", groupId);
                if (group == null)
                    break;
                ConfigFunctionEntity function = GetConfigFunctionByConfigID(group[0]);
                if (function != null)
                    return function;
                groupId = group[1];
            }
            return DbHelper.First("SELECT f.ConfigID, MonoPrint, ColorPrint, MonoCopy, ColorCopy, Scan, Fax FROM ConfigFunction f "
                + "JOIN Configs c ON c.ConfigID = f.ConfigID WHERE c.ConfigType = 'A'", ReadFunction);
        }

        /// <summary>The fees of the configuration by paper size; null when it sets none.</summary>
        public static ConfigFeeEntity GetConfigFeeByConfigID(int configId)
        {
            Dictionary<string, decimal[]> costs = new Dictionary<string, decimal[]>(System.StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, decimal[]> row in DbHelper.Query("SELECT * FROM ConfigFee WHERE ConfigID = @ConfigID",
                r => new KeyValuePair<string, decimal[]>(r.Text("PaperSize"), CostColumns.Select(c => r.Decimal(c)).ToArray()), "@ConfigID", configId))
                costs[row.Key] = row.Value;
            return costs.Count == 0 ? null : new ConfigFeeEntity { ConfigID = configId, UnitCosts = costs };
        }

        /// <summary>The unit costs of a paper size (0 when the fees do not name it); allZero when all are 0.</summary>
        public static void GetUnitCost(ConfigFeeEntity fee, string paperSize, out decimal black, out decimal twinColor, out decimal fullColor,
            out decimal imageBlack, out decimal imageTwinColor, out decimal imageFullColor,
            out decimal replaceBlack, out decimal replaceTwinColor, out decimal replaceFullColor,
            out decimal changeBlack, out decimal changeTwinColor, out decimal changeFullColor,
            out decimal copyImage, out bool allZero)
        {
            decimal[] c;
            if (fee == null || fee.UnitCosts == null || !fee.UnitCosts.TryGetValue(paperSize, out c))
                c = new decimal[CostColumns.Length];
            black = c[0]; twinColor = c[1]; fullColor = c[2];
            imageBlack = c[3]; imageTwinColor = c[4]; imageFullColor = c[5];
            replaceBlack = c[6]; replaceTwinColor = c[7]; replaceFullColor = c[8];
            changeBlack = c[9]; changeTwinColor = c[10]; changeFullColor = c[11];
            copyImage = c[12];
            allZero = c.All(v => v == 0);
        }
    }
}
