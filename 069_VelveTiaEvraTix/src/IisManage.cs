using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Web.Administration;
using System.Text.RegularExpressions;
using System.DirectoryServices;
using System.Diagnostics;
using Microsoft.Win32;

namespace VelveTia.EvraTix
{
    class IisManage
    {
        /// <summary>
        /// Returns the IIS major version as text, for example "7" when majorversion holds 7. It
        /// returns an empty string when the key is missing or reading fails.
        /// </summary>
        public static string GetIIsVersion()
        {
            string iisVersion = string.Empty;
            RegistryKey componentsKey = null;
            try
            {
                //从注册表中读取IIS的版本号
                componentsKey = Registry.LocalMachine.OpenSubKey("software\\microsoft\\inetstp");
                if (componentsKey != null)
                {
                    // The -1 default passed to GetValue means a key without a majorversion value
                    // yields "-1", not an empty string.
                    iisVersion = (Convert.ToInt32(componentsKey.GetValue("majorversion", -1))).ToString();
                }
                return iisVersion;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            finally
            {
                // Closing in finally releases the key handle on both the return path and the
                // exception path.
                if (componentsKey != null)
                    componentsKey.Close();
            }
        }

        /// <summary>
        /// Adds vDirName as an application under Sites[0], mapped to physicalDir. It runs in the
        /// PrintUsagePool pool, which is set to .NET v4.0 with 32-bit applications enabled.
        /// </summary>
        public static void CreateSiteForIISSeven(string physicalDir, string vDirName)
        {
            try
            {
                ServerManager server = new ServerManager();//初始化IIS SITE
                // Errors while setting up the pool are ignored, so the application is still
                // created even if the pool could not be configured.
                try
                {
                    if (server.ApplicationPools["PrintUsagePool"] == null)
                    {
                        server.ApplicationPools.Add("PrintUsagePool");//如果应用程序池“PrintUsagePool”不存在创建之
                    }
                    server.ApplicationPools["PrintUsagePool"].Attributes["managedRuntimeVersion"].Value = "v4.0";//指定.NET版本
                    server.ApplicationPools["PrintUsagePool"].Attributes["enable32BitAppOnWin64"].Value = true;//指定32位程序 true：兼容 false：仅64位程序;
                }
                catch (Exception ex)
                { }
                
                // An application with this name is removed and committed before the Add below, so
                // Add does not meet a duplicate path. If the lookup or Remove fails, for example
                // because no such application exists, the error is ignored.
                try
                {
                    Application webapp = server.Sites[0].Applications[vDirName];//如果虚拟目录存在移除之
                    server.Sites[0].Applications.Remove(webapp);
                    server.CommitChanges();
                }
                catch (Exception ex)
                { }

                // Sites[0] is the first site in the collection, not a site picked by name or id.
                server.Sites[0].Applications.Add(vDirName, physicalDir);//在默认站点下创建应用程序，如果要网站的话用sites.add网站名称 端口 站点
                server.Sites[0].Applications[vDirName].Attributes["ApplicationPool"].Value = "PrintUsagePool";//为此应用程序指定程序池

                // One commit writes both the new application and its pool assignment; any failure
                // up to here reaches the caller.
                server.CommitChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Starts the named site through a new ServerManager; there is no error handling, so
        /// failures reach the caller.
        /// </summary>
        public static void StartSite(string siteName)
        {
            ServerManager server = new ServerManager();
            server.Sites[siteName].Start();
        }

        /// <summary>
        /// Removes the named site and commits only if the lookup finds it, so an unknown name does
        /// nothing. The using block disposes the ServerManager.
        /// </summary>
        private static void DeleteSiteForIISSeven(string siteName)
        {
            try
            {
                using (ServerManager manager = new ServerManager())
                {
                    Site site = manager.Sites[siteName];
                    if (site != null)
                    {
                        manager.Sites.Remove(site);//移除SITE
                        manager.CommitChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Creates an ADSI site whose root folder is installPath + "\web" and starts it. Any site
        /// that GetWebSiteNum matches by name is deleted first.
        /// </summary>
        public static void CreateWebSite(string installPath, string siteName, string port)
        {
            DeleteWebSiteByName(siteName);
            string iisPath = "IIS://localhost/W3SVC";
            DirectoryEntry iisVDir = new DirectoryEntry(iisPath);
            // Bindings have the form IP:port:host; with empty IP and host parts, port "8080" gives
            // ":8080:", which means all addresses and no host header.
            string siteCom = string.Format(":{0}:",port);
            string siteDirPath = installPath + "\\web"; 

            object[] param = new object[] { siteName, new  object[] {siteCom}, siteDirPath};
            // CreateNewSite returns the new site's number, which names its node under w3svc and is
            // used for the Root path below.
            object newSiteNum = iisVDir.Invoke("CreateNewSite", param);//创建站点
            DirectoryEntry siteRoot = new DirectoryEntry(string.Format(@"IIS://localhost/w3svc/{0}/Root", newSiteNum));
            // The root allows read, script and execute access and anonymous authentication, with
            // write access off.
            siteRoot.Properties["AccessExecute"][0] = true;
            siteRoot.Properties["AccessScript"][0] = true;
            siteRoot.Properties["AuthAnonymous"][0] = true;
            siteRoot.Properties["AccessRead"][0] = true;
            siteRoot.Properties["AccessWrite"][0] = false;
            siteRoot.CommitChanges();

            // The site number is assigned by CreateNewSite, and that number is used to start
            // the site.
            string webpath = string.Format(@"IIS://localhost/w3svc/{0}", newSiteNum);
            DirectoryEntry site = new DirectoryEntry(webpath);
            site.Invoke("Start", new object[0]);         
        }

        /// <summary>
        /// Removes the w3svc child whose name equals the site number found for siteName. It returns
        /// quietly when GetWebSiteNum finds nothing.
        /// </summary>
        public static void DeleteWebSiteByName( string siteName)
        {
            string webSiteId = GetWebSiteNum(siteName);
            try
            {
                if (string.IsNullOrEmpty(webSiteId))
                {
                    return;
                }
                string iisPath = string.Format(@"IIS://localhost/w3svc");
                DirectoryEntry iisVDir = new DirectoryEntry(iisPath);
                foreach (DirectoryEntry child in iisVDir.Children)
                {
                    // Site nodes are named by their number, so the number string is compared with
                    // child.Name.
                    if (webSiteId.Equals(child.Name))
                    {                        
                        iisVDir.Children.Remove(child);
                     }
                }
            }
            catch (Exception err)
            {                
                throw err; 
            }
        }
        /// <summary>
        /// Returns the node name, which is the site number, of the first IIsWebServer whose
        /// ServerBindings or ServerComment text equals siteName. It returns an empty string if none
        /// match.
        /// </summary>
        public static string GetWebSiteNum(string siteName)
        {
            // siteName must match the whole text literally; the first site that matches wins.
            Regex rx = new Regex("^" + Regex.Escape(siteName) + "$");
            string comment;
            string iisPath = string.Format(@"IIS://localhost/w3svc");
            DirectoryEntry iisVDir = new DirectoryEntry(iisPath);
            foreach (DirectoryEntry child in iisVDir.Children)
            {
                // Only site nodes are checked; other children of w3svc are skipped.
                if (child.SchemaClassName == "IIsWebServer")
                {
                    // Bindings are tested before the site comment, so a name equal to another
                    // site's binding text selects that site.
                    if (child.Properties["ServerBindings"].Value != null)
                    {
                        comment = child.Properties["ServerBindings"].Value.ToString();
                        if (rx.Match(comment).Success)
                        {
                            return child.Name;
                        }
                    }
                    if (child.Properties["ServerComment"].Value != null)
                    {
                        comment = child.Properties["ServerComment"].Value.ToString();
                        if (rx.Match(comment).Success)
                        {
                            return child.Name;
                        }
                    }
                }
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Checks whether a child named virtualdirname exists under the Root of site 1. Any error,
        /// such as site 1 or its Root being missing, gives false.
        /// </summary>
        private static bool IsExitesVirtualDir(string virtualdirname)
        {
            bool value = false;
            try
            {
                DirectoryEntry iisLocal = new DirectoryEntry("IIS://localhost/W3SVC/1");
                DirectoryEntry iisRoot = iisLocal.Children.Find("Root", "IIsWebVirtualDir");
                // The loop does not stop early, so value ends true if any child name matches.
                foreach (DirectoryEntry child in iisRoot.Children)
                {
                    if (child.Name == virtualdirname)
                        value = true;
                }
            }
            catch (Exception err)
            {
                return false;
            }
            return value;

        }

        /// <summary>
        /// Runs one command line in a hidden cmd.exe by writing the command and then "exit" to its
        /// standard input. Errors while starting or running it are ignored, and the output is
        /// discarded.
        /// </summary>
        private static void RunCmd(string cmd)
        {
            Process process = new Process();
            process.StartInfo.FileName = "cmd.exe";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            try
            {
                process.Start();
                process.StandardInput.WriteLine(cmd);
                process.StandardInput.WriteLine("exit");
                // Reading all output before WaitForExit keeps the child from stalling on a full
                // output pipe.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Creates a virtual directory under site 1's Root, replacing one with the same name, with
        /// read, script and execute access and an application created for it. Any failure is
        /// wrapped in an exception that names the directory.
        /// </summary>
        public static void CreateVirtualDir(string virtualdirname, string physicalDir)
        {
            try
            {
                if (IsExitesVirtualDir(virtualdirname))
                    DeleteVirtualDir(virtualdirname);
                DirectoryEntry iisLocal = new DirectoryEntry("IIS://localhost/W3SVC/1");
                DirectoryEntry iisRoot = iisLocal.Children.Find("Root", "IIsWebVirtualDir");
                DirectoryEntry newapp = iisRoot.Children.Add(virtualdirname, "IIsWebVirtualDir");
                newapp.Properties["AccessRead"][0] = true;
                newapp.Properties["AccessExecute"][0] = true;
                newapp.Properties["AccessScript"][0] = true;
                newapp.Properties["AccessWrite"][0] = false;
                newapp.Properties["Path"][0] = physicalDir;
                newapp.Invoke("AppCreate", true);//为此虚拟目录创建应用程序，　true的话就启用，false为不启用，为基本目录创建
                
                // Changes are committed from the new node up through its parents.
                newapp.CommitChanges();
                iisRoot.CommitChanges();
                iisLocal.CommitChanges();
                // cmd.exe expands %windir% in this command line, which runs the .NET 4.0.30319
                // aspnet_regiis tool.
                RunCmd(@"%windir%\Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe -iru -enable");
            }
            catch (Exception err)
            {
                throw new Exception("Create virtual directory " + virtualdirname + " fail", err);
            }
        }

        /// <summary>
        /// Deletes the named IIsWebVirtualDir from site 1's root through the ADSI Delete method and
        /// commits. Errors, including a directory that does not exist, are rethrown.
        /// </summary>
        private static void DeleteVirtualDir(string virtualdirname)
        {
            try
            {
                DirectoryEntry iisLocal = new DirectoryEntry("IIS://localhost/W3SVC/1");
                DirectoryEntry iisRoot = iisLocal.Children.Find("Root", "IIsWebVirtualDir");

                iisRoot = new DirectoryEntry("IIS://localhost/W3SVC/1/root");
                iisRoot.Invoke("Delete", new object[] { "IIsWebVirtualDir", virtualdirname });
                iisRoot.CommitChanges();
            }
            catch (Exception err)
            {                
                throw err;
            }
        }
    }
}
