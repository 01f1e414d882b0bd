/*
 * Turns a received job file into numbered JPEG pages and records how many pages it has. The caller
 * sets FileFullPath, and strColor for XPS, then calls SaveFileToJpg. That method picks a converter
 * from a marker character in the file name and afterwards sets FinishConvert. Pages holds the
 * count, or 0 after a caught XPS or PDF failure. Errors from the image branch are not caught, so
 * they escape and leave FinishConvert unset.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.Windows;
using System.Text.RegularExpressions;
namespace VelveTia.SolvimexMDS.Common
{
    public class FileConvert
    {
        public string FileFullPath { get; set; }
        public string strColor { get; set; }
        public int Pages { get; set; }
        public bool FinishConvert { get; set; }

        public void SaveFileToJpg()
        {
            // "@" is tested first, so a name holding both markers takes the XPS path.
            if (Path.GetFileName(FileFullPath).Contains("@"))
            {
                SaveXpsPage(strColor); //转通成XPS
            }
            else if (Path.GetFileName(FileFullPath).Contains("&"))
            {
                SavePdfPage(); //转通成Pdf
            }
            else
            {
                SaveTiffPage(); //转通成TIFF
            }
            FinishConvert = true;
        }

        private bool SavePdfPage()
        {
            try
            {
                // GetPdfCount swallows its own errors, so a failed count leaves Pages at 0 and
                // conversion still runs.
                GetPdfCount();
                VelveTia.Common.XPSHelper.ConvertPdfToJpg(FileFullPath);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SavePdfPage Error:", ex);
                Pages = 0;
                return false;
            }
        }

        private bool SaveXpsPage(string strColor)
        {
            try
            {
                using (XpsDocument xpsDoc = new XpsDocument(FileFullPath, System.IO.FileAccess.Read))
                {
                    FixedDocumentSequence seq = xpsDoc.GetFixedDocumentSequence();
                    Pages = seq.DocumentPaginator.PageCount;
                }
                // The XpsDocument is disposed before this call, which opens the file again by
                // path.
                VelveTia.Common.XPSHelper.ConvertXpsToJpg(FileFullPath, strColor);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SaveXpsPage Error:", ex);
                Pages = 0;
                return false;
            }
        }

        private void SaveTiffPage()
        {
            using (Bitmap bitmap = new Bitmap(FileFullPath))
            {
                // Pages are counted and selected along the first frame dimension only.
                Guid objGuid = bitmap.FrameDimensionsList[0];
                FrameDimension frameDimension = new FrameDimension(objGuid);
                Pages = bitmap.GetFrameCount(frameDimension);
                // The base name must be at least 32 characters long, because Substring throws
                // otherwise; output names keep only those 32 characters.
                string filename = Path.GetFileNameWithoutExtension(FileFullPath).Substring(0, 32);
                //已经存在的文件  
                if (!File.Exists(string.Format("{0}\\{1}{2}.jpg", Path.GetDirectoryName(FileFullPath), filename, 0)))
                {
                    for (int i = 0; i < Pages; i++)
                    {
                        bitmap.SelectActiveFrame(frameDimension, i);

                        // Frame i is written as number i + 1: frame 0 of a 3-frame file becomes
                        // <prefix>1.jpg and the last frame becomes <prefix>3.jpg.
                        string fileTemp = string.Format("{0}\\{1}{2}.jpg", Path.GetDirectoryName(FileFullPath), filename, i + 1);
                        using (FileStream fs = new FileStream(fileTemp, FileMode.Create))
                        {
                            bitmap.Save(fs, ImageFormat.Jpeg);
                        }
                    }
                }
            }
        }

        private void GetPdfCount()
        {
            try
            {
                using (FileStream rdr = new FileStream(FileFullPath, FileMode.OpenOrCreate, FileAccess.Read))
                using (StreamReader sr = new StreamReader(rdr))
                {
                    string pdfText = sr.ReadToEnd();

                    // Matches "/Type /Page" followed by any character but 's', so page objects
                    // count and "/Type /Pages" tree nodes do not; for example, "/Type/Page/Parent"
                    // counts once.
                    Regex regx = new Regex(@"/Type\s*/Page[^s]");
                    MatchCollection matches = regx.Matches(pdfText);
                    Pages = matches.Count;
                }
            }
            catch (Exception)
            {
                Pages = 0;
            }
        }
    }
}
