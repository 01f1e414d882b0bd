/*
 * XML-serializable types for the access-control, limits, event and job-result documents, all in
 * the same namespace as the proxy's operations. Attributes map the C# field names to the
 * hyphenated XML names, so the XML shape is set by the attribute strings and not by the field
 * names. Enum member names are written as the literal wire values. Fields typed as object are
 * polymorphic: the XML element name decides which class gets created, and the reader then tests
 * the runtime type.
 */
using System;
using System.Xml.Serialization;

namespace MFPWebService
{
    // The types of the Sharp (torvalix) MFP web services that the rest of the App_WebReferences lacks:
    // the access-control, limits, event and job-result documents the device exchanges with the server,
    // with the members the site reads and writes.

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum E_MFP_SHOWSCREEN_TYPE
    {
        /// <summary>
        /// Enum member names serve directly as the XML text, so renaming a member changes what is
        /// sent. A value arriving that is not listed here makes deserialization of the whole
        /// message throw.
        /// </summary>
        E_MFP_SHOWSCREEN_SYSTEM
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum E_MFP_JOB_TYPE
    {
        E_MFP_JOB_TYPE_PRINT
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum ELEMENT_VALUE_TYPE_TYPE
    {
        /// <summary>
        /// The @ prefix lets the C# keyword serve as an identifier, and the member serializes as
        /// the plain text "string".
        /// </summary>
        @string
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum ELEMENT_CONSTRAINT_ATTR_TYPE
    {
        minLength,
        maxLength
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum E_EVENT_ID_TYPE
    {
        /// <summary>
        /// These names match the event element names in EVENT_DATA_TYPE.details, where
        /// "on-job-completed" and "on-user-logout" carry the details for each event.
        /// </summary>
        ON_JOB_COMPLETED,
        ON_USER_LOGOUT
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum E_ADDRESSPOINT_TYPE
    {
        URL
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum E_JOB_STATUS_TYPE
    {
        JSTATUS_Running,
        JSTATUS_Paused,
        ABORTED,
        FINISHED
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum E_JOB_MARK_TYPE
    {
        TERMINATED
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public enum E_TORVALIX_ERROR_MAINCODE_TYPE
    {
        LIMIT_ERROR
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_MODE_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ACL_DOC_TYPE
    {
        /// <summary>
        /// An XmlElement attribute on an array writes each feature directly under the document with
        /// no wrapper element. By contrast, settingconstraints below uses XmlArray, which produces
        /// a "setting-constraints" wrapper holding "property" items.
        /// </summary>
        [XmlElement("mfp-feature")]
        public ACL_MAIN_FEATURE_TYPE[] mfpfeature;
        [XmlElement("user-info")]
        public CREDENTIALS_BASE_TYPE userinfo;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ACL_MAIN_FEATURE_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        /// <summary>
        /// A bool attribute is written as "true" or "false". If the attribute is missing on input,
        /// the field keeps its default of false, so the feature reads as not allowed.
        /// </summary>
        [XmlAttribute("allow")]
        public bool allow;
        [XmlArray("setting-constraints"), XmlArrayItem("property", IsNullable = false)]
        public ACL_PROPERTY_TYPE[] settingconstraints;
        [XmlElement("sub-feature")]
        public ACL_SUB_FEATURE_TYPE[] subfeature;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ACL_PROPERTY_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        [XmlElement("setting")]
        public ACL_SETTING_TYPE[] setting;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ACL_SETTING_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        /// <summary>
        /// The element's text is parsed as an XML boolean, so "true", "false", "1" and "0" are
        /// accepted and any other text fails deserialization.
        /// </summary>
        [XmlText()]
        public bool Value;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ACL_SUB_FEATURE_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        [XmlAttribute("allow")]
        public bool allow;
        [XmlElement("detail")]
        public ACL_DETAIL_TYPE[] details;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ACL_DETAIL_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        [XmlText()]
        public bool Value;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class LIMITS_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        [XmlElement("property")]
        public PROPERTY_LIMIT_TYPE[] property;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class PROPERTY_LIMIT_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        [XmlElement("limit")]
        public LIMIT_TYPE[] limit;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class LIMIT_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        /// <summary>
        /// The limit value is kept as raw text and never parsed here. Callers must convert and
        /// validate it themselves.
        /// </summary>
        [XmlText()]
        public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class AUTH_EXTENSION_TYPE
    {
        [XmlAttribute("data-type")]
        public string datatype;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class TORVALIX_REG_APPLICATION_TYPE
    {
        [XmlAttribute("name")]
        public string name;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class MFP_WEBSERVICE_TYPE
    {
        [XmlAttribute("name")]
        public string name;
        [XmlText()]
        public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class COUNTER_TYPE
    {
        [XmlAttribute("sys-name")]
        public string sysname;
        [XmlText()]
        public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ACCESS_POINT_TYPE
    {
        /// <summary>
        /// The "type" attribute can only be URL, the sole member of E_ADDRESSPOINT_TYPE. The
        /// element text carries the address itself. This is the access-point argument passed to
        /// MFPCoreWS.Subscribe.
        /// </summary>
        [XmlAttribute("type")]
        public E_ADDRESSPOINT_TYPE URLType;
        [XmlText()]
        public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class MFP_JOB_ID_TYPE
    {
        /// <summary>
        /// Only one element mapping is declared, so Item must hold a TORVALIX_JOB_ID_TYPE written
        /// as "JobId". Assigning any other type makes serialization throw.
        /// </summary>
        [XmlElement("JobId", typeof(TORVALIX_JOB_ID_TYPE))]
        public object Item;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class EVENT_DATA_TYPE
    {
        [XmlElement("device-info")]
        public DEVICE_INFO_TYPE deviceinfo;
        /// <summary>
        /// The element name picks the class: "on-job-completed" becomes
        /// DETAILS_ON_JOB_COMPLETED_TYPE and "on-user-logout" becomes DETAILS_ON_USER_LOGOUT_TYPE.
        /// Readers tell them apart with is or as, and the field is null when neither element is
        /// present.
        /// </summary>
        [XmlElement("on-job-completed", typeof(DETAILS_ON_JOB_COMPLETED_TYPE)), XmlElement("on-user-logout", typeof(DETAILS_ON_USER_LOGOUT_TYPE))]
        public object details;
        [XmlElement("user-info")]
        public CREDENTIALS_BASE_TYPE userinfo;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class DETAILS_ON_JOB_COMPLETED_TYPE
    {
        /// <summary>
        /// Each of the four element names maps to one JOB_RESULTS_*_TYPE subclass. All four derive
        /// from JOB_RESULTS_BASE_TYPE, so code can cast to the base to read status, device info and
        /// job mode whatever the job kind.
        /// </summary>
        [XmlElement("job-results-print", typeof(JOB_RESULTS_PRINT_TYPE)), XmlElement("job-results-copy", typeof(JOB_RESULTS_COPY_TYPE)), XmlElement("job-results-scan", typeof(JOB_RESULTS_SCAN_TYPE)), XmlElement("job-results-docfiling", typeof(JOB_RESULTS_DOCFILING_TYPE))]
        public object JobResults;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class DETAILS_ON_USER_LOGOUT_TYPE
    {
        /// <summary>
        /// With no attribute, this field is serialized as an element named exactly UISessionId.
        /// </summary>
        public string UISessionId;
    }

    /// <summary>
    /// The XmlInclude attributes register the subclasses, so a field typed as the base can be
    /// serialized when it holds a subclass instance, with the concrete type recorded on the
    /// element.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    [XmlInclude(typeof(JOB_RESULTS_PRINT_TYPE))]
    [XmlInclude(typeof(JOB_RESULTS_COPY_TYPE))]
    [XmlInclude(typeof(JOB_RESULTS_SCAN_TYPE))]
    [XmlInclude(typeof(JOB_RESULTS_DOCFILING_TYPE))]
    public class JOB_RESULTS_BASE_TYPE
    {
        [XmlElement("job-status")]
        public JOB_STATUS_TYPE jobstatus;
        [XmlElement("device-info")]
        public DEVICE_INFO_TYPE deviceinfo;
        [XmlElement("job-mode")]
        public JOB_MODE_TYPE jobmode;
        /// <summary>
        /// The properties are written inside a "properties" wrapper, with one "property" element
        /// per entry. Null entries are not allowed because IsNullable is false.
        /// </summary>
        [XmlArray("properties"), XmlArrayItem("property", IsNullable = false)]
        public PROPERTY_SET_TYPE[] properties;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_RESULTS_PRINT_TYPE : JOB_RESULTS_BASE_TYPE
    {
        /// <summary>
        /// All four result subclasses declare their own identical resources field instead of
        /// inheriting one. Reading resources therefore requires a cast to the concrete subclass,
        /// since the base type does not have it.
        /// </summary>
        [XmlElement("resources")]
        public RESOURCE_LIST_COPY_TYPE resources;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_RESULTS_COPY_TYPE : JOB_RESULTS_BASE_TYPE
    {
        [XmlElement("resources")]
        public RESOURCE_LIST_COPY_TYPE resources;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_RESULTS_SCAN_TYPE : JOB_RESULTS_BASE_TYPE
    {
        [XmlElement("resources")]
        public RESOURCE_LIST_COPY_TYPE resources;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_RESULTS_DOCFILING_TYPE : JOB_RESULTS_BASE_TYPE
    {
        [XmlElement("resources")]
        public RESOURCE_LIST_COPY_TYPE resources;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_STATUS_TYPE
    {
        [XmlElement("status")]
        public E_JOB_STATUS_TYPE status;
        /// <summary>
        /// "error-details" is the only element mapped, so details is either null or a
        /// JOB_STATUS_DETAILS_ERROR_TYPE.
        /// </summary>
        [XmlElement("error-details", typeof(JOB_STATUS_DETAILS_ERROR_TYPE))]
        public object details;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_STATUS_DETAILS_ERROR_TYPE
    {
        [XmlElement("error")]
        public ERROR_TYPE[] errorList;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class ERROR_TYPE
    {
        /// <summary>
        /// LIMIT_ERROR is the only code defined. An error element with any other code makes
        /// deserialization of the whole job status throw.
        /// </summary>
        [XmlAttribute("code")]
        public E_TORVALIX_ERROR_MAINCODE_TYPE code;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class RESOURCE_LIST_COPY_TYPE
    {
        [XmlElement("paper-out")]
        public RESOURCE_PAPER_TYPE[] paperout;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class RESOURCE_PAPER_TYPE
    {
        [XmlElement("copies-count")]
        public JOB_COUNT_TYPE[] copiescount;
        [XmlElement("page-count")]
        public JOB_COUNT_TYPE[] pagecount;
        [XmlElement("property")]
        public PROPERTY_SET_TYPE[] property;
        /// <summary>
        /// DataType "integer" makes the serializer treat the text as xs:integer while keeping it as
        /// a string, so a count of any size survives unchanged. Callers must parse the number
        /// themselves.
        /// </summary>
        [XmlElement("sheet-count", DataType = "integer")]
        public string sheetcount;
    }

    [Serializable]
    [XmlType(Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    public class JOB_COUNT_TYPE
    {
        /// <summary>
        /// The "at" attribute marks which point in the job the count belongs to, and TERMINATED is
        /// its only defined value.
        /// </summary>
        [XmlAttribute("at")]
        public E_JOB_MARK_TYPE at;
        /// <summary>
        /// This is an xs:integer held as a string, like sheet-count above. The text is not
        /// converted to a number here.
        /// </summary>
        [XmlText(DataType = "integer")]
        public string Value;
    }
}
