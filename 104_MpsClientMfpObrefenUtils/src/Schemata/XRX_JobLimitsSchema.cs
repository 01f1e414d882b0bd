#pragma warning disable 1591

namespace Mps.Client.Mfp.Obrefen.Utils.Schemata {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/JobLimits/1")]
    [System.Xml.Serialization.XmlRootAttribute("schemaVersion", Namespace="http://www.obrefen.com/webservices/JobLimits/1", IsNullable=false)]
    public partial class schemaVersion1 {
        
        private short majorVersionField;
        
        private short minorVersionField;
        
        private short revisionField;

		/// <remarks/>
		public schemaVersion1() {
            this.majorVersionField = 1;
            this.minorVersionField = 2;
            this.revisionField = 0;
        }
        
        /// <remarks/>
        public short MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }

		/// <remarks/>
		public short MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }

		/// <remarks/>
		public short Revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/JobLimits/1")]
    [System.Xml.Serialization.XmlRootAttribute("InformationalScreenInfo", Namespace="http://www.obrefen.com/webservices/JobLimits/1", IsNullable=false)]
    public partial class InformationalScreenInfo1 {
        
        private string informationScreenTitleTextField;
        
        private string informationScreenBodyTextField;

		/// <remarks/>
		public string InformationScreenTitleText {
            get {
                return this.informationScreenTitleTextField;
            }
            set {
                this.informationScreenTitleTextField = value;
            }
        }

		/// <remarks/>
		public string InformationScreenBodyText {
            get {
                return this.informationScreenBodyTextField;
            }
            set {
                this.informationScreenBodyTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/JobLimits/1")]
    [System.Xml.Serialization.XmlRootAttribute("ConfirmationScreenInfo", Namespace="http://www.obrefen.com/webservices/JobLimits/1", IsNullable=false)]
    public partial class ConfirmationScreenInfo1 {
        
        private string confirmationScreenTitleTextField;
        
        private string confirmationScreenBodyTextField;

		/// <remarks/>
		public string ConfirmationScreenTitleText {
            get {
                return this.confirmationScreenTitleTextField;
            }
            set {
                this.confirmationScreenTitleTextField = value;
            }
        }

		/// <remarks/>
		public string ConfirmationScreenBodyText {
            get {
                return this.confirmationScreenBodyTextField;
            }
            set {
                this.confirmationScreenBodyTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/JobLimits/1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/JobLimits/1", IsNullable=false)]
    public partial class JobApprovalUpdateRequestPayload {
        
        private schemaVersion1 schemaVersionField;
        
        private string proceedStateField;
        
        private CTJobIdentifier jobIdentifierField;
        
        private string jobTypeField;
        
        private string jobToken_Char16Field;
        
        private InformationalScreenInfo1 informationalScreenInfoField;
        
        private bool generateInfoScreenField;
        
        private bool generateInfoScreenFieldSpecified;
        
        private ConfirmationScreenInfo1 confirmationScreenInfoField;

		/// <remarks/>
		public JobApprovalUpdateRequestPayload() {
            this.generateInfoScreenField = true;
        }

		/// <remarks/>
		public schemaVersion1 schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }

		/// <remarks/>
		public string ProceedState {
            get {
                return this.proceedStateField;
            }
            set {
                this.proceedStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
        public CTJobIdentifier JobIdentifier {
            get {
                return this.jobIdentifierField;
            }
            set {
                this.jobIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
        public string JobType {
            get {
                return this.jobTypeField;
            }
            set {
                this.jobTypeField = value;
            }
        }

		/// <remarks/>
		public string JobToken_Char16 {
            get {
                return this.jobToken_Char16Field;
            }
            set {
                this.jobToken_Char16Field = value;
            }
        }

		/// <remarks/>
		public InformationalScreenInfo1 InformationalScreenInfo {
            get {
                return this.informationalScreenInfoField;
            }
            set {
                this.informationalScreenInfoField = value;
            }
        }

		/// <remarks/>
		public bool GenerateInfoScreen {
            get {
                return this.generateInfoScreenField;
            }
            set {
                this.generateInfoScreenField = value;
            }
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GenerateInfoScreenSpecified {
            get {
                return this.generateInfoScreenFieldSpecified;
            }
            set {
                this.generateInfoScreenFieldSpecified = value;
            }
        }

		/// <remarks/>
		public ConfirmationScreenInfo1 ConfirmationScreenInfo {
            get {
                return this.confirmationScreenInfoField;
            }
            set {
                this.confirmationScreenInfoField = value;
            }
        }
    }
}

#pragma warning restore 1591
