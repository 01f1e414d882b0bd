/*
 * Declares XML-serializable data classes for connector and job settings, all in the
 * ConnectorService, JobService and Common XML namespaces. Each property setter stores the value
 * and then raises PropertyChanged with the property's name, so bound views see every assignment.
 * Optional integer elements come in pairs: the value plus a matching Specified flag that
 * XmlSerializer reads to decide whether the element is written at all. Two abstract base classes
 * list their concrete subclasses through XmlInclude, so the serializer can write and read those
 * subclasses in place of the base type.
 */
namespace VelveTia.SolvimexSDK4._0._1.Proxy
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/ConnectorService")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(otherConnectorParameterType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(eFilingParameterType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(saveAsFileParameterType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(eMailParameterType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(iFaxParameterType))]
    public abstract class abstractConnectorParameterType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Backing store for Extension; a null array means no Extension wrapper element is written,
        /// and each array item is serialized as an Entity element in the Common namespace.
        /// </summary>
        private entityType[] extensionField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("Entity", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArray(Order=0)]
        public entityType[] Extension {
            get {
                return this.extensionField;
            }
            // The setter assigns the whole array reference, so later changes to that array's items
            // raise no PropertyChanged event; only replacing the array does.
            set {
                this.extensionField = value;
                // The event is raised on every assignment, even when the new array is the same
                // reference as the old one.
                this.RaisePropertyChanged("Extension");
            }
        }
        
        /// <remarks/>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Shared by every setter here; copying the delegate to a local first means a handler
        /// removed on another thread between the null check and the call cannot cause a
        /// NullReferenceException.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the event field is null and the call is skipped, so setters work
            // the same whether or not anything is listening.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/ConnectorService")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(eMailConnectorType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(eFilingConnectorType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(saveAsFileConnectorType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(otherConnectorType))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(iFaxConnectorType))]
    public abstract class abstractConnectorType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// A null ConnectorId is omitted from the XML rather than written as an empty element,
        /// because the element is not marked nullable.
        /// </summary>
        private string connectorIdField;
        
        /// <summary>
        /// Holds a nested complex element; Order=1 places it after ConnectorId, and XmlSerializer
        /// requires the Order setting to be present on all or none of a type's serialized members.
        /// </summary>
        private basicInfoType basicInfoField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ConnectorId {
            get {
                return this.connectorIdField;
            }
            set {
                this.connectorIdField = value;
                this.RaisePropertyChanged("ConnectorId");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public basicInfoType BasicInfo {
            get {
                return this.basicInfoField;
            }
            set {
                this.basicInfoField = value;
                this.RaisePropertyChanged("BasicInfo");
            }
        }
        
        /// <remarks/>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Identical in pattern to the base class above; each class carries its own copy, so
        /// subclasses raise events only through the class that declares the property.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService")]
    public class zoomType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Reference-typed string, so it needs no Specified flag: null alone suppresses the
        /// element.
        /// </summary>
        private string zoomModeField;
        
        /// <summary>
        /// An int can't be null, so whether it is sent depends on mainMagnificationFieldSpecified,
        /// not on its value; 0 is both the default and a legal value.
        /// </summary>
        private int mainMagnificationField;
        
        /// <summary>
        /// XmlSerializer sets this to true when it reads a MainMagnification element and checks it
        /// before writing one; it is not updated when MainMagnification is assigned.
        /// </summary>
        private bool mainMagnificationFieldSpecified;
        
        private int subMagnificationField;
        
        /// <summary>
        /// Same pairing as for the main magnification: SubMagnification is written only when this
        /// flag is true.
        /// </summary>
        private bool subMagnificationFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ZoomMode {
            get {
                return this.zoomModeField;
            }
            set {
                this.zoomModeField = value;
                this.RaisePropertyChanged("ZoomMode");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int MainMagnification {
            get {
                return this.mainMagnificationField;
            }
            // Assigning a value here does not mark it as present: setting MainMagnification to 150
            // with MainMagnificationSpecified left false writes no element, and only after
            // MainMagnificationSpecified is set true is a MainMagnification element holding 150
            // written.
            set {
                this.mainMagnificationField = value;
                this.RaisePropertyChanged("MainMagnification");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MainMagnificationSpecified {
            get {
                return this.mainMagnificationFieldSpecified;
            }
            // XmlIgnore keeps this flag itself out of the XML; it only steers whether
            // MainMagnification is emitted, yet it still raises its own change notification.
            set {
                this.mainMagnificationFieldSpecified = value;
                this.RaisePropertyChanged("MainMagnificationSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int SubMagnification {
            get {
                return this.subMagnificationField;
            }
            set {
                this.subMagnificationField = value;
                this.RaisePropertyChanged("SubMagnification");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubMagnificationSpecified {
            get {
                return this.subMagnificationFieldSpecified;
            }
            set {
                this.subMagnificationFieldSpecified = value;
                this.RaisePropertyChanged("SubMagnificationSpecified");
            }
        }
        
        /// <remarks/>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises change events for all five zoom properties, including the two Specified flags,
        /// which are XmlIgnore and never reach the XML.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService")]
    public class rGBAdjustmentType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Each colour channel is an int paired with its own Specified flag, so any subset of Red,
        /// Green and Blue can be sent.
        /// </summary>
        private int redField;
        
        /// <summary>
        /// Left false, Red is omitted even if nonzero; after deserialization it is true only when a
        /// Red element was present in the input.
        /// </summary>
        private bool redFieldSpecified;
        
        private int greenField;
        
        private bool greenFieldSpecified;
        
        private int blueField;
        
        private bool blueFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Red {
            get {
                return this.redField;
            }
            // Elements are written in Order 0, 1, 2, that is Red, Green, Blue, skipping any whose
            // flag is false, so a message with only Blue specified contains a single Blue element.
            set {
                this.redField = value;
                this.RaisePropertyChanged("Red");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RedSpecified {
            get {
                return this.redFieldSpecified;
            }
            set {
                this.redFieldSpecified = value;
                this.RaisePropertyChanged("RedSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Green {
            get {
                return this.greenField;
            }
            set {
                this.greenField = value;
                this.RaisePropertyChanged("Green");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GreenSpecified {
            get {
                return this.greenFieldSpecified;
            }
            set {
                this.greenFieldSpecified = value;
                this.RaisePropertyChanged("GreenSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Blue {
            get {
                return this.blueField;
            }
            // The value and the flag are independent fields; a caller that sets Blue must also set
            // BlueSpecified to true for the change to be serialized.
            set {
                this.blueField = value;
                this.RaisePropertyChanged("Blue");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlueSpecified {
            get {
                return this.blueFieldSpecified;
            }
            set {
                this.blueFieldSpecified = value;
                this.RaisePropertyChanged("BlueSpecified");
            }
        }
        
        /// <remarks/>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Callers receive the exact string passed in, such as "GreenSpecified", which matches the
        /// property name for binding lookups.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService")]
    public class outSideEraseType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Enable is a plain bool with no Specified flag, so it is always written, as false when
        /// never assigned.
        /// </summary>
        private bool enableField;
        
        /// <summary>
        /// Unlike Enable, RangeAdjustment can be left out of the XML entirely by keeping
        /// rangeAdjustmentFieldSpecified false.
        /// </summary>
        private int rangeAdjustmentField;
        
        private bool rangeAdjustmentFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
                this.RaisePropertyChanged("Enable");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int RangeAdjustment {
            get {
                return this.rangeAdjustmentField;
            }
            set {
                this.rangeAdjustmentField = value;
                this.RaisePropertyChanged("RangeAdjustment");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RangeAdjustmentSpecified {
            get {
                return this.rangeAdjustmentFieldSpecified;
            }
            // Setting this true with RangeAdjustment never assigned sends an explicit 0 rather
            // than omitting the element.
            set {
                this.rangeAdjustmentFieldSpecified = value;
                this.RaisePropertyChanged("RangeAdjustmentSpecified");
            }
        }
        
        /// <remarks/>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Invoked synchronously on the thread that calls a setter, so handlers run before the
        /// setter returns.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
    public class previewType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Always serialized, since a bool field has no null state and no Specified partner in this
        /// class.
        /// </summary>
        private bool enableField;
        
        /// <summary>
        /// Omitted from the XML while null; an empty string would instead be written as an empty
        /// element.
        /// </summary>
        private string initialPreviewTypeField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
                this.RaisePropertyChanged("Enable");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InitialPreviewType {
            get {
                return this.initialPreviewTypeField;
            }
            set {
                this.initialPreviewTypeField = value;
                this.RaisePropertyChanged("InitialPreviewType");
            }
        }
        
        /// <remarks/>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same null-safe raise as the other classes; previewType sits in the Common namespace but
        /// shares the same notification behaviour.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
