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

        private const string ProductKey = @"software\printusage";

        public static string GetRegistyPath(PathMode mode)
        {
            return (mode == PathMode.LocalMachine ? Registry.LocalMachine.Name : Registry.CurrentUser.Name) + "\\" + ProductKey;
        }

        public static string GetRegistyPath(int mode)
        {
            return GetRegistyPath((PathMode)mode);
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
