#pragma warning disable 1591

namespace Mps.Client.Mfp.Obrefen.Utils.Schemata {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.obrefen.com/enterprise/eipjobmodel/1")]
    public partial class PrintJobTicketJobProcessingOutput {
        
        private CTFinishings finishingsField;
        
        private string colorEffectsTypeField;
        
        private string sheetCollateField;
        
        private string copiesField;
        
        private string sidesField;
        
        private object itemField;

		/// <remarks/>
		public CTFinishings Finishings {
            get {
                return this.finishingsField;
            }
            set {
                this.finishingsField = value;
            }
        }

		/// <remarks/>
		public string ColorEffectsType {
            get {
                return this.colorEffectsTypeField;
            }
            set {
                this.colorEffectsTypeField = value;
            }
        }

		/// <remarks/>
		public string SheetCollate {
            get {
                return this.sheetCollateField;
            }
            set {
                this.sheetCollateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }

		/// <remarks/>
		public string Sides {
            get {
                return this.sidesField;
            }
            set {
                this.sidesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InputTraysCol", typeof(CTInputTraysCol))]
        [System.Xml.Serialization.XmlElementAttribute("MediaCol", typeof(CTMediaCol))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}

#pragma warning restore 1591
