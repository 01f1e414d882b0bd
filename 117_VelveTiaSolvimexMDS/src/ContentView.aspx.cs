/*
 * Shows a print-queue job's content as one page image at a time. On first load, Page_Load looks up
 * the queue entry named by QueueId, then its server and its printer. GetPrintContentImage
 * downloads the job file through TransferFiles into the PrintImage folder under the install path.
 * If the name holds '@' and a keyword is given, it adds a keyword background to an XPS copy.
 * SaveFileToJPG then converts the result to page images and counts them. The folder, file name,
 * page count, current page and image type are kept in ViewState, so the paging buttons can rebuild
 * the image URL on postback through SetImageUrl().
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

using VelveTia.SolvimexMDS.Common;
using VelveTia.Entity;
using VelveTia.Business;

namespace VelveTia.SolvimexMDS
{
    public partial class ContentView : System.Web.UI.Page
    {
        /// <summary>
        /// Subfolder under PrintImage, set to the first two characters of the job file name; when
        /// it is empty, SetImageUrl() shows nothing.
        /// </summary>
        public string FolderName
        {
            get { if (ViewState["FolderName"] != null) return ViewState["FolderName"].ToString(); else return String.Empty; }
            set { ViewState["FolderName"] = value; }
        }

        public string ImageFileName
        {
            get { if (ViewState["ImageFileName"] != null) return ViewState["ImageFileName"].ToString(); else return String.Empty; }
            set { ViewState["ImageFileName"] = value; }
        }

        /// <summary>
        /// Page count returned by the conversion; 0 when unset, which makes every SetImageUrl
        /// overload leave the image unchanged.
        /// </summary>
        public int TotalPages
        {
            get { if (ViewState["TotalPages"] != null) return Convert.ToInt32(ViewState["TotalPages"]); else return 0; }
            set { ViewState["TotalPages"] = value; }
        }

        /// <summary>
        /// One-based page shown; 0 until content loads successfully, after which Page_Load sets it
        /// to 1.
        /// </summary>
        public int CurrentPage
        {
            get { if (ViewState["CurrentPage"] != null) return Convert.ToInt32(ViewState["CurrentPage"]); else return 0; }
            set { ViewState["CurrentPage"] = value; }
        }

        /// <summary>
        /// Holds "jpg" from the two-argument overload, or an upper-cased type from the
        /// four-argument overload; SetImageUrl() compares it case-sensitively with "PNG".
        /// </summary>
        public string ImgType
        {
            get
            {
                if (ViewState["ImgType"] != null) return ViewState["ImgType"].ToString();
                else return String.Empty;
            }
            set { ViewState["ImgType"] = value; }
        }

        /// <summary>
        /// Read only by the PNG branch of SetImageUrl(), which passes it to ShowContent together
        /// with HttpPort; empty string when unset.
        /// </summary>
        public string ServerName
        {
            get
            {
                if (ViewState["ServerName"] != null)
                    return ViewState["ServerName"].ToString();
                else
                    return String.Empty;
            }
            set { ViewState["ServerName"] = value; }
        }

        public string HttpPort
        {
            get
            {
                if (ViewState["HttpPort"] != null)
                    return ViewState["HttpPort"].ToString();
                else
                    return String.Empty;
            }
            set { ViewState["HttpPort"] = value; }
        }

        /// <summary>
        /// Receives the directory path that GetPrintContentImage reports through fileFullPath, not
        /// a file path.
        /// </summary>
        private string TempDownloadFolder
        {
            get
            {
                if (ViewState["TempDownloadFolder"] != null)
                    return ViewState["TempDownloadFolder"].ToString();
                else
                    return String.Empty;
            }
            set { ViewState["TempDownloadFolder"] = value; }
        }

        /// <summary>
        /// When the browser sends language preferences, sets both the formatting culture and the
        /// resource culture from GetPanelLanguage, with "en-US" as the fallback. This runs before
        /// base.InitializeCulture, so localized resources such as Resources.MDSLogin resolve in
        /// that language.
        /// </summary>
        protected override void InitializeCulture()
        {
            if (Request.UserLanguages != null)
            {
                string userLanguages = Common.BasePage.GetPanelLanguage(Request, "en-US");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(userLanguages);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(userLanguages);
            }

            base.InitializeCulture();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string jobID = Request.QueryString["jobID"];
                string queueID = Request.QueryString["QueueId"];
                // Normalized to "" so that later only a non-empty keyword triggers the background
                // step.
                string keyword = string.IsNullOrEmpty(Request.QueryString["keyword"]) ? "" : Request.QueryString["keyword"];

                // Content loads only when jobID is absent and QueueId is present; otherwise the
                // labels keep their ViewState defaults of 0.
                if (string.IsNullOrEmpty(jobID))
                {
                    if (!string.IsNullOrEmpty(queueID))
                    {
                        PrintQueueEntity printQueue = PrintQueueBLL.GetPrintQueueByID(queueID);
                        lblDocumentTitle.Text = printQueue.DOCUMENT_TITLE;
                        ServersEntity serversEntity = ServersBLL.GetServerByServerName(printQueue.PRINT_SERVER);

                        if (serversEntity == null)
                        {
                            // Each early return exits Page_Load entirely, so the page-label block
                            // below is skipped and only the error text is shown.
                            ShowError(Resources.MDSLogin.Msg_ContentNotFound + "(" + Resources.MDSLogin.Msg_ServerNotFound + ")");
                            return;
                        }

                        PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterID(printQueue.PRINTERID);
                        if (printerEntity == null)
                        {
                            ShowError(Resources.MDSLogin.Msg_ContentNotFound + "(" + Resources.MDSLogin.Msg_PrinterNotFound + ")");
                            return;
                        }

                        int pages = 0;
                        string newImgFileName = "";
                        // Images are cached under "<InstallPath>\web/PrintImage/<first two
                        // chars>". Windows accepts the mix of '\' and '/' separators.
                        string installPath = VelveTia.Common.RegConfigHelper.GetRegistyValue(VelveTia.Common.RegConfigHelper.GetRegistyPath(1), "InstallPath") + "\\web";
                        string imgFileName = string.Empty;

                        try
                        {
                            // Uda04 of the server record is passed in the httpPort position.
                            // newImgFileName starts empty, so GetPrintContentImage fills in its
                            // default PNG name.
                            if (GetPrintContentImage(serversEntity.ServerName, serversEntity.Uda04, printQueue.ImgFileName, printQueue.COLOR, printerEntity.DPI, out pages, ref newImgFileName, installPath, out imgFileName, keyword))
                            {
                                // Set before SetImageUrl because the URL embeds the current page
                                // number.
                                CurrentPage = 1;

                                // Uses the original queue file name, not newImgFileName. The URL
                                // is the folder plus the first 32 characters of that name plus the
                                // page number, so for page 1 it is "~\PrintImage\<2 chars>\<32
                                // chars>1.jpg".
                                SetImageUrl(printQueue.ImgFileName, pages);

                                TempDownloadFolder = imgFileName;
                            }
                            else
                            {
                                ShowError(Resources.MDSLogin.Msg_ContentNotFound);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures here are only logged; no error text is shown and the labels
                            // read 0 of 0.
                            LogHelper.WriteLog("ContentView error: ", ex);
                        }
                    }
                }
            }
            if (!IsPostBack)
            {
                lblCurrentPage.Text = CurrentPage.ToString();
                lblTotalPage.Text = TotalPages.ToString();
            }
        }

        protected void btnReturn_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("TaskList.aspx");
        }

        protected void btnFirstPage_Click(object sender, EventArgs e)
        {
            if (CurrentPage != 1)
            {
                CurrentPage = 1;
                lblCurrentPage.Text = CurrentPage.ToString();
                SetImageUrl();
            }
        }

        /// <summary>
        /// SetImageUrl returns without changing the image when TotalPages is 0, so paging then only
        /// moves the label.
        /// </summary>
        protected void btnPageUp_Click(object sender, EventArgs e)
        {
            if (CurrentPage != 1)
            {
                CurrentPage -= 1;
                lblCurrentPage.Text = CurrentPage.ToString();
                SetImageUrl();
            }
        }

        protected void btnPageDown_Click(object sender, EventArgs e)
        {
            if (CurrentPage != TotalPages)
            {
                CurrentPage += 1;
                lblCurrentPage.Text = CurrentPage.ToString();
                SetImageUrl();
            }
        }

        protected void btnLastPage_Click(object sender, EventArgs e)
        {
            if (CurrentPage != TotalPages)
            {
                CurrentPage = TotalPages;
                lblCurrentPage.Text = CurrentPage.ToString();
                SetImageUrl();
            }
        }

        /// <summary>
        /// Rebuilds the image URL from ViewState after a page change. For PNG it takes the part of
        /// FolderName before the first backslash as the queue type. It then asks ShowContent to
        /// fetch that page, and updates the URL only if the fetch succeeds.
        /// </summary>
        private void SetImageUrl()
        {
            if (TotalPages == 0 || String.IsNullOrEmpty(FolderName)) return;

            if (ImgType == "PNG")
            {
                string queueType = FolderName.Split('\\')[0];
                if (ShowContent.GetPrintContentImageForCopy(ServerName, HttpPort, ImageFileName, queueType, CurrentPage))
                {
                    imgContent.ImageUrl = string.Format("~\\PrintImage\\{0}\\{1}-{2}.{3}", FolderName, ImageFileName, CurrentPage, ImgType);
                }
            }
            else
            {
                // Other types use the first 32 characters plus the page number with no separator;
                // an ImageFileName shorter than 32 characters throws here.
                imgContent.ImageUrl = string.Format("~\\PrintImage\\{0}\\{1}{2}.{3}", FolderName, ImageFileName.Substring(0, 32), CurrentPage, ImgType);
            }
        }

        /// <summary>
        /// Sets up the paging state after the first load: folder from the first two characters of
        /// the name, type fixed to jpg. When pages is 0 it returns before setting the type or the
        /// URL.
        /// </summary>
        private void SetImageUrl(string imageFileName, int pages)
        {
            FolderName = imageFileName.Substring(0, 2);
            ImageFileName = imageFileName;
            TotalPages = pages;
            if (TotalPages == 0)
                return;

            ImgType = "jpg";

            imgContent.ImageUrl = string.Format("~\\PrintImage\\{0}\\{1}{2}.jpg", FolderName, ImageFileName.Substring(0, 32), CurrentPage);
        }

        private void SetImageUrl(string folderName, string imageFileName, int pages, string imgType)
        {
            FolderName = folderName;
            ImageFileName = imageFileName;
            TotalPages = pages;
            // Upper-casing lets a "png" argument match the PNG branch both here and in later
            // SetImageUrl() calls.
            ImgType = imgType.ToUpper();

            if (TotalPages == 0 || String.IsNullOrEmpty(FolderName)) return;

            // Unlike SetImageUrl(), this branch builds the PNG URL without asking ShowContent to
            // fetch the page first.
            if (ImgType == "PNG")
            {
                imgContent.ImageUrl = string.Format("~\\PrintImage\\{0}\\{1}-{2}.{3}", FolderName, ImageFileName, CurrentPage, ImgType);
            }
            else
            {
                imgContent.ImageUrl = string.Format("~\\PrintImage\\{0}\\{1}{2}.{3}", FolderName, ImageFileName.Substring(0, 32), CurrentPage, ImgType);
            }
        }

        /// <summary>
        /// Returns true only when the transfer and the conversion both succeed, with pages set to
        /// the converted page count. Every caught failure returns false with pages set to 0.
        /// newImgFileName reports the file that was converted.
        /// </summary>
        private static bool GetPrintContentImage(string serverName, string httpPort, string fileName, string strColor, int dpi, out int pages, ref string newImgFileName, string installPath, out string fileFullPath, string keyword = "")
        {
            fileFullPath = string.Empty;

            try
            {

                string newPath = installPath + "/PrintImage/" + fileName.Substring(0, 2);
                string path = newPath + "/" + fileName;
                // Same base name with an .xps extension. A name without '.' makes LastIndexOf
                // return -1, so Substring throws and the outer catch returns false.
                string xpspath = newPath + "/" + fileName.Substring(0, fileName.LastIndexOf('.')) + ".xps";
                if (string.IsNullOrEmpty(newImgFileName))
                {
                    newImgFileName = fileName.Substring(0, fileName.LastIndexOf('.')) + ".png";
                }
                string pngpath = newPath + "/" + newImgFileName;

                string SavePath = path;

                // The colour argument is always "C" here; strColor only reaches the JPG
                // conversion.
                if (TransferFiles(serverName, httpPort, fileName, dpi, installPath, "C"))
                {
                    // '@' in the name also selects TransferXPS in TransferFiles. Only that case
                    // with a keyword goes through the XPS background step; all others convert the
                    // downloaded file directly.
                    if (fileName.Contains("@") && !string.IsNullOrEmpty(keyword))
                    {
                        try
                        {
                            // The file is moved to the .xps name only if no .xps exists yet, so a
                            // later request reuses the earlier copy. If the move raises
                            // IOException, a copy is tried instead; any other failure returns
                            // false.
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
                            VelveTia.Common.XPSHelper xpsClass = new VelveTia.Common.XPSHelper();
                            // On success the background version is written to pngpath and
                            // converted; otherwise the plain XPS is converted and reported as
                            // newImgFileName.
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
                        newImgFileName = fileName;
                    }

                    // Reports the folder, not the file; Page_Load keeps it in TempDownloadFolder.
                    fileFullPath = newPath;
                    return SaveFileToJPG(SavePath, strColor, out pages);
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
            }

            return false;
        }

        /// <summary>
        /// Creates the two-character subfolder if needed and downloads the job file only when it is
        /// not already cached there. The part of the name before the first '.' identifies the job
        /// to the transfer object. Exceptions are rethrown to GetPrintContentImage, which turns
        /// them into false.
        /// </summary>
        private static bool TransferFiles(string serverName, string httpPort, string fileName, int dpi, string installPath, string color = "C")
        {
            bool result = true;
            try
            {
                string imgPath = installPath + "/PrintImage/";

                string path = imgPath + fileName.Substring(0, 2);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                string saveFullPath = path + "\\" + fileName;
                if (!File.Exists(saveFullPath))
                {
                    ATransfer transferObj;
                    if (fileName.Contains("@"))
                    {
                        transferObj = new TransferXPS();
                    }
                    else
                    {
                        transferObj = new TransferPCLPS();
                    }

                    // A false result from the transfer makes GetPrintContentImage return false
                    // with pages set to 0.
                    result = transferObj.TransferFile(fileName.Substring(0, fileName.IndexOf(".")), serverName, httpPort, saveFullPath, "Content", dpi, color);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Runs FileConvert.SaveFileToJpg on a separate single-threaded-apartment thread and polls
        /// FinishConvert every 100 ms. The request is blocked until the flag is set. It returns
        /// true even when Pages is 0, in which case SetImageUrl shows nothing.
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

        private void ShowError(string errorMessage)
        {
            this.ltMsg.Text = errorMessage;
        }

        /// <summary>
        /// Deletes the folder and everything in it recursively if it exists; errors are logged with
        /// the folder name, not thrown.
        /// </summary>
        private void DeleteTempFolder(string folderName)
        {
            try
            {
                if (Directory.Exists(folderName))
                {
                    Directory.Delete(folderName, true);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("DeleteTempFolder() error. folderName: {0}", folderName), ex);
            }
        }
    }
}
