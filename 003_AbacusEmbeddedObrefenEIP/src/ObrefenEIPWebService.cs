/*
 * Exposes a SOAP validation service for a device: an abstract web service declares the
 * document-literal, bare-parameter operations, plain classes define the XML messages, and an
 * implementation class supplies handlers for each operation. In validation, every request
 * parameter is checked, but only the XRX_USERID field is looked up through the shared data access
 * manager. System fields are echoed back as validated. The outcome sets an authorization value, or
 * zero with an error text. Failures inside the user lookup are logged and count as rejection, so
 * no exception leaves the validation path.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using DataAccessManager = Abacus.DataAccess.AbacusDataAccessManager;
using LogManager = MirrorPlus.FrameWork.LogManagement.LogManager;

namespace Abacus.Embedded.ObrefenEIP
{
    /// <summary>
    /// Abstract contract only; a concrete service must override each operation, typically by
    /// forwarding to the matching Handle_ method of ObrefenEIPWebServiceImpl.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name = "XrxValidationSoapBinding", Namespace = "http://www.obrefen.com/webservices/office/validation/1/1/")]
    [System.Web.Services.Protocols.SoapDocumentServiceAttribute(System.Web.Services.Description.SoapBindingUse.Literal, System.Web.Services.Protocols.SoapParameterStyle.Bare, RoutingStyle = System.Web.Services.Protocols.SoapServiceRoutingStyle.RequestElement)]
    public abstract class XrxValidationService : System.Web.Services.WebService
    {
        /// <summary>
        /// Bare parameter style means the request object itself is the SOAP body element, so the
        /// parameter's XmlElement namespace must match what clients send.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.WebMethodAttribute()]
        [return: System.Xml.Serialization.XmlElementAttribute("InterfaceVersion", Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
        public abstract InterfaceVersion GetInterfaceVersion([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")] GetInterfaceVersionRequest GetInterfaceVersionRequest);

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.WebMethodAttribute()]
        [return: System.Xml.Serialization.XmlElementAttribute("XrxValidationResponse", Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
        public abstract XrxValidationResponse XrxValidation([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")] XrxValidationRequest XrxValidationRequest);

        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetupResponse", Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
        public abstract SetupResponse Setup([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")] SetupRequest SetupRequest);
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class GetInterfaceVersionRequest
    {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class SetupResponse
    {
        /// <summary>
        /// IsNullable false means null entries are left out of the serialized array instead of
        /// written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ValidationFieldResponse[] rejectedPairs;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class ValidationFieldResponse
    {
        public string name;

        public bool validated;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class SetupRequest
    {
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ValidationField[] attributeValuePairs;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class ValidationField
    {
        public string name;

        /// <summary>
        /// IsNullable true lets a null value be sent as an explicit nil element, unlike the name
        /// field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class XrxValidationResponse
    {
        /// <summary>
        /// Zero means login failed; Handle_XrxValidation sets a nonzero value only when the user
        /// check passed.
        /// </summary>
        public long Authorization;
        public string ErrorDescription;
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ValidationFieldResponse[] ValidationFieldResponses;
        /// <summary>
        /// The item name override makes each array entry serialize as SystemField Response
        /// elements, matching the request's SystemField items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("SystemFieldResponse", IsNullable = false)]
        public ValidationFieldResponse[] SystemFieldResponses;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class XrxValidationRequest
    {
        public InterfaceVersion clientVersion;
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ValidationField[] parameters;
        [System.Xml.Serialization.XmlArrayItemAttribute("SystemField", IsNullable = false)]
        public ValidationField[] systemParameters;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
    public class InterfaceVersion
    {
        public short MajorVersion;

        public short MinorVersion;

        public short Revision;
    }

    /// <summary>
    /// Stateless handler set; each call builds a fresh response, and only ValidateUser touches
    /// shared state through the data access singleton.
    /// </summary>
    public class ObrefenEIPWebServiceImpl
    {
        public ObrefenEIPWebServiceImpl()
        {
        }

        /// <summary>
        /// Always reports version 1.0.1, whatever the request holds.
        /// </summary>
        public InterfaceVersion Handle_GetInterfaceVersion(GetInterfaceVersionRequest Request)
        {
            InterfaceVersion interfaceVersion = new InterfaceVersion();
            interfaceVersion.MajorVersion = 1;
            interfaceVersion.MinorVersion = 0;
            interfaceVersion.Revision = 1;
            return interfaceVersion;
        }

        public SetupResponse Handle_Setup(SetupRequest Request)
        {
            SetupResponse response = new SetupResponse();

            return response;
        }
        /// <summary>
        /// Request.parameters must be non-null, since its length is read before any check.
        /// systemParameters may be null or empty, in which case SystemFieldResponses stays null.
        /// </summary>
        public XrxValidationResponse Handle_XrxValidation(XrxValidationRequest Request)
        {
            XrxValidationResponse response = new XrxValidationResponse();
            // One response per parameter, at the same index, so clients can pair answers with the
            // fields they sent.
            ValidationFieldResponse[] responseArray = new ValidationFieldResponse[Request.parameters.Length];

            bool isValidUser = false;
            bool allFieldsValid = true;
            // Every field is validated even after a failure, so each gets its own validated flag
            // in the reply.
            for (int i = 0; i < Request.parameters.Length; i++)
            {
                ValidationField validationField = Request.parameters[i];                
                bool fieldValid = ValidateField(validationField);
                responseArray[i] = new ValidationFieldResponse();
                responseArray[i].name = validationField.name;
                responseArray[i].validated = fieldValid;
                if (!fieldValid)
                {
                    allFieldsValid = false;
                }
                else if (validationField.name == "XRX_USERID")
                {
                    // A user is only accepted if a valid XRX_USERID field appears; a request
                    // without that field never authorizes.
                    isValidUser = true;
                }
            }
            // A valid user id is not enough: for parameters [XRX_USERID valid, other invalid],
            // isValidUser is true after the loop but allFieldsValid is false, so authorization
            // fails. Only XRX_USERID can currently fail, so in practice this tracks that field.
            isValidUser = isValidUser && allFieldsValid;

            if (Request.systemParameters != null && Request.systemParameters.Length > 0)
            {
                ValidationFieldResponse[] systemResponArray = new ValidationFieldResponse[Request.systemParameters.Length];

                for (int i = 0; i < Request.systemParameters.Length; i++)
                {
                    ValidationField validationField = Request.systemParameters[i];  
                    systemResponArray[i] = new ValidationFieldResponse();
                    systemResponArray[i].name = validationField.name;
                    // System fields are not checked; each is reported as validated.
                    systemResponArray[i].validated = true;
                }
                response.SystemFieldResponses = systemResponArray;
            }
            
            // Check authentication here
            if (isValidUser == true)
            {
                // Granted value returned to the client on successful login.
                response.Authorization = 4294967295L; // 0xFFFFFFFF
            }
            else
            {
                response.Authorization = 0;
                response.ErrorDescription = "Failed to login, please try again";
            }

            // Set on both success and failure, so clients always see per-field results.
            response.ValidationFieldResponses = responseArray;
            return response;
        }

        /// <summary>
        /// Any field other than XRX_USERID is accepted without inspection, including a null value.
        /// </summary>
        private bool ValidateField(ValidationField Field)
        {
            if (Field.name == "XRX_USERID")
            {
                return ValidateUser(Field.value);
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns false on any exception, so a data access failure looks like a rejected login
        /// rather than an error.
        /// </summary>
        private bool ValidateUser(string Value)
        {
            bool retVal = false;
            try
            {
                string pin = string.Empty;
                DataAccessManager dam = DataAccessManager.Instance;
                
                // The same string is passed as both PIN and user name, so a match on either one
                // accepts it. The PIN returned through the out parameter is not used.
                retVal = dam.VerifyUsers_PinOrUserName(Value, Value, out pin);
                
            }
            catch (Exception exception)
            {
                // Logs under this method's name and falls through to return the initial false.
                LogManager.Trace("ObrefenEIPWebServiceImpl.ValidateUser", exception);
            }
            return retVal;
        }
    }
}
