/*
 * Turns off warning 1591, missing XML documentation on public members, for these types until the
 * restore at the end. XmlSerializer maps each class to an element, and members without an
 * attribute become child elements of the same name. An XmlElement namespace moves just that child
 * into the job model namespace, while its parent stays in the job limits one. Each uint count has
 * a companion Specified flag, which the serializer sets true when the element was present. This
 * lets a zero that was sent be told apart from one that was absent.
 */
#pragma warning disable 1591

// The job-limits payloads that an Obrefen device sends with a job approval request (namespace
// http://www.obrefen.com/webservices/JobLimits/1) and the job model types they use
// (http://schemas.obrefen.com/enterprise/eipjobmodel/1): the job, its accounting values and the device's
// estimate of the pages it will make. Only the members that the job parsers read.
namespace Mps.Client.Mfp.Obrefen.Utils.Schemata {
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    [XmlRoot(Namespace = "http://www.obrefen.com/webservices/JobLimits/1", IsNullable = false)]
    public partial class JobApprovalRequestPayload {
        public schemaVersion1 schemaVersion { get; set; }

        [XmlElement(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
        public CTJobIdentifier JobIdentifier { get; set; }

        [XmlElement(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
        public string JobType { get; set; }

        /// <summary>
        /// XmlElement with a name on an array means repeated AcctInfo elements sit directly inside
        /// the payload, with no wrapping list element.
        /// </summary>
        [XmlElement("AcctInfo")]
        public AcctInfo[] AcctInfo { get; set; }

        /// <summary>
        /// Null when the request carries no estimation element.
        /// </summary>
        public JobEstimationDetails JobEstimationDetails { get; set; }
    }

    /// <summary>One accounting value of the job, e.g. XRX_USERID or XRX_ACCTID.</summary>
    [XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public partial class AcctInfo {
        public string AcctAttrName { get; set; }
        public string AcctAttrValue { get; set; }
    }

    [XmlType(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class CTJobIdentifier {
        public string JobIdentifierString { get; set; }
    }

    /// <summary>The estimate of a copy, print or scan job.</summary>
    [XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public partial class JobEstimationDetails {
        /// <summary>
        /// Each of the three estimates below is null when its element is absent, so a reader checks
        /// each one before use.
        /// </summary>
        public string JobEstimationType { get; set; }
        public JobEstimation CopyJobEstimation { get; set; }
        public JobEstimation PrintJobEstimation { get; set; }
        public ScanJobEstimation ScanJobEstimation { get; set; }
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public partial class JobEstimation {
        /// <summary>
        /// Typed uint, so a negative or non-numeric value in the XML makes deserialization fail
        /// instead of yielding a number.
        /// </summary>
        public uint NumberOfDuplexSheets { get; set; }

        /// <summary>
        /// Stays false when NumberOfDuplexSheets was absent, and the count then reads 0.
        /// </summary>
        [XmlIgnore]
        public bool NumberOfDuplexSheetsSpecified { get; set; }

        /// <summary>
        /// One PageSet per medium, repeated directly inside the estimate with no wrapper.
        /// </summary>
        [XmlElement("PageSet")]
        public PageSet[] PageSet { get; set; }
    }

    [XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public partial class ScanJobEstimation {
        [XmlElement("ScanPageSet")]
        public ScanPageSet[] ScanPageSet { get; set; }
    }

    /// <summary>The impressions on one medium.</summary>
    [XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public partial class PageSet {
        /// <summary>
        /// For example, a PageSet carrying only numOfColorImpressionsThisMedia 3 reads colour 3
        /// with its flag true, and black-and-white 0 with its flag false.
        /// </summary>
        public uint numOfBWImpressionsThisMedia { get; set; }

        [XmlIgnore]
        public bool numOfBWImpressionsThisMediaSpecified { get; set; }

        public uint numOfColorImpressionsThisMedia { get; set; }

        [XmlIgnore]
        public bool numOfColorImpressionsThisMediaSpecified { get; set; }

        /// <summary>
        /// This child lies in the job model namespace, unlike the counts beside it.
        /// </summary>
        [XmlElement(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
        public CTMediaCol MediaCol { get; set; }
    }

    /// <summary>The images scanned of one size.</summary>
    [XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public partial class ScanPageSet {
        /// <summary>
        /// The same Specified rule applies: an absent image count reads 0 with its flag false.
        /// </summary>
        public uint numOfBWImages { get; set; }

        [XmlIgnore]
        public bool numOfBWImagesSpecified { get; set; }

        public uint numOfColorImages { get; set; }

        [XmlIgnore]
        public bool numOfColorImagesSpecified { get; set; }

        /// <summary>
        /// This child lies in the job model namespace, unlike the counts beside it.
        /// </summary>
        [XmlElement(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
        public CTImageCol ImageCol { get; set; }
    }

    /// <summary>A medium; sizes in hundredths of a millimetre.</summary>
    [XmlType(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class CTMediaCol {
        public CTMediaSize MediaSize { get; set; }
        public string MediaType { get; set; }
    }

    [XmlType(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class CTMediaSize {
        public uint XDimension { get; set; }
        public uint YDimension { get; set; }
    }

    [XmlType(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class CTImageCol {
        public CTInputMediaSize ImageSize { get; set; }
    }

    [XmlType(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class CTInputMediaSize {
        public CTMediaSize Dimensions { get; set; }
    }

    [XmlType(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class CTInputTraysCol {
        /// <summary>
        /// Repeated InputTray elements map straight into the array with no wrapper, and the same
        /// holds for Finishing below.
        /// </summary>
        [XmlElement("InputTray")]
        public string[] InputTray { get; set; }
    }

    [XmlType(Namespace = "http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class CTFinishings {
        [XmlElement("Finishing")]
        public string[] Finishing { get; set; }
    }
}

#pragma warning restore 1591
