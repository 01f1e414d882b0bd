using System;

namespace ImagingInterface
{
    // The settings types that BarcodeZoneScan and OcrZoneScan hold; nothing here reads their values,
    // so each carries only its default.

    /// <summary>
    /// The image enhancements to apply to a zone before it is read; flags, so several combine.
    /// </summary>
    [Flags]
    public enum ImageEnhancement
    {
        None = 0
    }

    /// <summary>
    /// The barcode symbologies to look for; flags, so several combine.
    /// </summary>
    [Flags]
    public enum BarcodeType
    {
        None = 0
    }

    /// <summary>
    /// The direction in which a zone is searched for a barcode.
    /// </summary>
    public enum ScanDirection
    {
        None = 0
    }

    /// <summary>
    /// The language used when a zone is read by OCR.
    /// </summary>
    public enum OcrLanguage
    {
        None = 0
    }

    /// <summary>
    /// The pages a zone scan covers; a zone holds a reference to it, null when none was given.
    /// </summary>
    public class PageRange
    {
    }
}
