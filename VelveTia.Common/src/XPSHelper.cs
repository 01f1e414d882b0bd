/*
 * Makes previews of print jobs from their files: a watermarked copy of an XPS job, and one JPG per
 * page of an XPS or PDF job, saved in the job's folder. XPS pages come from WPF's paginator and
 * are drawn into visuals or bitmaps. PDF pages come from Docnet as raw pixel bytes that are copied
 * into a GDI+ bitmap. Both converters name their output through PagePath.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace VelveTia.Common
{
    /// <summary>
    /// Job content previews: a watermark on an XPS job, and the pages of an XPS or PDF job as JPG
    /// images beside it, named after the first 32 characters of its file name and the page number
    /// (from 1). The XPS work is WPF's (Windows only); PDF pages are rendered with PDFium (Docnet).
    /// </summary>
    public class XPSHelper
    {
        /// <summary>
        /// WPF measures in units of 1/96 inch, so rendering at 96 dpi makes one page unit one
        /// pixel. Example: a Letter page of 816 x 1056 units becomes 816 x 1056 pixels.
        /// </summary>
        private const double Dpi = 96;

        /// <summary>Writes the XPS document again at newPath with keyword across each page.</summary>
        public bool AddBackGroundStart(string xpsPath, string newPath, string keyword)
        {
            // Both packages are disposed at the end of the block, which closes the target package
            // that was written.
            using (XpsDocument source = new XpsDocument(xpsPath, FileAccess.Read))
            using (XpsDocument target = new XpsDocument(newPath, FileAccess.ReadWrite))
            {
                DocumentPaginator paginator = source.GetFixedDocumentSequence().DocumentPaginator;
                // The visuals collator writes each drawn visual as its own fixed page.
                // BeginBatchWrite must come before the writes and EndBatchWrite after them.
                SerializerWriterCollator collator = XpsDocument.CreateXpsDocumentWriter(target).CreateVisualsCollator();
                collator.BeginBatchWrite();
                for (int i = 0; i < paginator.PageCount; i++)
                {
                    DocumentPage page = paginator.GetPage(i);
                    DrawingVisual visual = new DrawingVisual();
                    using (DrawingContext context = visual.RenderOpen())
                    {
                        // The original page is painted first, through a VisualBrush that fills the
                        // page rectangle, so the keyword is drawn on top of it.
                        context.DrawRectangle(new VisualBrush(page.Visual), null, new Rect(page.Size));
                        // The font size is a tenth of the page width, for example 81.6 units on an
                        // 816-wide page.
                        FormattedText text = new FormattedText(keyword, CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight,
                            new Typeface("Arial"), page.Size.Width / 10, System.Windows.Media.Brushes.Gray);
                        // Opacity and rotation are pushed after the page is drawn, so only the
                        // keyword is 30% opaque. The keyword is turned 45 degrees
                        // counter-clockwise about the page centre.
                        context.PushOpacity(0.3);
                        context.PushTransform(new RotateTransform(-45, page.Size.Width / 2, page.Size.Height / 2));
                        // This position centres the unrotated text box on the page, and rotating
                        // about the page centre keeps it centred.
                        context.DrawText(text, new System.Windows.Point((page.Size.Width - text.Width) / 2, (page.Size.Height - text.Height) / 2));
                    }
                    collator.Write(visual);
                }
                collator.EndBatchWrite();
            }
            // Returns true whenever it gets this far; failures surface as exceptions instead.
            return true;
        }

        /// <summary>Saves each page of the XPS document as a JPG; color "M" saves them in grey.</summary>
        public static void ConvertXpsToJpg(string xpsPath, string color)
        {
            using (XpsDocument document = new XpsDocument(xpsPath, FileAccess.Read))
            {
                DocumentPaginator paginator = document.GetFixedDocumentSequence().DocumentPaginator;
                for (int i = 0; i < paginator.PageCount; i++)
                {
                    DocumentPage page = paginator.GetPage(i);
                    // Width and height are truncated to whole pixels at 96 dpi.
                    RenderTargetBitmap bitmap = new RenderTargetBitmap((int)page.Size.Width, (int)page.Size.Height, Dpi, Dpi, PixelFormats.Pbgra32);
                    bitmap.Render(page.Visual);
                    JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                    // For "M" the frame is converted to 8-bit grey; any other value keeps colour.
                    encoder.Frames.Add(BitmapFrame.Create(color == "M" ? new FormatConvertedBitmap(bitmap, PixelFormats.Gray8, null, 0) : (BitmapSource)bitmap));
                    // File.Create overwrites an existing preview with the same name.
                    using (FileStream file = File.Create(PagePath(xpsPath, i)))
                        encoder.Save(file);
                }
            }
        }

        /// <summary>Saves each page of the PDF document as a JPG.</summary>
        public static void ConvertPdfToJpg(string pdfPath)
        {
            // A scale of 96 / 72 turns PDF points into 96-dpi pixels, so a 612 x 792 point page
            // renders at about 816 x 1056.
            using (IDocReader document = DocLib.Instance.GetDocReader(File.ReadAllBytes(pdfPath), new PageDimensions(Dpi / 72)))
            {
                for (int i = 0; i < document.GetPageCount(); i++)
                {
                    using (IPageReader page = document.GetPageReader(i))
                    using (Bitmap bitmap = new Bitmap(page.GetPageWidth(), page.GetPageHeight(), System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                    using (Bitmap white = new Bitmap(bitmap.Width, bitmap.Height))
                    {
                        // GetImage returns four bytes per pixel in BGRA order, which matches the
                        // memory layout of Format32bppArgb. The bytes are copied in one block,
                        // because a 32-bit row is exactly width times 4 bytes.
                        byte[] pixels = page.GetImage();
                        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                        Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                        bitmap.UnlockBits(data);
                        using (Graphics graphics = Graphics.FromImage(white))
                        {
                            // JPG has no alpha channel, so the page is drawn onto white first to
                            // give transparent areas a white background.
                            graphics.Clear(System.Drawing.Color.White);
                            graphics.DrawImage(bitmap, 0, 0);
                        }
                        white.Save(PagePath(pdfPath, i), ImageFormat.Jpeg);
                    }
                }
            }
        }

        private static string PagePath(string documentPath, int pageIndex)
        {
            // Keeps the first 32 characters of the document's name and appends the page number
            // counted from 1. For example, page index 0 of "<32 chars>.pdf" gives "<32
            // chars>1.jpg" in the same folder. A name shorter than 32 characters makes Substring
            // throw ArgumentOutOfRangeException.
            return Path.Combine(Path.GetDirectoryName(documentPath), Path.GetFileNameWithoutExtension(documentPath).Substring(0, 32) + (pageIndex + 1) + ".jpg");
        }
    }
}
