/*
 * Runs as a Windows service that hosts a Cassini web server for the SolvimexMFP package. OnStart
 * finds that package's registry key with GetRegistyPath. It reads the port from EwbPort and the
 * site folder from InstallPath, then starts a Server that serves InstallPath\web at the virtual
 * root. OnStop stops the same Server through the _cassini field. The registry helpers search and
 * read HKEY_LOCAL_MACHINE the same way as those in ProjectInstaller.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceProcess;
using Cassini;
using Microsoft.Win32;

namespace VelveTia.SolvimexCassiniServer
{
    public class SolvimexCassiniServer : ServiceBase
    {
        /// <summary>
        /// Container for designer components; it is created in InitializeComponent and released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cassini Server物件
        /// </summary>
        private Server _cassini;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為元件設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }

        #endregion

        public SolvimexCassiniServer()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // Uses the first product key ending in _MFP_SOLVIMEX; if none exists, the path is
            // empty.
            string objectKeyPath = GetRegistyPath((int)PackagingName.SolvimexMFP);
            int port;
            // GetRegistyValue converts the stored value with ToString, so a DWORD 8080 and a
            // string "8080" both parse to 8080.
            bool getRegistyPort = Int32.TryParse(GetRegistyValue(objectKeyPath, "EwbPort"), out port);
            if (!getRegistyPort)
            {
                // A missing, empty or non-numeric EwbPort falls back to port 88.
                port = 88;
            }
            // For example, an InstallPath of C:\App gives a site folder of C:\App\web.
            string path = Path.Combine(GetRegistyValue(objectKeyPath, "InstallPath"), "web");
            // The server maps the virtual path / to that folder, so the site is served at the root
            // of the chosen port.
            _cassini = new Cassini.Server(port, "/", path);
            _cassini.Start();
        }

        protected override void OnStop()
        {
            // Stops the server created in OnStart, which must have run for _cassini to be set.
            _cassini.Stop();
        }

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

            // A 32-bit process reads SOFTWARE, while a 64-bit process reads the Wow6432Node
            // subtree.
            string systemBit = IntPtr.Size == 4 ? @"SOFTWARE\" : @"SOFTWARE\Wow6432Node\";

            // Keys are tried in list order and the first one that exists is returned.
            foreach (string productName in productNames)
            {
                string objectId;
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
                // For example, a 64-bit process with SolvimexMFP gives
                // SOFTWARE\Wow6432Node\PrintUsage_MFP_SOLVIMEX.
                string objectKeyPath = string.Format(@"{0}{1}{2}", systemBit, productName, objectId);
                // The key is opened read-only and only its existence matters here.
                RegistryKey objectKey = Registry.LocalMachine.OpenSubKey(objectKeyPath, false);
                if (objectKey != null)
                {
                    return objectKeyPath;
                }
            }
            // When no product key exists, the empty string goes on to GetRegistyValue as the path.
            return string.Empty;
        }

        /// <summary>
        /// 讀取登錄檔值
        /// </summary>
        private static string GetRegistyValue(string registyPath, string key)
        {
            // Both an absent key and an absent value give an empty string, which callers treat as
            // not found.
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
                    return objectKey.GetValue(key).ToString();
                }
            }
        }
    }
}
