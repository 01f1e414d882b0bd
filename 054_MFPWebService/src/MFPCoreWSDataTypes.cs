using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;
using System.Web.Services.Protocols;
using System.Web.Services;

namespace MFPWebService
{
    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [XmlRoot("Security", Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", IsNullable = false)]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class SECURITY_SOAPHEADER_TYPE : System.Web.Services.Protocols.SoapHeader
    {

        private string licensekeyField;

        private CREDENTIALS_TYPE credentialsField;

        [XmlElement("license-key")]
        public string licensekey
        {
            get
            {
                return this.licensekeyField;
            }
            set
            {
                this.licensekeyField = value;
            }
        }

        public CREDENTIALS_TYPE Credentials
        {
            get
            {
                return this.credentialsField;
            }
            set
            {
                this.credentialsField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CREDENTIALS_TYPE))]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class CREDENTIALS_BASE_TYPE
    {

        private string accountidField;

        [XmlElement("account-id", IsNullable = true)]
        public string accountid
        {
            get
            {
                return this.accountidField;
            }
            set
            {
                this.accountidField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class CREDENTIALS_TYPE : CREDENTIALS_BASE_TYPE
    {

        private string datatypeField;

        private OPAQUE_DATA_TYPE metadataField;

        [XmlElement("data-type")]
        public string datatype
        {
            get
            {
                return this.datatypeField;
            }
            set
            {
                this.datatypeField = value;
            }
        }

        public OPAQUE_DATA_TYPE metadata
        {
            get
            {
                return this.metadataField;
            }
            set
            {
                this.metadataField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class OPAQUE_DATA_TYPE
    {

        private System.Xml.XmlElement[] anyField;

        private System.Xml.XmlAttribute[] anyAttrField;

        [XmlAnyElement()]
        public System.Xml.XmlElement[] Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
            }
        }

        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr
        {
            get
            {
                return this.anyAttrField;
            }
            set
            {
                this.anyAttrField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class CONFIGURATION_TYPE
    {

        private PROPERTY_TYPE[] hardwareField;

        private PROPERTY_TYPE[] softwareField;

        [XmlArrayItem("property", IsNullable = false)]
        public PROPERTY_TYPE[] hardware
        {
            get
            {
                return this.hardwareField;
            }
            set
            {
                this.hardwareField = value;
            }
        }

        [XmlArrayItem("property", IsNullable = false)]
        public PROPERTY_TYPE[] software
        {
            get
            {
                return this.softwareField;
            }
            set
            {
                this.softwareField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class PROPERTY_TYPE
    {

        private string sysnameField;

        private string valueField;

        [XmlAttribute("sys-name")]
        public string sysname
        {
            get
            {
                return this.sysnameField;
            }
            set
            {
                this.sysnameField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class SSL_TYPE
    {

        private string encryptionlevelField;

        [XmlElement("encryption-level")]
        public string encryptionlevel
        {
            get
            {
                return this.encryptionlevelField;
            }
            set
            {
                this.encryptionlevelField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class PORT_TYPE
    {

        private PROPERTY_TYPE[] serverField;

        private PROPERTY_TYPE[] clientField;

        [XmlArrayItem("property", IsNullable = false)]
        public PROPERTY_TYPE[] server
        {
            get
            {
                return this.serverField;
            }
            set
            {
                this.serverField = value;
            }
        }

        [XmlArrayItem("property", IsNullable = false)]
        public PROPERTY_TYPE[] client
        {
            get
            {
                return this.clientField;
            }
            set
            {
                this.clientField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class SECURITY_TYPE
    {

        private PORT_TYPE portField;

        private SSL_TYPE sslField;

        public PORT_TYPE port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }

        public SSL_TYPE ssl
        {
            get
            {
                return this.sslField;
            }
            set
            {
                this.sslField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class USB_DEVICE_DRIVER_TYPE
    {

        private string encryptionField;

        private PROPERTY_TYPE[] drivertypeField;

        public string encryption
        {
            get
            {
                return this.encryptionField;
            }
            set
            {
                this.encryptionField = value;
            }
        }

        [XmlArray("driver-type")]
        [XmlArrayItem("property", IsNullable = false)]
        public PROPERTY_TYPE[] drivertype
        {
            get
            {
                return this.drivertypeField;
            }
            set
            {
                this.drivertypeField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class SYSTEM_SETTING_TYPE
    {

        private string autoclearsettingField;

        private USB_DEVICE_DRIVER_TYPE usbdevicedriverField;

        private SECURITY_TYPE securityField;

        [XmlElement("auto-clear-setting")]
        public string autoclearsetting
        {
            get
            {
                return this.autoclearsettingField;
            }
            set
            {
                this.autoclearsettingField = value;
            }
        }

        [XmlElement("usb-device-driver")]
        public USB_DEVICE_DRIVER_TYPE usbdevicedriver
        {
            get
            {
                return this.usbdevicedriverField;
            }
            set
            {
                this.usbdevicedriverField = value;
            }
        }

        public SECURITY_TYPE security
        {
            get
            {
                return this.securityField;
            }
            set
            {
                this.securityField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class DEVICE_SETTING_TYPE
    {

        private PROPERTY_TYPE[] osainfoField;

        private SYSTEM_SETTING_TYPE systemsettingField;

        [XmlArray("torvalix-info")]
        [XmlArrayItem("property", IsNullable = false)]
        public PROPERTY_TYPE[] osainfo
        {
            get
            {
                return this.osainfoField;
            }
            set
            {
                this.osainfoField = value;
            }
        }

        [XmlElement("system-setting")]
        public SYSTEM_SETTING_TYPE systemsetting
        {
            get
            {
                return this.systemsettingField;
            }
            set
            {
                this.systemsettingField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class GETUSERINFO_ARG_TYPE
    {

        private CREDENTIALS_TYPE userinfoField;

        private DEVICE_INFO_TYPE deviceinfoField;

        [XmlElement("user-info")]
        public CREDENTIALS_TYPE userinfo
        {
            get
            {
                return this.userinfoField;
            }
            set
            {
                this.userinfoField = value;
            }
        }

        [XmlElement("device-info")]
        public DEVICE_INFO_TYPE deviceinfo
        {
            get
            {
                return this.deviceinfoField;
            }
            set
            {
                this.deviceinfoField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class DEVICE_INFO_TYPE
    {

        private string serialnumberField;

        private string modelnameField;

        private string locationField;

        private string mac_addressField;

        private string network_addressField;

        private string nameField;

        private string uuidField;

        [XmlElement("serial-number")]
        public string serialnumber
        {
            get
            {
                return this.serialnumberField;
            }
            set
            {
                this.serialnumberField = value;
            }
        }

        public string modelname
        {
            get
            {
                return this.modelnameField;
            }
            set
            {
                this.modelnameField = value;
            }
        }

        public string location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        public string mac_address
        {
            get
            {
                return this.mac_addressField;
            }
            set
            {
                this.mac_addressField = value;
            }
        }

        public string network_address
        {
            get
            {
                return this.network_addressField;
            }
            set
            {
                this.network_addressField = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public string uuid
        {
            get
            {
                return this.uuidField;
            }
            set
            {
                this.uuidField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class SHOWSCREEN_TYPE
    {

        private object itemField;

        [XmlElement("app-screen", typeof(string))]
        [XmlElement("default-screen", typeof(SCREEN_INFO_TYPE))]
        [XmlElement("mfp-screen", typeof(E_MFP_SHOWSCREEN_TYPE))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class SCREEN_INFO_TYPE
    {

        private string mainmodeField;

        private string submodeField;

        private string appaddressField;

        [XmlElement("main-mode")]
        public string mainmode
        {
            get
            {
                return this.mainmodeField;
            }
            set
            {
                this.mainmodeField = value;
            }
        }

        [XmlElement("sub-mode")]
        public string submode
        {
            get
            {
                return this.submodeField;
            }
            set
            {
                this.submodeField = value;
            }
        }

        [XmlElement("app-address", DataType = "anyURI")]
        public string appaddress
        {
            get
            {
                return this.appaddressField;
            }
            set
            {
                this.appaddressField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class GETJOBRESULTS_ARG2_TYPE
    {

        private TORVALIX_JOB_ID_TYPE jobIdField;

        private string numberofresultsField;

        public TORVALIX_JOB_ID_TYPE JobId
        {
            get
            {
                return this.jobIdField;
            }
            set
            {
                this.jobIdField = value;
            }
        }

        [XmlElement("number-of-results", DataType = "integer")]
        public string numberofresults
        {
            get
            {
                return this.numberofresultsField;
            }
            set
            {
                this.numberofresultsField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class TORVALIX_JOB_ID_TYPE
    {
        private E_MFP_JOB_TYPE jobtypeField;

        private string uISessionIdField;

        private string uidField;

        [XmlElement("job-type")]
        public E_MFP_JOB_TYPE jobtype
        {
            get
            {
                return this.jobtypeField;
            }
            set
            {
                this.jobtypeField = value;
            }
        }

        public string UISessionId
        {
            get
            {
                return this.uISessionIdField;
            }
            set
            {
                this.uISessionIdField = value;
            }
        }

        [XmlAttribute()]
        public string uid
        {
            get
            {
                return this.uidField;
            }
            set
            {
                this.uidField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class GETJOBRESULTS_ARG1_TYPE
    {

        private object itemField;

        [XmlElement("at_offset", typeof(string), DataType = "integer")]
        [XmlElement("JobId", typeof(TORVALIX_JOB_ID_TYPE))]
        [XmlElement("list", typeof(GETJOBRESULTS_ARG2_TYPE))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class COMPLEX_SET_TYPE
    {

        private PROPERTY_SET_TYPE[] propertyField;

        private COMPLEX_SET_TYPE[] complexField;

        private string sysnameField;

        [XmlElement("property")]
        public PROPERTY_SET_TYPE[] property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }

        [XmlElement("complex")]
        public COMPLEX_SET_TYPE[] complex
        {
            get
            {
                return this.complexField;
            }
            set
            {
                this.complexField = value;
            }
        }

        [XmlAttribute("sys-name")]
        public string sysname
        {
            get
            {
                return this.sysnameField;
            }
            set
            {
                this.sysnameField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class PROPERTY_SET_TYPE
    {

        private string sysnameField;

        private string valueField;

        [XmlAttribute("sys-name")]
        public string sysname
        {
            get
            {
                return this.sysnameField;
            }
            set
            {
                this.sysnameField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class XML_DOC_SET_TYPE
    {

        private PROPERTY_SET_TYPE[] propertyField;

        private COMPLEX_SET_TYPE[] complexField;

        [XmlElement("property")]
        public PROPERTY_SET_TYPE[] property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }

        [XmlElement("complex")]
        public COMPLEX_SET_TYPE[] complex
        {
            get
            {
                return this.complexField;
            }
            set
            {
                this.complexField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class COMPLEX_DSC_TYPE
    {

        private PROPERTY_DSC_TYPE[] propertyField;

        private COMPLEX_DSC_TYPE[] complexField;

        private string sysnameField;

        private ELEMENT_VALUE_TYPE_TYPE isTypeField;

        private string minOccursField;

        private string maxOccursField;

        [XmlElement("property")]
        public PROPERTY_DSC_TYPE[] property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }

        [XmlElement("complex")]
        public COMPLEX_DSC_TYPE[] complex
        {
            get
            {
                return this.complexField;
            }
            set
            {
                this.complexField = value;
            }
        }

        [XmlAttribute("sys-name")]
        public string sysname
        {
            get
            {
                return this.sysnameField;
            }
            set
            {
                this.sysnameField = value;
            }
        }

        [XmlAttribute()]
        public ELEMENT_VALUE_TYPE_TYPE isType
        {
            get
            {
                return this.isTypeField;
            }
            set
            {
                this.isTypeField = value;
            }
        }

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string minOccurs
        {
            get
            {
                return this.minOccursField;
            }
            set
            {
                this.minOccursField = value;
            }
        }

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string maxOccurs
        {
            get
            {
                return this.maxOccursField;
            }
            set
            {
                this.maxOccursField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class PROPERTY_DSC_TYPE
    {

        private ELEMENT_CONSTRAINT_TYPE[] appInfoField;

        private string valueField;

        private string[] allowedValueListField;

        private string sysnameField;

        private ELEMENT_VALUE_TYPE_TYPE isTypeField;

        private string minOccursField;

        private string maxOccursField;

        [XmlArrayItem("hasConstraint", IsNullable = false)]
        public ELEMENT_CONSTRAINT_TYPE[] appInfo
        {
            get
            {
                return this.appInfoField;
            }
            set
            {
                this.appInfoField = value;
            }
        }

        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        [XmlArrayItem("allowed", IsNullable = false)]
        public string[] allowedValueList
        {
            get
            {
                return this.allowedValueListField;
            }
            set
            {
                this.allowedValueListField = value;
            }
        }

        [XmlAttribute("sys-name")]
        public string sysname
        {
            get
            {
                return this.sysnameField;
            }
            set
            {
                this.sysnameField = value;
            }
        }

        [XmlAttribute()]
        public ELEMENT_VALUE_TYPE_TYPE isType
        {
            get
            {
                return this.isTypeField;
            }
            set
            {
                this.isTypeField = value;
            }
        }

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string minOccurs
        {
            get
            {
                return this.minOccursField;
            }
            set
            {
                this.minOccursField = value;
            }
        }

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string maxOccurs
        {
            get
            {
                return this.maxOccursField;
            }
            set
            {
                this.maxOccursField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ELEMENT_CONSTRAINT_TYPE
    {

        private ELEMENT_CONSTRAINT_ATTR_TYPE nameField;

        private string valueField;

        [XmlAttribute()]
        public ELEMENT_CONSTRAINT_ATTR_TYPE name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class METAELEMENT_DSC_TYPE
    {

        private string sysnameField;

        private string valueField;

        [XmlAttribute("sys-name")]
        public string sysname
        {
            get
            {
                return this.sysnameField;
            }
            set
            {
                this.sysnameField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class XML_DOC_DSC_TYPE
    {

        private DEVICE_INFO_TYPE deviceinfoField;

        private METAELEMENT_DSC_TYPE[] metadataField;

        private PROPERTY_DSC_TYPE[] propertyField;

        private COMPLEX_DSC_TYPE[] complexField;

        [XmlElement("device-info")]
        public DEVICE_INFO_TYPE deviceinfo
        {
            get
            {
                return this.deviceinfoField;
            }
            set
            {
                this.deviceinfoField = value;
            }
        }

        [XmlArrayItem("meta-element", IsNullable = false)]
        public METAELEMENT_DSC_TYPE[] metadata
        {
            get
            {
                return this.metadataField;
            }
            set
            {
                this.metadataField = value;
            }
        }

        [XmlElement("property")]
        public PROPERTY_DSC_TYPE[] property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }

        [XmlElement("complex")]
        public COMPLEX_DSC_TYPE[] complex
        {
            get
            {
                return this.complexField;
            }
            set
            {
                this.complexField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class UI_USER_TYPE
    {

        private E_MFP_JOB_TYPE jobtypeField;

        private string uISessionIdField;

        [XmlElement("job-type")]
        public E_MFP_JOB_TYPE jobtype
        {
            get
            {
                return this.jobtypeField;
            }
            set
            {
                this.jobtypeField = value;
            }
        }

        public string UISessionId
        {
            get
            {
                return this.uISessionIdField;
            }
            set
            {
                this.uISessionIdField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ARG_SETTABLE_TYPE
    {

        private object itemField;

        [XmlElement("job-type", typeof(E_MFP_JOB_TYPE))]
        [XmlElement("JobId", typeof(TORVALIX_JOB_ID_TYPE))]
        [XmlElement("ui-job", typeof(UI_USER_TYPE))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "2.0.50727.3662")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOBSETTINGS_TYPE
    {

        private JOB_MODE_TYPE jobmodeField;

        private PROPERTY_SET_TYPE[] propertyField;

        [XmlElement("job-mode")]
        public JOB_MODE_TYPE jobmode
        {
            get
            {
                return this.jobmodeField;
            }
            set
            {
                this.jobmodeField = value;
            }
        }

        [XmlElement("property")]
        public PROPERTY_SET_TYPE[] property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }
    }
}
