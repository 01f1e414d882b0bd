using System;
using System.IO;
using ElteLix.Mps.Client.Mfp.Constants;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    /// <summary>
    /// Finds the service's data folder, App_data beside the program, and a sub-folder per vendor in
    /// it. The shipped defaults live in app_data_orig beside App_data.
    /// </summary>
    public static class AppDataLocator
    {
        private const string AppDataFolder = "App_data";

        public static string GetPath(Vendor vendor)
        {
            var root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDataFolder);
            // A vendor with two spellings has the folder of the first one (its ToString may give either).
            return vendor == Vendor.None ? root : Path.Combine(root, Array.Find(Enum.GetNames(typeof(Vendor)), name => Enum.Parse(typeof(Vendor), name).Equals(vendor)));
        }

        public static string GetFile(Vendor vendor, string fileName)
        {
            return Path.Combine(GetPath(vendor), fileName);
        }
    }
}
