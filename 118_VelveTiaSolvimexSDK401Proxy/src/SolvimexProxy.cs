namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService")]
    public class eraseParameterType : abstractJobParameterType {
        
        private string duplexModeField;
        
        private string cassetteField;
        
        private string exitTrayField;
        
        private int setsField;
        
        private bool setsFieldSpecified;
        
        private paperInformationType outputField;
        
        private int pagesField;
        
        private bool pagesFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DuplexMode {
            get {
                return this.duplexModeField;
            }
            set {
                this.duplexModeField = value;
                this.RaisePropertyChanged("DuplexMode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Cassette {
            get {
                return this.cassetteField;
            }
            set {
                this.cassetteField = value;
                this.RaisePropertyChanged("Cassette");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ExitTray {
            get {
                return this.exitTrayField;
            }
            set {
                this.exitTrayField = value;
                this.RaisePropertyChanged("ExitTray");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int Sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("Sets");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SetsSpecified {
            get {
                return this.setsFieldSpecified;
            }
            set {
                this.setsFieldSpecified = value;
                this.RaisePropertyChanged("SetsSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public paperInformationType Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
                this.RaisePropertyChanged("Output");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Pages {
            get {
                return this.pagesField;
            }
            set {
                this.pagesField = value;
                this.RaisePropertyChanged("Pages");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagesSpecified {
            get {
                return this.pagesFieldSpecified;
            }
            set {
                this.pagesFieldSpecified = value;
                this.RaisePropertyChanged("PagesSpecified");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService")]
    public class copyParameterType : abstractJobParameterType {
        
        private string colorModeField;
        
        private string originalModeField;
        
        private exposureType exposureField;
        
        private zoomType zoomField;
        
        private originalSizeType originalSizeField;
        
        private paperInformationType outputField;
        
        private finishingOptionType finishingOptionField;
        
        private int setsField;
        
        private bool setsFieldSpecified;
        
        private string cassetteField;
        
        private string duplexModeField;
        
        private string exitTrayField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ColorMode {
            get {
                return this.colorModeField;
            }
            set {
                this.colorModeField = value;
                this.RaisePropertyChanged("ColorMode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OriginalMode {
            get {
                return this.originalModeField;
            }
            set {
                this.originalModeField = value;
                this.RaisePropertyChanged("OriginalMode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public exposureType Exposure {
            get {
                return this.exposureField;
            }
            set {
                this.exposureField = value;
                this.RaisePropertyChanged("Exposure");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public zoomType Zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
                this.RaisePropertyChanged("Zoom");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public originalSizeType OriginalSize {
            get {
                return this.originalSizeField;
            }
            set {
                this.originalSizeField = value;
                this.RaisePropertyChanged("OriginalSize");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public paperInformationType Output {
            get {
                return this.outputField;
            }
            set {
                this.outputField = value;
                this.RaisePropertyChanged("Output");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public finishingOptionType FinishingOption {
            get {
                return this.finishingOptionField;
            }
            set {
                this.finishingOptionField = value;
                this.RaisePropertyChanged("FinishingOption");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int Sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("Sets");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SetsSpecified {
            get {
                return this.setsFieldSpecified;
            }
            set {
                this.setsFieldSpecified = value;
                this.RaisePropertyChanged("SetsSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Cassette {
            get {
                return this.cassetteField;
            }
            set {
                this.cassetteField = value;
                this.RaisePropertyChanged("Cassette");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string DuplexMode {
            get {
                return this.duplexModeField;
            }
            set {
                this.duplexModeField = value;
                this.RaisePropertyChanged("DuplexMode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ExitTray {
            get {
                return this.exitTrayField;
            }
            set {
                this.exitTrayField = value;
                this.RaisePropertyChanged("ExitTray");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService")]
    public class scanParameterType : abstractJobParameterType {
        
        private commonScanType commonScanField;
        
        private string resolutionField;
        
        private string originalModeField;
        
        private exposureType exposureField;
        
        private int backgroundAdjustmentField;
        
        private bool backgroundAdjustmentFieldSpecified;
        
        private originalSizeType originalSizeField;
        
        private outSideEraseType outSideEraseField;
        
        private int contrastField;
        
        private bool contrastFieldSpecified;
        
        private int sharpnessField;
        
        private bool sharpnessFieldSpecified;
        
        private int saturationField;
        
        private bool saturationFieldSpecified;
        
        private rGBAdjustmentType rGBAdjustmentField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public commonScanType CommonScan {
            get {
                return this.commonScanField;
            }
            set {
                this.commonScanField = value;
                this.RaisePropertyChanged("CommonScan");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
                this.RaisePropertyChanged("Resolution");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OriginalMode {
            get {
                return this.originalModeField;
            }
            set {
                this.originalModeField = value;
                this.RaisePropertyChanged("OriginalMode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public exposureType Exposure {
            get {
                return this.exposureField;
            }
            set {
                this.exposureField = value;
                this.RaisePropertyChanged("Exposure");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int BackgroundAdjustment {
            get {
                return this.backgroundAdjustmentField;
            }
            set {
                this.backgroundAdjustmentField = value;
                this.RaisePropertyChanged("BackgroundAdjustment");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackgroundAdjustmentSpecified {
            get {
                return this.backgroundAdjustmentFieldSpecified;
            }
            set {
                this.backgroundAdjustmentFieldSpecified = value;
                this.RaisePropertyChanged("BackgroundAdjustmentSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public originalSizeType OriginalSize {
            get {
                return this.originalSizeField;
            }
            set {
                this.originalSizeField = value;
                this.RaisePropertyChanged("OriginalSize");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public outSideEraseType OutSideErase {
            get {
                return this.outSideEraseField;
            }
            set {
                this.outSideEraseField = value;
                this.RaisePropertyChanged("OutSideErase");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int Contrast {
            get {
                return this.contrastField;
            }
            set {
                this.contrastField = value;
                this.RaisePropertyChanged("Contrast");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContrastSpecified {
            get {
                return this.contrastFieldSpecified;
            }
            set {
                this.contrastFieldSpecified = value;
                this.RaisePropertyChanged("ContrastSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int Sharpness {
            get {
                return this.sharpnessField;
            }
            set {
                this.sharpnessField = value;
                this.RaisePropertyChanged("Sharpness");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SharpnessSpecified {
            get {
                return this.sharpnessFieldSpecified;
            }
            set {
                this.sharpnessFieldSpecified = value;
                this.RaisePropertyChanged("SharpnessSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int Saturation {
            get {
                return this.saturationField;
            }
            set {
                this.saturationField = value;
                this.RaisePropertyChanged("Saturation");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SaturationSpecified {
            get {
                return this.saturationFieldSpecified;
            }
            set {
                this.saturationFieldSpecified = value;
                this.RaisePropertyChanged("SaturationSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public rGBAdjustmentType RGBAdjustment {
            get {
                return this.rGBAdjustmentField;
            }
            set {
                this.rGBAdjustmentField = value;
                this.RaisePropertyChanged("RGBAdjustment");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService")]
    public class faxParameterType : abstractJobParameterType {
        
        private commonFaxType commonFaxField;
        
        private faxDestinationType faxDestinationField;
        
        private originalSizeType originalSizeField;
        
        private string lineField;
        
        private bool qualityTransmitField;
        
        private bool qualityTransmitFieldSpecified;
        
        private mailBoxTransmissionType mailBoxTransmissionField;
        
        private pollingType pollingField;
        
        private string delayedTransmitField;
        
        private bool priorityTransmitField;
        
        private bool priorityTransmitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public commonFaxType CommonFax {
            get {
                return this.commonFaxField;
            }
            set {
                this.commonFaxField = value;
                this.RaisePropertyChanged("CommonFax");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public faxDestinationType FaxDestination {
            get {
                return this.faxDestinationField;
            }
            set {
                this.faxDestinationField = value;
                this.RaisePropertyChanged("FaxDestination");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public originalSizeType OriginalSize {
            get {
                return this.originalSizeField;
            }
            set {
                this.originalSizeField = value;
                this.RaisePropertyChanged("OriginalSize");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                this.RaisePropertyChanged("Line");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool QualityTransmit {
            get {
                return this.qualityTransmitField;
            }
            set {
                this.qualityTransmitField = value;
                this.RaisePropertyChanged("QualityTransmit");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QualityTransmitSpecified {
            get {
                return this.qualityTransmitFieldSpecified;
            }
            set {
                this.qualityTransmitFieldSpecified = value;
                this.RaisePropertyChanged("QualityTransmitSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public mailBoxTransmissionType MailBoxTransmission {
            get {
                return this.mailBoxTransmissionField;
            }
            set {
                this.mailBoxTransmissionField = value;
                this.RaisePropertyChanged("MailBoxTransmission");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public pollingType Polling {
            get {
                return this.pollingField;
            }
            set {
                this.pollingField = value;
                this.RaisePropertyChanged("Polling");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=7)]
        public string DelayedTransmit {
            get {
                return this.delayedTransmitField;
            }
            set {
                this.delayedTransmitField = value;
                this.RaisePropertyChanged("DelayedTransmit");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool PriorityTransmit {
            get {
                return this.priorityTransmitField;
            }
            set {
                this.priorityTransmitField = value;
                this.RaisePropertyChanged("PriorityTransmit");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PriorityTransmitSpecified {
            get {
                return this.priorityTransmitFieldSpecified;
            }
            set {
                this.priorityTransmitFieldSpecified = value;
                this.RaisePropertyChanged("PriorityTransmitSpecified");
            }
        }
    }
} // namespace VelveTia.SolvimexSDK4._0._1.Proxy
