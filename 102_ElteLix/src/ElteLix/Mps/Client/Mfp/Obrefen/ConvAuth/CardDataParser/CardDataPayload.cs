namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth
{
    using System.Xml.Serialization;

    /// <summary>
    /// A card reader's payload, the AuthDetailXml of an InitAuthenticationSession request: the schema version, the
    /// reader type and the card's data (magnetic tracks, or the data of a proximity, barcode or bulk magnetic card).
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public partial class cardDataPayload
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public cardDataPayloadSchemaVersion schemaVersion { get; set; }

        public cardReaderType cardReaderType { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public cardDataPayloadCardData cardData { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public partial class tracksTrack
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short trackNumber { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string trackData { get; set; }
    }

    /// <summary>The data the card holds and its size in bytes.</summary>
    [XmlType(AnonymousType = true)]
    public partial class proximityCardData
    {
        public long dataSize { get; set; }
        public string data { get; set; }
    }

    /// <summary>The data the card holds and its size in bytes.</summary>
    [XmlType(AnonymousType = true)]
    public partial class barcodeCardData
    {
        public long dataSize { get; set; }
        public string data { get; set; }
    }

    /// <summary>The data the card holds and its size in bytes.</summary>
    [XmlType(AnonymousType = true)]
    public partial class magBulkCardData
    {
        public long dataSize { get; set; }
        public string data { get; set; }
    }
}
