using System.Drawing;
namespace ImagingInterface
{
    /// <summary>
    /// Properties used to test a dimension for OCR data
    /// </summary>
    public class OcrZoneScan
    {
        #region Fields

        /// <summary>
        /// The parameterless constructor leaves every field at its default: null name and range, an
        /// empty rectangle, and numeric-only off.
        /// </summary>
        private string zoneName;
        private OcrLanguage language;
        /// <summary>
        /// Rectangle is a struct, so getting or setting Dimensions copies the bounds; changing the
        /// copy's X or Width does not change the zone.
        /// </summary>
        private Rectangle dimensions;
        private ImageEnhancement enhancements;
        private PageRange range;
        /// <summary>
        /// This constructor never sets this flag, so it stays false until the property is assigned
        /// after construction.
        /// </summary>
        private bool numericsOnly;

        #endregion Fields

        #region Constructors
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public OcrZoneScan() { }

        /// <summary>
        /// Creates an OCR zone scan object from the given parameters.
        /// </summary>
        public OcrZoneScan(string zoneName, OcrLanguage language, Rectangle dimensions,
            ImageEnhancement enhancements, PageRange range, int? expectedCharacters)
        {
            // Nothing is validated here: a null name, an empty rectangle or a null range are
            // stored as given and only show up where the zone is used.
            this.language = language;
            this.dimensions = dimensions;
            this.enhancements = enhancements;
            this.range = range;
            this.zoneName = zoneName;
            // Both branches store the argument unchanged, so a null count stays null and a zero
            // count stays zero rather than being read as "no expectation".
            if (expectedCharacters.HasValue)
                ExpectedCharacters = expectedCharacters;
            else
                ExpectedCharacters = null;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the number of characters expected to be in the zone, or empty
        /// if this value should not factor into the quality test.
        /// </summary>
        public int? ExpectedCharacters { get; set; }

        /// <summary>
        /// Gets or sets the name to assign to the recognized value of the zone in the database.
        /// </summary>
        public string ZoneName
        {
            get
            {
                return zoneName;
            }
            set
            {
                zoneName = value;
            }
        }

        /// <summary>
        /// Gets or sets the language to use when performing OCR.
        /// </summary>
        public OcrLanguage Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        /// <summary>
        /// Gets or sets the box defining the boundaries of the region to OCR.
        /// </summary>
        public Rectangle Dimensions
        {
            get
            {
                return dimensions;
            }
            set
            {
                dimensions = value;
            }
        }

        /// <summary>
        /// Gets or sets the image enhancements to perform on the zone before OCRing.
        /// </summary>
        public ImageEnhancement Enhancements
        {
            get
            {
                return enhancements;
            }
            set
            {
                enhancements = value;
            }
        }

        /// <summary>
        /// Gets or sets which range of pages to checkfor the given zone in.
        /// </summary>
        public PageRange Range
        {
            get
            {
                return range;
            }
            set
            {
                range = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the zone should contain only numeric values.
        /// </summary>
        public bool NumericsOnly
        {
            get
            {
                return numericsOnly;
            }
            set
            {
                numericsOnly = value;
            }
        }
        #endregion Properties
    }
}
