/*
 * Static helpers for the MDS panel pages: turning a print file into page images, resolving which
 * device functions a user may use, and mapping language and validation settings.
 * GetPrintContentImage downloads the file through TransferFiles into a folder named by the file's
 * first two characters. It can add a watermark to XPS files, then hands the result to
 * SaveFileToJPG, which converts on a separate thread and reports the page count.
 * GetUserPermissions and GetUserAndPrinterPermissions share one user, then group, then fallback
 * lookup; the second also narrows the result by device settings. GetMDSPermissionString turns that
 * result into panel function names.
 */
using VelveTia.BO;
using VelveTia.Business;
using VelveTia.Common;
using VelveTia.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace VelveTia.SolvimexMDS.Common
{
    /// <summary>
    /// 通用的帮助类
    /// </summary>
    public class CommonHelper
    {
        /// <summary>
        /// 获取要打印的文件对应的图片
        /// </summary>
        /// <param name="fileName">要打印的文件</param>
        /// <param name="strColor">Color打印或Mono打印</param>
        /// <returns></returns>
        public static bool GetPrintContentImage(string serverName, string httpPort, string fileName, string strColor, int dpi, out int pages, ref string newImgFileName, string keyword = "")
        {
            // Every failure, including exceptions thrown by TransferFiles, ends in a catch that
            // returns false with pages 0. For example "AB123.pcl" uses the folder
            // .../Avalon/Export/PrintImage/AB, the XPS path AB123.xps and the default image name
            // AB123.png. A name without a dot makes the Substring calls throw, and the method
            // returns false.
            try
            {
                //存放下载的文件
                string saveFullDir = Utility.GetInstallPath() + @"/Avalon/Export/PrintImage/" + fileName.Substring(0, 2);
                //下载的文件全路径
                string filePath = saveFullDir + "/" + fileName;
                //文件转换完成后的FullPath
                string imgPath = saveFullDir + "/" + fileName.Substring(0, fileName.LastIndexOf('.')) + ".xps";
                // newImgFileName is both input and output. A caller-supplied name is kept for the
                // watermarked output; otherwise the base name plus .png is used. Each branch below
                // rewrites it so that on return it names the file actually handed to the
                // converter.
                if (string.IsNullOrEmpty(newImgFileName))
                {
                    newImgFileName = fileName.Substring(0, fileName.LastIndexOf('.')) + ".png";
                }
                //带水印转换完的文件名
                string tempImageFileName = saveFullDir + "/" + newImgFileName;
                //文件转换的路径
                string getPrintImageHttpPath = filePath;
                if (TransferFiles(serverName, httpPort, fileName, dpi))
                {
                    //将水印添加到此类型的文件中【XPS】
                    if (fileName.Contains("@") && !string.IsNullOrEmpty(keyword))
                    {
                        #region 添加水印
                        // Watermarking only applies to names containing "@", which TransferFiles
                        // downloads as XPS, and only when a keyword is given. The downloaded file
                        // is renamed to the .xps path, and a copy is tried when the rename throws
                        // an IOException. An .xps file already present is reused as it is. Any
                        // other failure ends with false.
                        try
                        {
                            if (!File.Exists(imgPath))
                            {
                                File.Move(filePath, System.IO.Path.Combine(imgPath));
                            }
                        }
                        catch (IOException)
                        {
                            try
                            {
                                if (!File.Exists(imgPath))
                                {
                                    File.Copy(filePath, System.IO.Path.Combine(imgPath));
                                }
                            }
                            catch (IOException)
                            {
                                pages = 0;
                                return false;
                            }
                            catch (Exception)
                            {
                                pages = 0;
                                return false;
                            }

                        }
                        catch (Exception)
                        {
                            pages = 0;
                            return false;
                        }
                        try
                        {
                            XPSHelper xpsExport = new XPSHelper();
                            // AddBackGroundStart writes the watermarked copy to tempImageFileName.
                            // When it reports false, the unwatermarked .xps file is converted
                            // instead, and newImgFileName is set to that file's name.
                            if (xpsExport.AddBackGroundStart(imgPath, tempImageFileName, keyword))
                            {
                                fileName = newImgFileName;
                                getPrintImageHttpPath = tempImageFileName;
                            }
                            else
                            {
                                getPrintImageHttpPath = imgPath;
                                newImgFileName = Path.GetFileName(imgPath);
                            }
                        }
                        catch (Exception)
                        {
                            pages = 0;
                            return false;
                        }
                        #endregion
                    }
                    else
                    {
                        // Without watermarking, the downloaded file itself is converted, so
                        // newImgFileName takes the original file name and any default .png name is
                        // dropped.
                        newImgFileName = fileName;
                    }


                    // The result and the page count come straight from SaveFileToJPG.
                    return SaveFileToJPG(getPrintImageHttpPath, strColor, out pages);
                }
                else
                {
                    pages = 0;
                    return false;
                }
            }
            catch (Exception)
            {
                pages = 0;
                return false;
            }

        }

        /// <summary>
        /// 下載包含文件的ZIP，並解壓
        /// </summary>
        /// <param name="fileName">文件名</param>
        private static bool TransferFiles(string serverName, string httpPort, string fileName, int dpi, string color = "C")
        {
            // The result starts as true so that a file already on disk counts as transferred
            // without contacting the server.
            bool result = true;
            try
            {
                // Both the shared export folder and the two-character subfolder are created on
                // demand, so the first file for a new prefix needs no setup.
                string saveDir = Utility.GetInstallPath() + "/Avalon/Export/PrintImage/";
                if (!Directory.Exists(saveDir))
                {
                    Directory.CreateDirectory(saveDir);
                }
                string saveFullDir = saveDir + fileName.Substring(0, 2);
                if (!Directory.Exists(saveFullDir))
                {
                    Directory.CreateDirectory(saveFullDir);
                }
                string filePath = saveFullDir + "\\" + fileName;

                if (!File.Exists(filePath))//本地已有则不需要
                {
                    VelveTia.Business.ATransfer transfer;
                    if (fileName.Contains("@"))//水印文档
                    {
                        transfer = new VelveTia.Business.TransferXPS();
                    }
                    else
                    {
                        transfer = new VelveTia.Business.TransferPCLPS();
                    }
                    result = transfer.TransferFile(fileName.Substring(0, fileName.IndexOf(".")), serverName, httpPort, filePath, "Content",  dpi, color);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 将文件转换成jpg
        /// </summary>
        /// <param name="path">文件全路径</param>
        /// <param name="strColor">Color打印或Mono打印</param>
        private static bool SaveFileToJPG(string path, string strColor, out int pages)
        {
            try
            {
                // The conversion runs on a new thread set to single-threaded apartment.
                // SetApartmentState only takes effect when it is called before Start.
                FileConvert convert = new FileConvert();
                convert.FileFullPath = path;
                convert.strColor = strColor;
                Thread thread = new Thread(new ThreadStart(convert.SaveFileToJpg));
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // The calling thread polls FinishConvert every 100 ms with no time limit. So this
                // method returns only after the converter sets that flag, and Pages is read after
                // that.
                while (!convert.FinishConvert)
                {
                    Thread.Sleep(100);
                }
                pages = convert.Pages;
            }
            catch (Exception)
            {
                pages = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断个人是否有权限对一体机进行的操作 COPY、PRINT、SCAN、FAX
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static ConfigFunctionEntity GetUserPermissions(int userID)
        {
            // "U" asks for the user-level entry. GetConfigID returns the user's config id and also
            // outputs the group config id used as the fallback below.
            string userType = "U";
            int groupConfig;
            //优先级 个人 -》 组 -》 全局
            int configID = VelveTia.Business.ConfigsBLL.GetConfigID(userType, userID, out groupConfig);

            //个人权限配置
            ConfigFunctionEntity configFunctionEntity = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(configID);

            //如果条件成立说明该个人未定义权限
            if (configFunctionEntity == null)
            {
                // Lookup order is the user's own function settings, then those under groupConfig,
                // then GetNotNullFunctionConfigEntity for the user's GroupID. For example, if the
                // first two are empty and the last returns an entity with ConfigID 7, groupConfig
                // and finally configID become 7.
                configID = groupConfig;

                //根据组ID获取配置权限
                configFunctionEntity = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(configID);

                //如果配置项是空，继续向上寻找全局的权限（为什么不考虑组的配置？因为之前查找确认了没有定义过组的配置）
                if (configFunctionEntity == null)
                {
                    configFunctionEntity = VelveTia.Business.ConfigsBLL.GetNotNullFunctionConfigEntity(UsersBLL.GetUserByID(userID).GroupID);
                }
                //如果条件成立说明定义了全局
                if (configFunctionEntity == null)
                {
                    //全局配置
                    ConfigsEntity globalConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);

                    if (globalConfig == null)
                    {
                        configID = groupConfig;
                        globalConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);
                    }
                }
                else
                {
                    //如果组的配置不是空则说明存在组级别的权限配置
                    groupConfig = configFunctionEntity.ConfigID;
                }
                // In this branch the config id reported with a defaulted entity is always
                // groupConfig.
                configID = groupConfig;

            }
            else
            {
                //个人配置
                ConfigsEntity userConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);

                if (userConfig == null)
                {
                    configID = groupConfig;//这里的groupConfig其实是个人级别获取不到的话ConfigID，之前赋值的语句在方法中已经无效
                    userConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);
                }
            }

            // When no level defines function settings, every function is allowed. All six flags
            // are "Y", and ConfigID records the id resolved above.
            if (configFunctionEntity == null)
            {
                configFunctionEntity = new ConfigFunctionEntity
                {
                    ConfigID = configID,
                    ColorCopy = "Y",
                    ColorPrint = "Y",
                    Fax = "Y",
                    MonoCopy = "Y",
                    MonoPrint = "Y",
                    Scan = "Y"
                };
            }

            return configFunctionEntity;
        }

        /// <summary>
        /// The user's settings are resolved exactly as in GetUserPermissions and then narrowed by
        /// the device at printerIp. A null or empty IP, or an IP with no printer record, returns
        /// the user's settings unchanged.
        /// </summary>
        public static ConfigFunctionEntity GetUserAndPrinterPermissions(int userID, string printerIp)
        {
            string userType = "U";
            int groupConfig;
            //优先级 个人 -》 组 -》 全局
            int configID = VelveTia.Business.ConfigsBLL.GetConfigID(userType, userID, out groupConfig);

            //个人权限配置
            ConfigFunctionEntity configFunctionEntity = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(configID);

            //如果条件成立说明该个人未定义权限
            if (configFunctionEntity == null)
            {
                configID = groupConfig;
                //根据组ID获取配置权限
                configFunctionEntity = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(configID);

                //如果配置项是空，继续向上寻找全局的权限（为什么不考虑组的配置？因为之前查找确认了没有定义过组的配置）
                if (configFunctionEntity == null)
                {
                    configFunctionEntity = VelveTia.Business.ConfigsBLL.GetNotNullFunctionConfigEntity(UsersBLL.GetUserByID(userID).GroupID);
                }
                //如果条件成立说明定义了全局
                if (configFunctionEntity == null)
                {
                    //全局配置
                    ConfigsEntity globalConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);

                    if (globalConfig == null)
                    {
                        configID = groupConfig;
                        globalConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);
                    }
                }
                else
                {
                    //如果组的配置不是空则说明存在组级别的权限配置
                    groupConfig = configFunctionEntity.ConfigID;
                }
                configID = groupConfig;
            }
            else
            {
                //个人配置
                ConfigsEntity userConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);

                if (userConfig == null)
                {
                    configID = groupConfig;
                    userConfig = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configID);
                }
            }

            if (configFunctionEntity == null)
            {
                configFunctionEntity = new ConfigFunctionEntity
                {
                    ConfigID = configID,
                    ColorCopy = "Y",
                    ColorPrint = "Y",
                    Fax = "Y",
                    MonoCopy = "Y",
                    MonoPrint = "Y",
                    Scan = "Y"
                };
            }

            ConfigFunctionEntity result = configFunctionEntity;
            if (!string.IsNullOrEmpty(printerIp))
            {
                //打印机
                PrintersEntity printerEntity = VelveTia.Business.PrintersBLL.GetPrinterByPrinterIP(printerIp);
                if (printerEntity == null)
                {
                    return result;
                }
                //Server Config
                ServersEntity serverEntity = VelveTia.Business.ServersBLL.GetServerByServerID(printerEntity.ServerID);
                //打印机的权限优先级比Server的高。
                ConfigFunctionEntity printerConfigFunctionEntity = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(printerEntity.ConfigID) ??
                    VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(serverEntity.ConfigID);
                //判断此打印机是否允许此功能
                if (printerConfigFunctionEntity != null)
                {
                    // Device settings can only deny: an "N" there forces "N", and anything else
                    // keeps the user's value. For example, user ColorPrint "Y" with printer "N"
                    // gives "N", while user MonoCopy "N" with printer "Y" stays "N".
                    result.ColorCopy = (printerConfigFunctionEntity.ColorCopy == "N") ? "N" : result.ColorCopy;
                    result.ColorPrint = (printerConfigFunctionEntity.ColorPrint == "N") ? "N" : result.ColorPrint;
                    result.Fax = (printerConfigFunctionEntity.Fax == "N") ? "N" : result.Fax;
                    result.MonoCopy = (printerConfigFunctionEntity.MonoCopy == "N") ? "N" : result.MonoCopy;
                    result.MonoPrint = (printerConfigFunctionEntity.MonoPrint == "N") ? "N" : result.MonoPrint;
                    result.Scan = (printerConfigFunctionEntity.Scan == "N") ? "N" : result.Scan;
                }
            }
            return result;
        }

        /// <summary>
        /// The PU codes CHS and CHT map to the panel's underscore form; any other code, including
        /// null, falls back to en_US.
        /// </summary>
        public static string GetMDSPanelLanguageFromPU(string puUserLanguage)
        {
            string mdsPanelUserLanguage = string.Empty;
            switch (puUserLanguage)
            {
                case "CHS":
                    mdsPanelUserLanguage = "zh_CN";
                    break;
                case "CHT":
                    mdsPanelUserLanguage = "zh_TW";
                    break;
                default:
                    mdsPanelUserLanguage = "en_US";
                    break;
            }
            return mdsPanelUserLanguage;
        }

        /// <summary>
        /// This is the same mapping in the hyphenated culture form used with CultureInfo, with
        /// en-US as the fallback.
        /// </summary>
        public static string GetUILanguageFromPU(string puUserLanguage)
        {
            string uiLang = string.Empty;
            switch (puUserLanguage)
            {
                case "CHS":
                    uiLang = "zh-CN";
                    break;
                case "CHT":
                    uiLang = "zh-TW";
                    break;
                default:
                    uiLang = "en-US";
                    break;
            }
            return uiLang;
        }

        /// <summary>
        /// The combined user and device permissions become the function names sent to the panel.
        /// JobOperation is always first and EWBAccess always last. The others depend on flags
        /// compared to "Y" ignoring case, so null or any other value denies. With every flag "Y"
        /// the array holds 12 names.
        /// </summary>
        public static String[] GetMDSPermissionString(int userID, string printerIp)
        {
            List<String> listFunctions = new List<string>();
            //Y=允许，"N"阻止
            listFunctions.Add("JobOperation");//ShowJobStatus Allow users to check statuses or history of print jobs.
            ConfigFunctionEntity configFunctionEntity = CommonHelper.GetUserAndPrinterPermissions(userID, printerIp);
            if (string.Equals(configFunctionEntity.MonoCopy, "Y", StringComparison.OrdinalIgnoreCase))
            {
                listFunctions.Add("CopyJob");//Copy Allow users to make copy. Copy app screen will be shown after login.
            }
            if (string.Equals(configFunctionEntity.ColorPrint, "Y", StringComparison.OrdinalIgnoreCase))
            {
                listFunctions.Add("ColorPrint");//Color Print Allow users to use color print function. This permission is effective when setting for "Print Jobs (Hold Job)" is true.
            }
            if (string.Equals(configFunctionEntity.MonoPrint, "Y", StringComparison.OrdinalIgnoreCase))
            {
                listFunctions.Add("PrintJob");//Print Jobs Allow users to release print jobs.
            }
            // One Scan flag opens all five storing and sending functions at once.
            if (string.Equals(configFunctionEntity.Scan, "Y", StringComparison.OrdinalIgnoreCase))
            {
                listFunctions.Add("RemoteScan");//Remote Scan (TWAIN) Allow users to make the data scanned on this MFP stored into this MFP via a TWAIN driver installed on such as their PC client.
                listFunctions.Add("StoreToLocalStorage");//Store to Local Storage Allow users to scan the data and store it into this MFP.Allow calling SaveStoredFile API Allow storing file on MFP Allow sending stored file on MFP Allow deleting stored file on MFP Allow updating stored file on MFP
                listFunctions.Add("SendEmail");//Send Email Allow users to send email with attached file scanned from this MFP to a recipient.
                listFunctions.Add("StoreToRemoteServer");//Store to Remote Server This permission is applied to Store To Remote Server and Store to USB Device jobs.Show/Hide Store To Remote Server/USB button.Allow calling StoreFile API Allow scan to Network Allow scan to USB Device Allow copy to Network
                listFunctions.Add("StoreToUSBDevice");//Store to USB Device Allow users to store the file scanned from this MFP to USB Device.
            }
            // Likewise, the Fax flag opens both fax functions.
            if (string.Equals(configFunctionEntity.Fax, "Y", StringComparison.OrdinalIgnoreCase))
            {
                listFunctions.Add("InternetFaxTransmission");//Internet Fax Allow sending Internet Fax using the stored file on MFP.
                listFunctions.Add("FaxTransmission");//Fax Transmission Allow users to execute fax transmission.
            }
            //AccessEWB
            listFunctions.Add("EWBAccess");

            var functions = new String[listFunctions.Count];
            for (int i = 0; i < listFunctions.Count; i++)
            {
                functions[i] = listFunctions[i].ToString();
            }
            return functions;
        }

        /// <summary>
        /// LDAP is chosen only when the printer record exists and its ValidationMode text equals
        /// the enum name "LDAP" exactly, with case counting. An unknown printer or any other text
        /// gives MDS.
        /// </summary>
        public static ValidationMode CheckValidationMode(string mFPIpAddress)
        {
            ValidationMode validationMode = ValidationMode.MDS;
            PrintersEntity printEntity = PrintersBLL.GetPrinterByPrinterIP(mFPIpAddress);
            if (printEntity != null && printEntity.ValidationMode == ValidationMode.LDAP.ToString())
            {
                validationMode = ValidationMode.LDAP;
            }
            return validationMode;
        }
    }
}
