namespace VelveTia.SolvimexSDK4._0._1.EventService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(applicationLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(connectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(generalConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mailConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eFilingConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(saveAsFileConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eraseLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(copyLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(printLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxSentLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxReceptionLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(jobLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(scanLogEntryType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class workflowInfoLogEntryType : operationLogEntryType {
        
        private string workflowIdField;
        
        private string workflowNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string WorkflowId {
            get {
                return this.workflowIdField;
            }
            set {
                this.workflowIdField = value;
                this.RaisePropertyChanged("WorkflowId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WorkflowName {
            get {
                return this.workflowNameField;
            }
            set {
                this.workflowNameField = value;
                this.RaisePropertyChanged("WorkflowName");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class applicationLogEntryType : workflowInfoLogEntryType {
        
        private string applicationNameField;
        
        private nameValueType[] parameterField;
        
        private string levelField;
        
        private string messageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
                this.RaisePropertyChanged("ApplicationName");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Parameter", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public nameValueType[] Parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
                this.RaisePropertyChanged("Parameter");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("Level");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("Message");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mailConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eFilingConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(generalConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(saveAsFileConnectorLogEntryType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class connectorLogEntryType : workflowInfoLogEntryType {
        
        private string documentNameField;
        
        private string documentSizeField;
        
        private string documentFormatField;
        
        private string colorModeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DocumentName {
            get {
                return this.documentNameField;
            }
            set {
                this.documentNameField = value;
                this.RaisePropertyChanged("DocumentName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DocumentSize {
            get {
                return this.documentSizeField;
            }
            set {
                this.documentSizeField = value;
                this.RaisePropertyChanged("DocumentSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string DocumentFormat {
            get {
                return this.documentFormatField;
            }
            set {
                this.documentFormatField = value;
                this.RaisePropertyChanged("DocumentFormat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ColorMode {
            get {
                return this.colorModeField;
            }
            set {
                this.colorModeField = value;
                this.RaisePropertyChanged("ColorMode");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class generalConnectorLogEntryType : connectorLogEntryType {
        
        private string connectorNameField;
        
        private nameValueType[] parameterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ConnectorName {
            get {
                return this.connectorNameField;
            }
            set {
                this.connectorNameField = value;
                this.RaisePropertyChanged("ConnectorName");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Parameter", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public nameValueType[] Parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
                this.RaisePropertyChanged("Parameter");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class mailConnectorLogEntryType : connectorLogEntryType {
        
        private string[] destinationEmailAddressListField;
        
        private string fromField;
        
        private string[] carbonCopyEmailAddressListField;
        
        private string[] bCCEmailAddressListField;
        
        private string typeField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] DestinationEmailAddressList {
            get {
                return this.destinationEmailAddressListField;
            }
            set {
                this.destinationEmailAddressListField = value;
                this.RaisePropertyChanged("DestinationEmailAddressList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
                this.RaisePropertyChanged("From");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] CarbonCopyEmailAddressList {
            get {
                return this.carbonCopyEmailAddressListField;
            }
            set {
                this.carbonCopyEmailAddressListField = value;
                this.RaisePropertyChanged("CarbonCopyEmailAddressList");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] BCCEmailAddressList {
            get {
                return this.bCCEmailAddressListField;
            }
            set {
                this.bCCEmailAddressListField = value;
                this.RaisePropertyChanged("BCCEmailAddressList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class eFilingConnectorLogEntryType : connectorLogEntryType {
        
        private string boxNumberField;
        
        private string pathField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BoxNumber {
            get {
                return this.boxNumberField;
            }
            set {
                this.boxNumberField = value;
                this.RaisePropertyChanged("BoxNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
                this.RaisePropertyChanged("Path");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class saveAsFileConnectorLogEntryType : connectorLogEntryType {
        
        private string destinationTypeField;
        
        private string pathField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DestinationType {
            get {
                return this.destinationTypeField;
            }
            set {
                this.destinationTypeField = value;
                this.RaisePropertyChanged("DestinationType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
                this.RaisePropertyChanged("Path");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(printLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(copyLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxReceptionLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxSentLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eraseLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(scanLogEntryType))]
    public partial class jobLogEntryType : workflowInfoLogEntryType {
        
        private string[] originalSizeField;
        
        private int originalPagesField;
        
        private bool originalPagesFieldSpecified;
        
        private string[] colorModeField;
        
        private string originalModeField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] OriginalSize {
            get {
                return this.originalSizeField;
            }
            set {
                this.originalSizeField = value;
                this.RaisePropertyChanged("OriginalSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int OriginalPages {
            get {
                return this.originalPagesField;
            }
            set {
                this.originalPagesField = value;
                this.RaisePropertyChanged("OriginalPages");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalPagesSpecified {
            get {
                return this.originalPagesFieldSpecified;
            }
            set {
                this.originalPagesFieldSpecified = value;
                this.RaisePropertyChanged("OriginalPagesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] ColorMode {
            get {
                return this.colorModeField;
            }
            set {
                this.colorModeField = value;
                this.RaisePropertyChanged("ColorMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string OriginalMode {
            get {
                return this.originalModeField;
            }
            set {
                this.originalModeField = value;
                this.RaisePropertyChanged("OriginalMode");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class eraseLogEntryType : jobLogEntryType {
        
        private string[] paperTypeField;
        
        private string[] paperSizeField;
        
        private int setsField;
        
        private string[] duplexModeField;
        
        private string catchTrayField;
        
        private int erasedPagesField;
        
        private int totalPapersField;
        
        private eraseCountType[] eraseCountListField;
        
        private string jobTypeField;
        
        private string reuseCountField;
        
        private string rejectCountField;
        
        private string paperSizeCountField;
        
        private string tooMuchTonerCountField;
        
        private string tooMuchReuseCountField;
        
        private string damagedPaperCountField;
        
        private string notEcoPrintCountField;
        
        private string forceRejectCountField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperType {
            get {
                return this.paperTypeField;
            }
            set {
                this.paperTypeField = value;
                this.RaisePropertyChanged("PaperType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperSize {
            get {
                return this.paperSizeField;
            }
            set {
                this.paperSizeField = value;
                this.RaisePropertyChanged("PaperSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("Sets");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] DuplexMode {
            get {
                return this.duplexModeField;
            }
            set {
                this.duplexModeField = value;
                this.RaisePropertyChanged("DuplexMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CatchTray {
            get {
                return this.catchTrayField;
            }
            set {
                this.catchTrayField = value;
                this.RaisePropertyChanged("CatchTray");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int ErasedPages {
            get {
                return this.erasedPagesField;
            }
            set {
                this.erasedPagesField = value;
                this.RaisePropertyChanged("ErasedPages");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int TotalPapers {
            get {
                return this.totalPapersField;
            }
            set {
                this.totalPapersField = value;
                this.RaisePropertyChanged("TotalPapers");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("EraseCount", IsNullable=false)]
        public eraseCountType[] EraseCountList {
            get {
                return this.eraseCountListField;
            }
            set {
                this.eraseCountListField = value;
                this.RaisePropertyChanged("EraseCountList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string JobType {
            get {
                return this.jobTypeField;
            }
            set {
                this.jobTypeField = value;
                this.RaisePropertyChanged("JobType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=9)]
        public string ReuseCount {
            get {
                return this.reuseCountField;
            }
            set {
                this.reuseCountField = value;
                this.RaisePropertyChanged("ReuseCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=10)]
        public string RejectCount {
            get {
                return this.rejectCountField;
            }
            set {
                this.rejectCountField = value;
                this.RaisePropertyChanged("RejectCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=11)]
        public string PaperSizeCount {
            get {
                return this.paperSizeCountField;
            }
            set {
                this.paperSizeCountField = value;
                this.RaisePropertyChanged("PaperSizeCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=12)]
        public string TooMuchTonerCount {
            get {
                return this.tooMuchTonerCountField;
            }
            set {
                this.tooMuchTonerCountField = value;
                this.RaisePropertyChanged("TooMuchTonerCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=13)]
        public string TooMuchReuseCount {
            get {
                return this.tooMuchReuseCountField;
            }
            set {
                this.tooMuchReuseCountField = value;
                this.RaisePropertyChanged("TooMuchReuseCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=14)]
        public string DamagedPaperCount {
            get {
                return this.damagedPaperCountField;
            }
            set {
                this.damagedPaperCountField = value;
                this.RaisePropertyChanged("DamagedPaperCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=15)]
        public string NotEcoPrintCount {
            get {
                return this.notEcoPrintCountField;
            }
            set {
                this.notEcoPrintCountField = value;
                this.RaisePropertyChanged("NotEcoPrintCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=16)]
        public string ForceRejectCount {
            get {
                return this.forceRejectCountField;
            }
            set {
                this.forceRejectCountField = value;
                this.RaisePropertyChanged("ForceRejectCount");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxReceptionLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxSentLogEntryType))]
    public partial class faxLogEntryType : jobLogEntryType {
        
        private int numberField;
        
        private int receptionNumberField;
        
        private string durationField;
        
        private int outputPagesField;
        
        private bool outputPagesFieldSpecified;
        
        private string communicationModeField;
        
        private int speedField;
        
        private string resolutionField;
        
        private string compressionModeField;
        
        private string faxTypeField;
        
        private string lineField;
        
        private string fCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
                this.RaisePropertyChanged("Number");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int ReceptionNumber {
            get {
                return this.receptionNumberField;
            }
            set {
                this.receptionNumberField = value;
                this.RaisePropertyChanged("ReceptionNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
                this.RaisePropertyChanged("Duration");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int OutputPages {
            get {
                return this.outputPagesField;
            }
            set {
                this.outputPagesField = value;
                this.RaisePropertyChanged("OutputPages");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutputPagesSpecified {
            get {
                return this.outputPagesFieldSpecified;
            }
            set {
                this.outputPagesFieldSpecified = value;
                this.RaisePropertyChanged("OutputPagesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CommunicationMode {
            get {
                return this.communicationModeField;
            }
            set {
                this.communicationModeField = value;
                this.RaisePropertyChanged("CommunicationMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
                this.RaisePropertyChanged("Speed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
                this.RaisePropertyChanged("Resolution");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string CompressionMode {
            get {
                return this.compressionModeField;
            }
            set {
                this.compressionModeField = value;
                this.RaisePropertyChanged("CompressionMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string FaxType {
            get {
                return this.faxTypeField;
            }
            set {
                this.faxTypeField = value;
                this.RaisePropertyChanged("FaxType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                this.RaisePropertyChanged("Line");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string FCode {
            get {
                return this.fCodeField;
            }
            set {
                this.fCodeField = value;
                this.RaisePropertyChanged("FCode");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class faxSentLogEntryType : faxLogEntryType {
        
        private string toField;
        
        private string ccField;
        
        private string bCCField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
                this.RaisePropertyChanged("To");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CC {
            get {
                return this.ccField;
            }
            set {
                this.ccField = value;
                this.RaisePropertyChanged("CC");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string BCC {
            get {
                return this.bCCField;
            }
            set {
                this.bCCField = value;
                this.RaisePropertyChanged("BCC");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class faxReceptionLogEntryType : faxLogEntryType {
        
        private string fromField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
                this.RaisePropertyChanged("From");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(printLogEntryType))]
    public partial class copyLogEntryType : jobLogEntryType {
        
        private string[] paperTypeField;
        
        private string[] paperSizeField;
        
        private int setsField;
        
        private string[] outputLayoutField;
        
        private string[] duplexModeField;
        
        private annotationType annotatonField;
        
        private string catchTrayField;
        
        private finishingOptionType finishingOptionField;
        
        private int printedPagesField;
        
        private int totalPapersField;
        
        private printCountListType printCountListField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperType {
            get {
                return this.paperTypeField;
            }
            set {
                this.paperTypeField = value;
                this.RaisePropertyChanged("PaperType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperSize {
            get {
                return this.paperSizeField;
            }
            set {
                this.paperSizeField = value;
                this.RaisePropertyChanged("PaperSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("Sets");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] OutputLayout {
            get {
                return this.outputLayoutField;
            }
            set {
                this.outputLayoutField = value;
                this.RaisePropertyChanged("OutputLayout");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] DuplexMode {
            get {
                return this.duplexModeField;
            }
            set {
                this.duplexModeField = value;
                this.RaisePropertyChanged("DuplexMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public annotationType Annotaton {
            get {
                return this.annotatonField;
            }
            set {
                this.annotatonField = value;
                this.RaisePropertyChanged("Annotaton");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CatchTray {
            get {
                return this.catchTrayField;
            }
            set {
                this.catchTrayField = value;
                this.RaisePropertyChanged("CatchTray");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public finishingOptionType FinishingOption {
            get {
                return this.finishingOptionField;
            }
            set {
                this.finishingOptionField = value;
                this.RaisePropertyChanged("FinishingOption");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int PrintedPages {
            get {
                return this.printedPagesField;
            }
            set {
                this.printedPagesField = value;
                this.RaisePropertyChanged("PrintedPages");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int TotalPapers {
            get {
                return this.totalPapersField;
            }
            set {
                this.totalPapersField = value;
                this.RaisePropertyChanged("TotalPapers");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public printCountListType PrintCountList {
            get {
                return this.printCountListField;
            }
            set {
                this.printCountListField = value;
                this.RaisePropertyChanged("PrintCountList");
            }
        }
    }
    ;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class printLogEntryType : copyLogEntryType {
        
        private string jobTypeField;
        
        private string printTypeField;
        
        private string documentNameField;
        
        private bool tonerSaveField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string JobType {
            get {
                return this.jobTypeField;
            }
            set {
                this.jobTypeField = value;
                this.RaisePropertyChanged("JobType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PrintType {
            get {
                return this.printTypeField;
            }
            set {
                this.printTypeField = value;
                this.RaisePropertyChanged("PrintType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string DocumentName {
            get {
                return this.documentNameField;
            }
            set {
                this.documentNameField = value;
                this.RaisePropertyChanged("DocumentName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool TonerSave {
            get {
                return this.tonerSaveField;
            }
            set {
                this.tonerSaveField = value;
                this.RaisePropertyChanged("TonerSave");
            }
        }
    }
}
