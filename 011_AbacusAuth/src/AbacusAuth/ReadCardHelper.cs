using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using AbacusMFPCommonLib;


namespace AbacusAuth
{
    public class TorvalixCounters
    {
        public TorvalixCounters(MFPWebService.COUNTER_TYPE []counters)
        {
            _counters = counters;
        }

        public override string ToString()
        {
            string resultString;
            MemoryStream stream = new MemoryStream();
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(MFPWebService.COUNTER_TYPE[]));
                ser.Serialize(stream, _counters);
                resultString = System.Text.Encoding.ASCII.GetString(stream.GetBuffer(), 0, (int)stream.Length);
                stream.Close();
            }
            catch (Exception ex)
            {
                stream.Close();
                throw ex;
            }
            return resultString;
        }
        public static MFPWebService.COUNTER_TYPE[] countersFromString(string data)
        {
            MFPWebService.COUNTER_TYPE[] retobj = null;
            XmlSerializer ser = new XmlSerializer(typeof(MFPWebService.COUNTER_TYPE[]));
            MemoryStream stream = new MemoryStream(System.Text.Encoding.Default.GetBytes(data));
            retobj = (MFPWebService.COUNTER_TYPE[])ser.Deserialize(stream);
            return retobj;
        }

        private MFPWebService.COUNTER_TYPE[] _counters;
    }
}

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class tracks {
        private tracksTrack[] trackField;
        
        [System.Xml.Serialization.XmlElementAttribute("track", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public tracksTrack[] track {
            get {
                return this.trackField;
            }
            set {
                this.trackField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tracksTrack {
        
        private short trackNumberField;
        
        private string trackDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short trackNumber {
            get {
                return this.trackNumberField;
            }
            set {
                this.trackNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string trackData {
            get {
                return this.trackDataField;
            }
            set {
                this.trackDataField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class proxCardData {
        
        private long dataSizeField;
        
        private string dataField;
        
        public long dataSize {
            get {
                return this.dataSizeField;
            }
            set {
                this.dataSizeField = value;
            }
        }
        
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cardDataPayload {
        
        private cardDataPayloadSchemaVersion schemaVersionField;
        
        private cardReaderType cardReaderTypeField;
        
        private cardType cardTypeField;
        
        private bool cardTypeFieldSpecified;
        
        private cardDataPayloadCardData cardDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public cardDataPayloadSchemaVersion schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }
        
        public cardReaderType cardReaderType {
            get {
                return this.cardReaderTypeField;
            }
            set {
                this.cardReaderTypeField = value;
            }
        }
        
        public cardType cardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cardTypeSpecified {
            get {
                return this.cardTypeFieldSpecified;
            }
            set {
                this.cardTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public cardDataPayloadCardData cardData {
            get {
                return this.cardDataField;
            }
            set {
                this.cardDataField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cardDataPayloadSchemaVersion {
        
        private short majorVersionField;
        
        private short minorVersionField;
        
        private short revisionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cardDataPayloadCardData {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("proxCardData", typeof(proxCardData))]
        [System.Xml.Serialization.XmlElementAttribute("tracks", typeof(tracks))]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class login {
        private loginItem0 item0Field;
        
        public loginItem0 item0 {
            get {
                return this.item0Field;
            }
            set {
                this.item0Field = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class loginItem0 {
        private loginItem0Code codeField;
        
        private string typeField;

        public loginItem0Code code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class loginItem0Code {
        private loginItem0CodeExtendedcarddata extendedcarddataField;
        
        public loginItem0CodeExtendedcarddata extendedcarddata {
            get {
                return this.extendedcarddataField;
            }
            set {
                this.extendedcarddataField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class loginItem0CodeExtendedcarddata {
        
        private string vendoridField;
        
        private string productidField;
        
        private byte bcddeviceField;
        
        private string carddataField;

        public string vendorid {
            get {
                return this.vendoridField;
            }
            set {
                this.vendoridField = value;
            }
        }
        
        public string productid {
            get {
                return this.productidField;
            }
            set {
                this.productidField = value;
            }
        }
        
        public byte bcddevice {
            get {
                return this.bcddeviceField;
            }
            set {
                this.bcddeviceField = value;
            }
        }
        
        public string carddata {
            get {
                return this.carddataField;
            }
            set {
                this.carddataField = value;
            }
        }
    }
