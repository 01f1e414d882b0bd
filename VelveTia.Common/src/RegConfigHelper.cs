using Microsoft.Win32;

namespace VelveTia.Common
{
    /// <summary>The product's settings in the registry (key software\printusage).</summary>
    public static class RegConfigHelper
    {
        public enum PathMode
        {
            CurrentUser = 0,
            LocalMachine = 1
        }

        /// <summary>The keys of the product's plug-ins under its key (local machine).</summary>
        public enum RegistyCategory
        {
            DradeVioPath
        }

        private const string ProductKey = @"software\printusage";

        public static string GetRegistyPath(PathMode mode)
        {
            return (mode == PathMode.LocalMachine ? Registry.LocalMachine.Name : Registry.CurrentUser.Name) + "\\" + ProductKey;
        }

        public static string GetRegistyPath(int mode)
        {
            return GetRegistyPath((PathMode)mode);
        }

        /// <summary>The key of a plug-in: DradeVioPath is software\printusage\DradeVio, holding the DradeVio plug-in's InstallPath.</summary>
        public static string GetRegistyPath(RegistyCategory category)
        {
            return GetRegistyPath(PathMode.LocalMachine) + "\\DradeVio";
        }

        /// <summary>The value as text; "" when the key or value is absent.</summary>
        public static string GetRegistyValue(string path, string key)
        {
            object value = Registry.GetValue(path, key, null);
            return value == null ? string.Empty : value.ToString();
        }

        public static void SetRegistyValue(string path, string key, string value)
        {
            Registry.SetValue(path, key, value);
        }
    }
}
