/*
 * Reads the install path from the registry and the product name from an INI file under that path.
 * Both are read once, in a static constructor, and exposed through instance properties. BindImage
 * maps the product name to an icon resource.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace VelveTia.EvraTix
{
    public class SysConfig
    {
        public string InstallPath { get { return _installPath; } }
        public string ProductName { get { return _productName; } }
        /// <summary>
        /// _installPath must be set first, because GetProductName builds the INI path from it.
        /// </summary>
        static SysConfig()
        {
            _installPath = GetInstallPath();
            _productName = GetProductName();
        }
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private static string GetInstallPath()
        {
            RegistryKey regKey;
            // IntPtr.Size is 4 in a 32-bit process, which reads SOFTWARE directly; a 64-bit
            // process reads the Wow6432Node view. In each view the second key name is tried when
            // the first is missing.
            if (IntPtr.Size == 4)
            {
                regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\PrintUsage", false) ?? Registry.LocalMachine.OpenSubKey("SOFTWARE\\PrintSabay", false);
            }
            else
            {
                regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\PrintUsage", false) ?? Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\PrintSabay", false);
            }
            // With neither key present, the path is empty and the INI path becomes
            // "\bin\SysConfig.ini". A key without an InstallPath value makes ToString throw during
            // type initialization.
            return regKey != null ? regKey.GetValue("InstallPath").ToString() : string.Empty;
        }
      
        private static string GetProductName()
        {
            string iniPath = _installPath + "\\bin\\SysConfig.ini";
            return IniReadValue(iniPath, "Sys", "ProductName");
        }

        private static string IniReadValue(string path, string section, string key)
        {
            try
            {
                // The 500-character buffer caps the value that can be read. A missing file or key
                // yields the empty default.
                StringBuilder temp = new StringBuilder(500);
                GetPrivateProfileString(section, key, "", temp, 500, path);
                return temp.ToString();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        private readonly static string _installPath;
        private readonly static string _productName;
        /// <summary>
        /// Takes the icon by ref, so the caller's variable is replaced only when a bitmap is found.
        /// </summary>
        public void BindImage(ref Icon icon)
        {
            Bitmap bitmap = null;
            try
            {
                // An unknown product name leaves bitmap null; the resulting exception is
                // swallowed and the caller's Icon is unchanged.
                switch (_productName)
                {
                    case "PrintUsage":
                        bitmap =  Properties.Resources.PrintUsage;
                        break;
                    case "PrintSabay":
                        bitmap = Properties.Resources.PrintSabay;
                        break;
                    case "Solvimex":
                        bitmap = Properties.Resources.Solvimex;
                        break;
                    case "e-Bridge Print Manager":
                        bitmap = Properties.Resources.Solvimex;
                        break;
                    case "SafePrint":
                        bitmap = Properties.Resources.SafePrint;
                        break;
                    case "FORMULA 1":
                        bitmap = Properties.Resources.UDS;
                        break;
                }
                icon = Icon.FromHandle(bitmap.GetHicon());
            }
            catch
            {
            }

        }
    }


}
