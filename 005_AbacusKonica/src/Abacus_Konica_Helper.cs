using System;
using System.IO;

namespace Abacus.Konica
{
    /// <summary>Where the Konica installer's own files (AppIcons/LogoIcon.dat, SolutionKey.dat) live.</summary>
    public static class Abacus_Konica_Helper
    {
        /// <summary>The "Konica" folder beside this assembly's original (not shadow-copied) file.</summary>
        public static string GetKonicaRootDirectory()
        {
            string assemblyPath = new Uri(typeof(Abacus_Konica_Helper).Assembly.CodeBase).LocalPath;
            return Path.Combine(Path.GetDirectoryName(assemblyPath), "Konica");
        }
    }
}
