/*
 * Downloads a print job's spooled content from a print server over HTTP and turns it into page
 * images on local disk. The first GetPrintContentImage fetches the file through the TransferFiles
 * overload keyed by file name. For XPS jobs with a keyword it may rename the file and add a
 * keyword background, and it then renders the pages with SaveFileToJPG.
 * GetPrintContentImageForCopy fetches one PNG page per call into a folder keyed by the MFP serial
 * number, and the print-log variant downloads straight into a dated archive path. The public
 * methods catch exceptions and report failure as false or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing.Imaging;
using VelveTia.Entity;
using VelveTia.Business;
using VelveTia.Common;

namespace VelveTia.SolvimexMDS.Common
{
    public class ShowContent
    {
        /// <summary>
        /// Returns true only when both the download and the page conversion succeed. pages receives
        /// the converter's page count and is 0 on every failure path. newImgFileName is filled in
        /// when empty and, on return, names the file that was actually rendered.
        /// </summary>
        public static bool GetPrintContentImage(string serverName, string httpPort, string fileName, string strColor, int dpi, out int pages, ref string newImgFileName, string keyword = "")
        {
            string paramLogInfo = "GetPrintContentImage  serverName:{0} ,httpPort:{1} ,fileName:{2} , newImgFileName:{3}";
            LogHelper.WriteLog(string.Format(paramLogInfo, serverName, httpPort, fileName, newImgFileName));

            try
            {
                // The first two characters of fileName choose the sub-folder, the same rule
                // TransferFiles uses when it saves the download, so both sides agree on the
                // location. For example, a file named "ab12…" goes under PrintImage/ab. A name
                // shorter than two characters or without any '.' throws here, and the outer catch
                // returns false.
                string newPath = Utility.GetInstallPath() + "/Avalon/Export/PrintImage/" + fileName.Substring(0, 2);
                string path = newPath + "/" + fileName;
                // The text after the last '.' is replaced, so "ab12.spl" gives "ab12.xps" here
                // and, when no name was supplied, "ab12.png" for the image.
                string xpspath = newPath + "/" + fileName.Substring(0, fileName.LastIndexOf('.')) + ".xps";
                if (string.IsNullOrEmpty(newImgFileName))
                {
                    newImgFileName = fileName.Substring(0, fileName.LastIndexOf('.')) + ".png";
                }
                string pngpath = newPath + "/" + newImgFileName;

                // SavePath is the file SaveFileToJPG will render. It starts as the downloaded file
                // and is switched only in the keyword branch below.
                string SavePath = path;

                LogHelper.WriteLog(string.Format("xpsPath {0}    newPath {1}", xpspath, pngpath));
                // The transfer is always asked for colour "C"; strColor only affects the later
                // conversion.
                if (TransferFiles(serverName, httpPort, fileName, dpi, "C"))
                {
                    LogHelper.WriteLog("TransferFiles OK");
                    // '@' in the name is the same marker TransferFiles uses to pick the XPS
                    // transfer, so this branch runs only for XPS downloads that came with a
                    // keyword.
                    if (fileName.Contains("@") && !string.IsNullOrEmpty(keyword))
                    {
                        LogHelper.WriteLog("Is xps and have keyword");
                        try
                        {
                            // The download is moved to the .xps name before the XPS helper opens
                            // it. If the move throws an IOException a copy is tried instead, and
                            // any other failure returns false with pages 0. An existing .xps file
                            // is reused as is.
                            if (!File.Exists(xpspath))
                            {
                                FileInfo fi = new FileInfo(path);
                                fi.MoveTo(Path.Combine(xpspath));
                            }
                        }
                        catch (IOException)
                        {
                            try
                            {
                                if (!File.Exists(xpspath))
                                {
                                    FileInfo fi = new FileInfo(path);
                                    fi.CopyTo(Path.Combine(xpspath));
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
                            XPSHelper xpsClass = new XPSHelper();
                            // When the background is applied, the PNG at pngpath is rendered.
                            // Otherwise the .xps file itself is rendered, and newImgFileName is
                            // changed so the caller looks for the file that was really used.
                            if (xpsClass.AddBackGroundStart(xpspath, pngpath, keyword))
                            {
                                fileName = newImgFileName;
                                SavePath = pngpath;
                            }
                            else
                            {
                                SavePath = xpspath;
                                newImgFileName = Path.GetFileName(xpspath);
                            }
                        }
                        catch (Exception)
                        {
                            pages = 0;
                            return false;
                        }
                    }
                    else
                    {
                        LogHelper.WriteLog("not xps or not have keyword");
                        // With no keyword, or for a non-XPS job, the downloaded file is rendered
                        // unchanged and the caller gets its original name back.
                        newImgFileName = fileName;
                    }

                    return SaveFileToJPG(SavePath, strColor, out pages);
                }
                else
                {
                    LogHelper.WriteLog("TransferFiles FAIL");
                    pages = 0;
                    return false;
                }
            }
            catch (Exception)
            {
                pages = 0;
            }

            return false;
        }

        /// <summary>
        /// Fetches one page as a PNG through the MFP serial overload, where currentPages is the
        /// page number that ends up in the saved file name. Any exception, including a name without
        /// '-', comes back as false.
        /// </summary>
        public static bool GetPrintContentImageForCopy(string serverName, string httpPort, string fileNameParam, string MFPSN, int currentPages)
        {
            try
            {
                if (TransferFiles(serverName, httpPort, fileNameParam, MFPSN, currentPages))
                {
                    return true;
                }
                else
                { return false; }

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Archives the spool file of a logged print job and returns the saved path. It returns an
        /// empty string when the image name is shorter than 32 characters, the job's server record
        /// is missing, the download fails or anything throws.
        /// </summary>
        public static string GetPrintContentImage(PrintLogsEntity printlog, string basePath, bool isSameFolder, string fileTypeFolder, int dpi, string color)
        {
            try
            {
                string fileName = printlog.ImgFileName;
                if (fileName.Length < 32) return string.Empty;

                DateTime submitTime = printlog.SubmitTime;
                string printer = printlog.User;
                string mfpIP = printlog.PrinterServer;

                ServersEntity server = ServersBLL.GetServerByServerID(printlog.ServerID);
                if (server == null)
                {
                    LogHelper.WriteLog("Can not find PrintLog's Server");
                    return string.Empty;
                }

                string savaDir, savePath;

                if (!isSameFolder)
                {
                    savaDir = Path.Combine(basePath, fileTypeFolder + "\\" + submitTime.ToString("yyyyMMdd") + "\\" + printer + "\\" + submitTime.ToString("HHmmss_") + fileName.Substring(0, 32));
                }
                else
                {
                    savaDir = Path.Combine(basePath, fileTypeFolder);
                }

                if (!Directory.Exists(savaDir))
                {
                    Directory.CreateDirectory(savaDir);
                }

                // The file name repeats the full submit timestamp and the user, which keeps jobs
                // apart when isSameFolder puts them all in one folder.
                savePath = Path.Combine(savaDir, submitTime.ToString("yyyyMMddHHmmss_") + printer + "_" + fileName);

                // The job ID sent is the image name up to its first '.', and the server's Uda04
                // value is passed as the HTTP port. This path always uses the XPS transfer.
                if (!TransferFiles(server.ServerName, server.Uda04, savePath, fileName.Substring(0, fileName.IndexOf('.')), dpi, color))
                {
                    return string.Empty;
                }

                return savePath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Downloads only when the target file does not exist yet, so repeated calls for the same
        /// job reuse the cached file and return true. Names containing '@' use the XPS transfer and
        /// all others the PCL/PS transfer. The job ID sent is the name before its first '.'.
        /// Exceptions are logged and rethrown to the caller.
        /// </summary>
        private static bool TransferFiles(string serverName, string httpPort, string fileName, int dpi, string color = "C")
        {
            LogHelper.WriteLog("Into TransferFiles Func");
            bool result = true;
            try
            {
                string imgPath = Utility.GetInstallPath() + "/Avalon/Export/PrintImage/";

                string path = imgPath + fileName.Substring(0, 2);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                string saveFullPath = path + "\\" + fileName;
                LogHelper.WriteLog(string.Format("path:{0}", saveFullPath));
                if (!File.Exists(saveFullPath))
                {
                    LogHelper.WriteLog("path is not exsist,begin transferFile");
                    ATransfer transferObj;
                    if (fileName.Contains("@"))
                    {
                        transferObj = new TransferXPS();
                    }
                    else
                    {
                        transferObj = new TransferPCLPS();
                    }

                    result = transferObj.TransferFile(fileName.Substring(0, fileName.IndexOf(".")), serverName, httpPort, saveFullPath, "Content", dpi, color);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Exception ex");
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// The folder is PrintImage\mfpSN\ plus the part of fileNameParm before its first '-', and
        /// the page image is saved as fileNameParm-page.png. For example, "abc-1" with page 3 gives
        /// …\abc\abc-1-3.png. A name without '-' makes Substring throw before the try block. The
        /// file is requested, with the "SolvimexContent" type, only when it is not already on disk.
        /// </summary>
        private static bool TransferFiles(string serverName, string httpPort, string fileNameParm, string mfpSN, int pages)
        {
            bool result = true;
            string imgPath = Utility.GetInstallPath() + "\\Avalon\\Export\\PrintImage\\";
            string path = string.Format("{0}\\{1}\\{2}", imgPath, mfpSN, fileNameParm.Substring(0, fileNameParm.IndexOf("-")));
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string saveFullPath = string.Format("{0}\\{1}-{2}.png", path, fileNameParm, pages.ToString());

            try
            {
                if (!File.Exists(saveFullPath))
                {
                    ATransfer transferObj = new TransferPCLPS();
                    result = transferObj.TransferFile(mfpSN, serverName, httpPort, saveFullPath, "SolvimexContent", pages, fileNameParm);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Unlike the other overloads, this one writes straight to splPath with no existence check,
        /// so the file is requested on every call.
        /// </summary>
        private static bool TransferFiles(string serverName, string httpPort, string splPath, string jobID, int dpi, string color = "C")
        {
            bool result = true;
            try
            {
                ATransfer transferObj = new TransferXPS();
                result = transferObj.TransferFile(jobID, serverName, httpPort, splPath, "Content", dpi, color);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Runs FileConvert.SaveFileToJpg on a new thread set to STA before Start, then polls
        /// FinishConvert every 100 ms. The caller is blocked until the flag is set, after which
        /// pages takes convert.Pages.
        /// </summary>
        private static bool SaveFileToJPG(string path, string strColor, out int pages)
        {
            try
            {
                FileConvert convert = new FileConvert();
                convert.FileFullPath = path;
                convert.strColor = strColor;
                System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(convert.SaveFileToJpg));
                thr.SetApartmentState(System.Threading.ApartmentState.STA);
                thr.Start();
                while (!convert.FinishConvert)
                {
                    System.Threading.Thread.Sleep(100);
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

        private static void AddBackGroundRect(string originalPath, string newPath)
        {

        }
    }
}
