using System.IO;

namespace AbacusMFPCommonLib
{
    public static class AbacusHelper
    {
        /// <summary>
        /// The connection string of the Abacus database, from the main server's settings.
        /// </summary>
        public static string GetCS()
        {
            SettingsReader reader = new SettingsReader(eModuleType.Registry);
            string server = reader.QueryStringvalue("DBServer", ".\\Abacus");
            string database = reader.QueryStringvalue("DBName", "Abacus");
            string uid = reader.QueryStringvalue("DBUID", "sa");
            string password = reader.QueryStringvalue("DBPassword", string.Empty);
            return "server=" + server + ";uid=" + uid + ";pwd=" + password + ";database=" + database + ";";
        }

        /// <summary>
        /// A folder for the product's temporary files, created when missing.
        /// </summary>
        public static string GetTempPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "Abacus");
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
