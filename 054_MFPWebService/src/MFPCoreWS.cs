/*
 * A SOAP client proxy for the device's core service. Each public method packs its arguments into
 * an object array, calls Invoke with the operation name, and copies the returned values back into
 * its ref and out parameters. Invoke maps the array by position, so the array order must match the
 * method's parameter order. Set the Security field before any call, because every operation
 * attaches it as a SOAP header. The generic attribute goes out with each request and is
 * overwritten with the value the response carries.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace MFPWebService
{
    /// <summary>
    /// Client proxy of the MFP's core web service (MfpWebServices/MFPCoreWS.asmx): the operations the
    /// server calls on the device. Every call carries the Security header (license key and credentials).
    /// </summary>
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "MFPCoreWSSoap", Namespace = "urn:schemas-sc-jp:mfp:torvalix-1-1")]
    [XmlInclude(typeof(CREDENTIALS_BASE_TYPE))]
    public class MFPCoreWS : SoapHttpClientProtocol
    {
        /// <summary>
        /// The SoapHeader("Security") attributes name this field as a string. Renaming the field
        /// breaks the header binding, and leaving it unset sends no credentials.
        /// </summary>
        public SECURITY_SOAPHEADER_TYPE Security;

        [SoapHeader("Security")]
        [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/Subscribe", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Subscribe([XmlElement(IsNullable = true)] TORVALIX_JOB_ID_TYPE JobId,
            [XmlElement("event-id")] E_EVENT_ID_TYPE eventid,
            [XmlElement("access-point")] ACCESS_POINT_TYPE accesspoint,
            [XmlElement("subscribe")] bool subscribe,
            [XmlAttribute()] ref string generic)
        {
            // Subscribe has no return value, so the response holds only the ref parameter, and
            // generic is always results[0].
            object[] results = this.Invoke("Subscribe", new object[] { JobId, eventid, accesspoint, subscribe, generic });
            generic = ((string)(results[0]));
        }

        [SoapHeader("Security")]
        [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/EnableDevice", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void EnableDevice([XmlElement("xml-doc-acl")] ACL_DOC_TYPE xmldocacl,
            [XmlArray("xml-doc-limits"), XmlArrayItem("limits", IsNullable = false)] LIMITS_TYPE[] xmldoclimits,
            [XmlAttribute()] ref string generic)
        {
            // The limits array is sent inside an "xml-doc-limits" wrapper element with one
            // "limits" child per entry. The ACL document goes as a single "xml-doc-acl" element.
            object[] results = this.Invoke("EnableDevice", new object[] { xmldocacl, xmldoclimits, generic });
            generic = ((string)(results[0]));
        }

        [SoapHeader("Security")]
        [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/GetDeviceSettings", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetDeviceSettings([XmlAttribute()] ref string generic,
            [XmlElement("device-setting")] out DEVICE_SETTING_TYPE devicesetting,
            [XmlElement("configuration")] out CONFIGURATION_TYPE configuration,
            [XmlArray("screens"), XmlArrayItem("screen-info", IsNullable = false)] out SCREEN_INFO_TYPE[] screens)
        {
            // Only generic goes in the request, because out parameters exist only in the response.
            // The results come back in the order of the ref and out parameters in the signature:
            // generic, devicesetting, configuration, then screens.
            object[] results = this.Invoke("GetDeviceSettings", new object[] { generic });
            generic = ((string)(results[0]));
            devicesetting = ((DEVICE_SETTING_TYPE)(results[1]));
            configuration = ((CONFIGURATION_TYPE)(results[2]));
            screens = ((SCREEN_INFO_TYPE[])(results[3]));
        }

        [SoapHeader("Security")]
        [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/ShowScreen", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ShowScreen(string UISessionId,
            [XmlElement("screen-addr")] SHOWSCREEN_TYPE screenaddr,
            [XmlAttribute()] ref string generic)
        {
            // UISessionId has no XmlElement attribute, so it is serialized under its parameter
            // name, exactly as spelled.
            object[] results = this.Invoke("ShowScreen", new object[] { UISessionId, screenaddr, generic });
            generic = ((string)(results[0]));
        }
    }
}
