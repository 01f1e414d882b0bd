/*
 * Defines the XML message bodies for a service that manages project codes: creating one, listing
 * them, changing several at once and deleting one by its code. Each class is a plain data holder
 * mapped to elements in one shared namespace, so an XML serializer turns instances into message
 * bodies and back. The requests carry a projectCodeInfoType, an array of
 * projectCodeSettingInfoType or a bare code string. The get response carries a list of
 * projectCodeInfoType, and the create, set and delete responses each wrap a single Result value.
 * Every setter stores its value and then raises PropertyChanged with the property's name, even
 * when the new value equals the old one.
 */
namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    /// <summary>
    /// Request body for creating one project code; AnonymousType=true marks its schema type as
    /// defined inline under its element rather than as a separate named type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class createProjectCodeInfo : object, global::System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Stays null until assigned; a null value is left out of the XML rather than written as an
        /// empty element.
        /// </summary>
        private projectCodeInfoType projectCodeInfoField;

        /// <summary>
        /// Order=0 makes this the first child element; once any member of a class uses Order,
        /// XmlSerializer requires every serialized member of that class to carry one.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public projectCodeInfoType ProjectCodeInfo {
            get {
                return this.projectCodeInfoField;
            }
            set {
                this.projectCodeInfoField = value;
                // The event fires after the field is written, so handlers that read the property
                // see the new value; with no equality check, assigning the same object again still
                // notifies.
                this.RaisePropertyChanged("ProjectCodeInfo");
            }
        }

        /// <summary>
        /// Null while nobody subscribes, which RaisePropertyChanged allows for.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Named schema type describing one project as an ID, a code and a name; create requests, list
    /// entries and setting entries all reuse it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class projectCodeInfoType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// As an int it defaults to 0 and cannot be null, so whether it is written depends on
        /// projectIDFieldSpecified rather than on its value.
        /// </summary>
        private int projectIDField;
        
        private bool projectIDFieldSpecified;
        
        private string projectCodeField;
        
        private string projectNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ProjectID {
            get {
                return this.projectIDField;
            }
            set {
                this.projectIDField = value;
                this.RaisePropertyChanged("ProjectID");
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; by XmlSerializer's naming rule,
        /// ProjectIDSpecified decides whether ProjectID is written and is set to true when the
        /// element is read. Assigning ProjectID leaves this flag unchanged, so callers set both.
        /// Example: ProjectID = 5 with ProjectIDSpecified false sends no ProjectID element at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProjectIDSpecified {
            get {
                return this.projectIDFieldSpecified;
            }
            set {
                this.projectIDFieldSpecified = value;
                this.RaisePropertyChanged("ProjectIDSpecified");
            }
        }
        
        /// <summary>
        /// Order=1 places this after ProjectID; a null string is omitted rather than sent empty.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ProjectCode {
            get {
                return this.projectCodeField;
            }
            set {
                this.projectCodeField = value;
                this.RaisePropertyChanged("ProjectCode");
            }
        }
        
        /// <summary>
        /// Order=2 makes this the last element, after ProjectCode.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ProjectName {
            get {
                return this.projectNameField;
            }
            set {
                this.projectNameField = value;
                this.RaisePropertyChanged("ProjectName");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the same copy-then-invoke step as the other classes here, so a concurrent
        /// unsubscribe is harmless.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Response to the create request; it holds only the outcome in Result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    public class createProjectCodeInfoResponse : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Null until the deserializer fills it from a Result element or code assigns it.
        /// </summary>
        private operationResultType resultField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public operationResultType Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Response to a list request, holding every returned project in ProjectCodeList.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    public class getProjectCodeInfoResponse : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private projectCodeInfoType[] projectCodeListField;

        /// <summary>
        /// XmlArray wraps the items in one ProjectCodeList element, and XmlArrayItem names each
        /// child ProjectCodeInfo. Example: two entries serialize as one ProjectCodeList element
        /// holding two ProjectCodeInfo elements. If the wrapper element is missing on read, the
        /// property stays null, so callers check for null before iterating. IsNullable=false means
        /// null entries are not written with xsi:nil.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ProjectCodeInfo", IsNullable=false)]
        public projectCodeInfoType[] ProjectCodeList {
            get {
                return this.projectCodeListField;
            }
            set {
                this.projectCodeListField = value;
                this.RaisePropertyChanged("ProjectCodeList");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Request that changes several projects in one call, with one entry per project in
    /// ProjectCodeSettingList.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    public class setProjectCodeInfo : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private projectCodeSettingInfoType[] projectCodeSettingListField;

        /// <summary>
        /// Items are written as ProjectCodeSettingInfo children inside a single
        /// ProjectCodeSettingList wrapper, in array order; a null array leaves the wrapper out.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ProjectCodeSettingInfo", IsNullable=false)]
        public projectCodeSettingInfoType[] ProjectCodeSettingList {
            get {
                return this.projectCodeSettingListField;
            }
            set {
                this.projectCodeSettingListField = value;
                this.RaisePropertyChanged("ProjectCodeSettingList");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// One change entry: it pairs a project description with an optional replacement ID, serialized
    /// in that order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    public class projectCodeSettingInfoType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Written as a nested ProjectCodeInfo element that carries its own ID, code and name, with
        /// its own Specified flag for the ID.
        /// </summary>
        private projectCodeInfoType projectCodeInfoField;
        
        /// <summary>
        /// Defaults to 0; it reaches the XML only when newProjectIDFieldSpecified is true.
        /// </summary>
        private int newProjectIDField;
        
        private bool newProjectIDFieldSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public projectCodeInfoType ProjectCodeInfo {
            get {
                return this.projectCodeInfoField;
            }
            set {
                this.projectCodeInfoField = value;
                this.RaisePropertyChanged("ProjectCodeInfo");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int NewProjectID {
            get {
                return this.newProjectIDField;
            }
            set {
                this.newProjectIDField = value;
                this.RaisePropertyChanged("NewProjectID");
            }
        }
        
        /// <summary>
        /// Works like ProjectIDSpecified: it is not serialized itself and gates NewProjectID.
        /// Example: leaving it false sends only ProjectCodeInfo, so the entry carries no new ID
        /// even if NewProjectID holds 7.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NewProjectIDSpecified {
            get {
                return this.newProjectIDFieldSpecified;
            }
            set {
                this.newProjectIDFieldSpecified = value;
                this.RaisePropertyChanged("NewProjectIDSpecified");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Response to the set request, shaped like the create and delete responses, with one Result
    /// element.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    public class setProjectCodeInfoResponse : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Filled from the Result element on read; an absent element leaves it null.
        /// </summary>
        private operationResultType resultField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public operationResultType Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Request that names the project to delete by its code string only, with no ID field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    public class deleteProjectCodeInfo : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// A null value leaves the ProjectCode element out of the request entirely.
        /// </summary>
        private string projectCodeField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProjectCode {
            get {
                return this.projectCodeField;
            }
            set {
                this.projectCodeField = value;
                this.RaisePropertyChanged("ProjectCode");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Response to the delete request, again carrying only Result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.solvimextec.co.jp/e-STUDIO/UserService")]
    public class deleteProjectCodeInfoResponse : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private operationResultType resultField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public operationResultType Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same copy-then-invoke pattern, so notification with no subscribers does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
