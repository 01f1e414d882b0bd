/*
 * Installs the service as PrintSolvimexCassiniServer and names it after the installed product. The
 * constructor builds the installers and then calls GetProductName. GetProductName asks
 * GetRegistyPath for the first product key that exists under HKEY_LOCAL_MACHINE, reads that key's
 * InstallPath through GetRegistyValue, and reads ProductName from the Sys section of
 * bin\SysConfig.ini below that path with IniReadValue. Each helper returns an empty string for a
 * missing key, value or ini entry, so the names are still built when nothing is found.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using Microsoft.Win32;

namespace VelveTia.SolvimexCassiniServer
{
    /// <summary>
    /// RunInstaller(true) lets installation tools such as installutil find this class in the
    /// assembly and run it.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;

        /// <summary>
        /// 讀取ini檔
        /// </summary>
        /// <param name="path">ini檔位置</param>
        /// <param name="section">Section路徑</param>
        /// <param name="key">對應到Section中的Key</param>
        public static string IniReadValue(string path, string section, string key)
        {
            // Any exception from the native call is caught and turned into an empty string.
            try
            {
                // The buffer holds 500 characters including the terminating null, so a longer
                // value comes back cut to 499 characters.
                StringBuilder strBuilder = new StringBuilder(500);
                // The empty default means a missing file, section or key also yields an empty
                // string.
                GetPrivateProfileString(section, key, "", strBuilder, 500, path);

                return strBuilder.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// GetPrivateProfileString API
        /// WinAPI，取得ini檔中的資料
        /// </summary>
        /// <param name="section">Section路徑</param>
        /// <param name="key">對應到Section中的Key</param>
        /// <param name="retVal">StringBuilder</param>
        /// <param name="size">StringBuilder大小</param>
        /// <param name="filePath">ini檔位置</param>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 尋找登錄檔路徑
        /// </summary>
        private static string GetRegistyPath(int packageName)
        {
            List<string> productNames = new List<string>() { "PrintUsage", 
                                                             "PrintSabay", 
                                                             "e-Bridge", 
                                                             "PrintManagement", 
                                                             "EC", 
                                                             "FORMULA 1", 
                                                             "SafePrint", 
                                                             "HSPrint" };

            // A 4-byte pointer means a 32-bit process, which reads SOFTWARE directly; a 64-bit
            // process is pointed at the Wow6432Node subtree, where 32-bit programs keep their
            // keys.
            string systemBit = IntPtr.Size == 4 ? @"SOFTWARE\" : @"SOFTWARE\Wow6432Node\";

            // Product names are tried in list order and the first existing key wins, so reordering
            // the list can change which installation is used.
            foreach (string productName in productNames)
            {
                string objectId;
                // The suffix depends only on packageName; any value other than SolvimexMFP or
                // SharpMFP gives no suffix.
                switch (packageName)
                {
                    case (int)PackagingName.SolvimexMFP:
                        objectId = "_MFP_SOLVIMEX";
                        break;
                    case (int)PackagingName.SharpMFP:
                        objectId = "_MFP_SHARP";
                        break;
                    default:
                        objectId = string.Empty;
                        break;
                }
                // For example, a 32-bit process with SharpMFP gives SOFTWARE\PrintUsage_MFP_SHARP.
                string objectKeyPath = string.Format(@"{0}{1}{2}", systemBit, productName, objectId);
                // The key is opened read-only and only tested for existence here.
                RegistryKey objectKey = Registry.LocalMachine.OpenSubKey(objectKeyPath, false);
                if (objectKey != null)
                {
                    return objectKeyPath;
                }
            }
            // When no key matches, the empty path is passed on unchanged to GetRegistyValue by the
            // callers.
            return string.Empty;
        }

        /// <summary>
        /// 讀取登錄檔值
        /// </summary>
        private static string GetRegistyValue(string registyPath, string key)
        {
            RegistryKey objectKey = Registry.LocalMachine.OpenSubKey(registyPath, false);
            if (objectKey == null)
            {
                return string.Empty;
            }
            else
            {
                if (objectKey.GetValue(key) == null)
                {
                    return string.Empty;
                }
                else
                {
                    // Any stored value type is returned through ToString, so a DWORD 88 becomes
                    // "88".
                    return objectKey.GetValue(key).ToString();
                }
            }
        }

        /// <summary>
        /// 取得產品名稱
        /// </summary>
        public static string GetProductName()
        {
            // For example, an InstallPath of C:\App gives C:\App\bin\SysConfig.ini, and an empty
            // InstallPath leaves the relative path bin\SysConfig.ini.
            string path = Path.Combine(GetRegistyValue(GetRegistyPath((int)PackagingName.Common), "InstallPath"), "bin", "SysConfig.ini");
            return IniReadValue(path, "Sys", "ProductName");
        }

        public ProjectInstaller()
        {
            // InitializeComponent must run first because it creates serviceInstaller, which the
            // next lines modify.
            InitializeComponent();

            // The product name is read twice, once per string. An empty name leaves a leading
            // space, as in " Solvimex Cassini Server".
            this.serviceInstaller.DisplayName = GetProductName() + " Solvimex Cassini Server";
            this.serviceInstaller.Description = GetProductName() + " Solvimex Cassini Server.";
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on the disposing path, and only when it has been
            // assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// Registers "PrintSolvimexCassiniServer" to start automatically under LocalSystem, so no
        /// user name or password is stored.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller
            // 
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            // 
            // serviceInstaller
            // 
            this.serviceInstaller.ServiceName = "PrintSolvimexCassiniServer";
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller,
            this.serviceInstaller});
        }

        #endregion
    }
}
