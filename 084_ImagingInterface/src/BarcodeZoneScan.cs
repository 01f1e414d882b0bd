using System;

namespace ImagingInterface
{
    /// <summary>
    /// Represents the criteria for a barcode scan within an image zone.
    /// </summary>
    public class BarcodeZoneScan
    {
        /// <summary>
        /// The parameterless constructor leaves every field at its default: wholePage false,
        /// zoneName null, dimensions an empty rectangle, and each enum at its zero value. A zone
        /// built that way and never configured therefore describes an empty area rather than the
        /// whole page.
        /// </summary>
        private bool wholePage;
        private string zoneName;
        /// <summary>
        /// Rectangle is a value type, so Dimensions returns a copy. To change one edge, assign a
        /// whole new rectangle; assigning a member of the getter's result does not compile.
        /// </summary>
        private System.Drawing.Rectangle dimensions;
        private ImageEnhancement enhancements;
        private PageRange range;
        private BarcodeType barcodeTypes;
        private ScanDirection barcodeScanDirection;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeZoneScan"/>.
        /// </summary>
        public BarcodeZoneScan()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeZoneScan"/>.
        /// </summary>
        /// <param name="zoneName">Name of the ZoneScan.</param>
        /// <param name="dimensions">The dimensions.</param>
        /// <param name="enhancements">The enhancements.</param>
        /// <param name="range">The range.</param>
        /// <param name="barcodeTypes">The barcode types.</param>
        /// <param name="barcodeScanDirection">The barcode scan direction.</param>
        public BarcodeZoneScan(string zoneName, System.Drawing.Rectangle dimensions, ImageEnhancement enhancements, PageRange range, BarcodeType barcodeTypes, ScanDirection barcodeScanDirection)
        {
            this.barcodeTypes = barcodeTypes;
            this.dimensions = dimensions;
            this.enhancements = enhancements;
            this.range = range;
            this.zoneName = zoneName;
            // This is set explicitly even though false is already the default, so this constructor
            // always marks the scan as zoned, matching the area it was given.
            this.wholePage = false;
            this.barcodeScanDirection = barcodeScanDirection;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeZoneScan"/> that will scan the whole
        /// page for a barcode.
        /// </summary>
        /// <param name="zoneName">Name of the ZoneScan.</param>
        /// <param name="enhancements">The enhancements.</param>
        /// <param name="range">The range.</param>
        /// <param name="barcodeTypes">The barcode types.</param>
        /// <param name="barcodeScanDirection">The barcode scan direction.</param>
        public BarcodeZoneScan(string zoneName, ImageEnhancement enhancements, PageRange range, BarcodeType barcodeTypes, ScanDirection barcodeScanDirection)
        {
            // Dimensions is left as an empty rectangle (0,0,0,0) here. Nothing in this class stops
            // a caller from reading it as a real area when WholePage is true.
            this.barcodeTypes = barcodeTypes;
            this.enhancements = enhancements;
            this.range = range;
            this.zoneName = zoneName;
            this.wholePage = true;
            this.barcodeScanDirection = barcodeScanDirection;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the whole page should be scanned for the barcode.
        /// </summary>
        /// <value><c>true</c> if the whole page should be scanned; otherwise, <c>false</c>.</value>
        public bool WholePage
        {
            get { return wholePage; }
            // Setting this does not touch Dimensions. Switching a whole-page scan to false leaves
            // an empty area until Dimensions is also set.
            set { wholePage = value; }
        }
        
        /// <summary>
        /// Gets or sets the name of the ZoneScan.
        /// </summary>
        /// <value>The name of the zone.</value>
        public string ZoneName
        {
            get { return zoneName; }
            set { zoneName = value; }
        }
        
        /// <summary>
        /// Gets or sets the dimensions to be scanned.
        /// </summary>
        /// <value>The dimensions.</value>
        public System.Drawing.Rectangle Dimensions
        {
            get { return dimensions; }
            // Assigning an area does not clear WholePage, so a scan built for the whole page keeps
            // that flag after this setter runs.
            set { dimensions = value; }
        }

        /// <summary>
        /// Gets or sets the scan enhancements to be used before the scan.
        /// </summary>
        /// <value>The scan enhancements.</value>
        public ImageEnhancement Enhancements
        {
            get { return enhancements; }
            set { enhancements = value; }
        }

        /// <summary>
        /// Gets or sets the range of pages the scan should cover.
        /// </summary>
        /// <value>The range.</value>
        public PageRange Range
        {
            get { return range; }
            set { range = value; }
        }

        /// <summary>
        /// Gets or sets the barcode types for which to scan.
        /// </summary>
        /// <value>The barcode types.</value>
        public BarcodeType BarcodeTypes
        {
            get { return barcodeTypes; }
            set { barcodeTypes = value; }
        }

        /// <summary>
        /// Gets or sets the barcode scan direction.
        /// </summary>
        /// <value>The barcode scan direction.</value>
        public ScanDirection BarcodeScanDirection
        {
            get { return barcodeScanDirection; }
            set { barcodeScanDirection = value; }
        }
    }
}
