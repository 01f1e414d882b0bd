/*
 * Receives the SOAP callbacks a multifunction device makes to this server and turns them into
 * per-device sessions, authorization answers and uploaded usage records. Hello stores the device's
 * credentials in application state under its uuid, archives its device data, subscribes the device
 * to job-completed and user-logout events that point back at this service, and starts a device
 * session keyed by network address. Authorize, Authenticate, GetUserInfo and Event later look up
 * that session or stored data by the same network address or uuid, so they rely on Hello having
 * run for the device first. Event passes finished, tracked jobs to ProcessActivity, which builds
 * Activity records from the job's click counters and sends them to the configured server through
 * UploadActivities.
 */
using MirrorPlus.FrameWork.LogManagement;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Xml;
using System.Xml.Serialization;
using AbacusSessionManager;
using AbacusMFPCommonLib;
using MFPWebService;

namespace AbacusAuth
{
/// <summary>
/// Exposes the device-facing web methods. Apart from the designer container it keeps no
/// per-instance state, so the device state it reads and writes lives in the Global environment, the
/// session helper and ASP.NET application state.
/// </summary>
public class Sink : System.Web.Services.WebService
{
    /// <summary>
    /// Designer container. Dispose releases it only when it is set, and InitializeComponent assigns
    /// nothing to it.
    /// </summary>
    System.ComponentModel.IContainer components;
    /// <summary>
    /// Runs only the designer hook. Each request's data arrives through the web method parameters,
    /// not through constructor setup.
    /// </summary>
    public Sink() {
        //CODEGEN: This call is required by the ASP.NET Web Services Designer
        InitializeComponent();
    }

    void InitializeComponent() {
    }

    /// <summary>
    /// Creates a device session for the caller's network address only when none exists yet, so
    /// repeated calls do not replace an existing session. Authorize calls it for print jobs before
    /// it looks the session up itself.
    /// </summary>
    void EnsureSession(DEVICE_INFO_TYPE deviceinfo)
    {
        try
        {
            // Sessions are keyed by the device's network address, the same key that Hello, Event,
            // Authorize and GetUserInfo use.
            AbacusSharpSession oDeviceSession = (AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(deviceinfo.network_address);
            if (oDeviceSession == null)
            {
                // The trace records both the address and the serial number, because the new
                // session is started with both values.
                LogManager.Trace("EnsureSession", TraceCategoryType.GENERAL, "session is null adding device to session", "ip=" + deviceinfo.network_address + " sr=" + deviceinfo.serialnumber);
                AbacusSharpHelper.StartNewDeviceSession(deviceinfo.network_address, deviceinfo.serialnumber);
            }
        }
        catch (Exception ex)
        {
            // Failures are traced and swallowed. The caller therefore cannot tell whether a
            // session now exists and must look it up again, as Authorize does.
            LogManager.Trace("EnsureSession", ex);
        }
    }

    /// <summary>
    /// Releases the designer container only on an explicit dispose, then lets the base WebService
    /// release its own resources.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Registers a device. Credentials go into application state, the device data is archived, the
    /// device is subscribed to two event types, the accepted card types are copied into Global, and
    /// a new session is started. The extensions array is then returned unchanged as the
    /// set-extensions reply.
    /// </summary>
    [WebMethod(Description = @"
			Hello() is called by the MFP when it powers up. 
			The MFP sends the information about itself so 
			that the server can store the information.
			Upon receiving the Hello method, 
			the MfpSink object will call the MFP to subscribe 
			to certain events so that the MFP will be able 
			to send event information when events occur.
			")]
    [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/Hello", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlArrayAttribute("set-extensions")]
    [return: System.Xml.Serialization.XmlArrayItemAttribute("auth-extension", IsNullable = false)]
    public MFPWebService.AUTH_EXTENSION_TYPE[] Hello([System.Xml.Serialization.XmlElementAttribute("device-info")] MFPWebService.DEVICE_INFO_TYPE deviceinfo,
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)] MFPWebService.CREDENTIALS_TYPE Credentials,
        [System.Xml.Serialization.XmlArrayAttribute("torvalix-reg-applications", IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("torvalix-reg-app", IsNullable = false)] MFPWebService.TORVALIX_REG_APPLICATION_TYPE[] osaregapplications,
        [System.Xml.Serialization.XmlArrayAttribute("mfp-web-services", IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("web-service", IsNullable = false)] MFPWebService.MFP_WEBSERVICE_TYPE[] mfpwebservices,
        [System.Xml.Serialization.XmlElementAttribute("xml-doc-acl", IsNullable = true)] MFPWebService.ACL_DOC_TYPE xmldocacl,
        [System.Xml.Serialization.XmlArrayAttribute("xml-doc-limits", IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("limits", IsNullable = false)] MFPWebService.LIMITS_TYPE[] xmldoclimits,
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("counter", IsNullable = false)] MFPWebService.COUNTER_TYPE[] counters,
        [System.Xml.Serialization.XmlArrayItemAttribute("auth-extension", IsNullable = false)] MFPWebService.AUTH_EXTENSION_TYPE[] extensions,
        [System.Xml.Serialization.XmlAttributeAttribute()] ref System.String generic,
        [System.Xml.Serialization.XmlAttributeAttribute("product-family", DataType = "positiveInteger")] System.String productfamily,
        [System.Xml.Serialization.XmlAttributeAttribute("product-version")] System.String productversion,
        [System.Xml.Serialization.XmlAttributeAttribute("operation-version")] System.String operationversion) {
        LogManager.Trace("WM.Hello", TraceCategoryType.GENERAL, "Start");
        // The job id stays null and eventResult stays true for both Subscribe calls. Hello never
        // changes either value.
        TORVALIX_JOB_ID_TYPE torvalixJobId = null;
        MFPWebService.E_EVENT_ID_TYPE eventId = 0;
        System.Boolean eventResult = true;
        MFPWebService.ACCESS_POINT_TYPE accesspoint = null;
        String msg;
        // Without device info there is no uuid or network address to key anything by, so the call
        // is rejected as a client fault before any state is touched.
        if (deviceinfo == null)
        {
            msg = "deviceinfo is not provided";
            throw new SoapException(msg, SoapException.ClientFaultCode);
        }
        // Application state is shared across requests. Authorize and Authenticate later read these
        // credentials back by the same uuid. This write happens before the mfpwebservices check,
        // so a Hello that is rejected just below still replaces the stored credentials.
        Application[deviceinfo.uuid] = Credentials;
        // Only the first entry is checked. A non-empty array whose first element is present
        // passes, even if later elements are null.
        if (mfpwebservices == null || mfpwebservices.Length == 0 || mfpwebservices[0] == null)
        {
            msg = "mfpwebservices is not provided";
            throw new SoapException(msg, SoapException.ClientFaultCode);
        }

        try
        {
            LogManager.Trace("WM.Hello", TraceCategoryType.GENERAL, "Add Mfp to datasource");
            // Bundles the device info, credentials and ACL so they can be archived under the
            // network address. Authenticate later reads this ACL back through GetSharpDeviceData.
            SharpDeviceData oDevData = new SharpDeviceData();
            oDevData.DeviceInfo = deviceinfo;
            oDevData.Credentials = Credentials;
            oDevData.AclDocType = xmldocacl;
            bool bReply = AbacusSharpHelper.ArchiveSharpDeviceInfo(deviceinfo.network_address, oDevData);
            // An archive failure is only traced. Registration still continues to the subscriptions
            // and the session start.
            if (!bReply)
            {
                LogManager.Trace("WS_Hello", TraceCategoryType.ERROR, "Failed to archive device xml");
            }
            // Reads the ACL back from the data object after archiving, so any change
            // ArchiveSharpDeviceInfo made to it becomes the xmldocacl value.
            xmldocacl = oDevData.AclDocType;
            LogManager.Trace("WM.Hello", TraceCategoryType.GENERAL, "after Add Mfp to datasource");
            eventId = MFPWebService.E_EVENT_ID_TYPE.ON_JOB_COMPLETED;
            accesspoint = new MFPWebService.ACCESS_POINT_TYPE();
            accesspoint.URLType = MFPWebService.E_ADDRESSPOINT_TYPE.URL;
            // The access point is this service's own URL, so subscribed events come back to the
            // Event web method.
            accesspoint.Value = Helper.GetThisWebServiceUrl();
            // The client for the device is configured from the address and credentials just
            // received, not from any stored values.
            MFPCoreWS mfpCoreWs = Helper.GetConfiguredMfpCoreWs(deviceinfo.network_address, Credentials);
            LogManager.Trace("WM.Hello", TraceCategoryType.GENERAL, "start subscribe job events");
            // generic is passed by reference through both Subscribe calls. Whatever value they
            // leave in it is what Hello returns to the device.
            mfpCoreWs.Subscribe(torvalixJobId, eventId, accesspoint, eventResult, ref generic);
            // The logout subscription is what lets Event see DETAILS_ON_USER_LOGOUT_TYPE and clear
            // the session user.
            mfpCoreWs.Subscribe(torvalixJobId, MFPWebService.E_EVENT_ID_TYPE.ON_USER_LOGOUT, accesspoint, eventResult, ref generic);
            LogManager.Trace("WM.Hello", TraceCategoryType.GENERAL, "end subscribe job events");
        }
        catch (Exception ex)
        {
            // Any failure while archiving or subscribing becomes a server fault. The session below
            // is then not started, so if no session exists yet, Event calls from this device fail
            // with the invalid-session fault.
            throw new SoapException(ex.Message, SoapException.ServerFaultCode);
        }
        if (extensions != null)
        {
            // Copies at most as many card types as Global.acceptCard can hold. For example, with 5
            // extensions and room for 3, only the first 3 datatypes are stored and acceptCardNum
            // becomes 3. Slots beyond the count keep their earlier values.
            int cardCount = Math.Min(extensions.Length, Global.acceptCard.Length);
            for (int i = 0; i < cardCount; i++)
            {
                Global.acceptCard[i] = extensions[i].datatype;
            }
            // acceptCardNum marks how many of the shared slots are valid. It is shared by every
            // device, so the latest Hello wins.
            Global.acceptCardNum = cardCount;
        }

        LogManager.Trace("WM.Hello", TraceCategoryType.GENERAL, "start add device to session");
        // Unlike EnsureSession, this starts a session whether or not one already exists for the
        // address.
        AbacusSharpHelper.StartNewDeviceSession(deviceinfo.network_address, deviceinfo.serialnumber);
        LogManager.Trace("WM.Hello", TraceCategoryType.GENERAL, "end add device to session");
        
        return extensions;
    }

    /// <summary>
    /// Handles subscribed event notifications. A completed, tracked job that is neither running nor
    /// paused is turned into activities by ProcessActivity. A logout clears the session user and
    /// signs out forms authentication. Every other detail type is accepted and ignored.
    /// </summary>
    [WebMethod(Description = @"
			Event() is called by the MFP whenever events occur that
			we have  subscribed to. In this case, it is ON_JOB_COMPLETED
			that we are interested in.
			The MFP sends the job results to us so that we can  
			store them in a data source.
			")]
    [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/Event", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void Event([System.Xml.Serialization.XmlElementAttribute("event-data")] MFPWebService.EVENT_DATA_TYPE eventdata,
        [System.Xml.Serialization.XmlAttributeAttribute()] ref System.String generic,
        [System.Xml.Serialization.XmlAttributeAttribute("product-family", DataType = "positiveInteger")] System.String productfamily,
        [System.Xml.Serialization.XmlAttributeAttribute("product-version")] System.String productversion,
        [System.Xml.Serialization.XmlAttributeAttribute("operation-version")] System.String operationversion) 
    {
        LogManager.Trace("WS.Event", TraceCategoryType.GENERAL, "start");
        String msg = null;
        if (eventdata == null)
        {
            msg = "Event parameter cannot be null";
            throw new SoapException(msg, SoapException.ClientFaultCode);
        }
        AbacusSharpSession oDeviceSession = null;
        // The session is found by the address inside the event's own device info. If no session
        // exists, the caller gets a client fault asking for a device restart, and nothing is
        // recorded.
        oDeviceSession = (AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(eventdata.deviceinfo.network_address);
        if (oDeviceSession == null)
        {
            LogManager.Trace("WebMethod_event", TraceCategoryType.ERROR, "Invalid device seesion");
            msg = "invalid device session. AbacusError 1004. Pleae restart the device";
            throw new SoapException(msg, SoapException.ClientFaultCode);
        }
        try
        {
            // Only job-completed and user-logout details are acted on. Any other details type
            // falls through and the call returns normally.
            if (eventdata.details is DETAILS_ON_JOB_COMPLETED_TYPE)
            {
                DETAILS_ON_JOB_COMPLETED_TYPE dets = (DETAILS_ON_JOB_COMPLETED_TYPE)eventdata.details;
                // Without device settings on the session, no tracking flags can be checked, so the
                // job is silently not recorded.
                if (oDeviceSession.Device != null)
                {
                    // Each job result type is recorded only when the device's matching flag is on.
                    // Document filing results follow TrackReprint. For example, a copy result on a
                    // device with TrackCopy off is dropped even if TrackPrint is on.
                    if (
                        (oDeviceSession.Device.TrackPrint && dets.JobResults is MFPWebService.JOB_RESULTS_PRINT_TYPE)
                        || (oDeviceSession.Device.TrackCopy && dets.JobResults is MFPWebService.JOB_RESULTS_COPY_TYPE)
                        || (oDeviceSession.Device.TrackScan && dets.JobResults is MFPWebService.JOB_RESULTS_SCAN_TYPE)
                        || (oDeviceSession.Device.TrackReprint && dets.JobResults is MFPWebService.JOB_RESULTS_DOCFILING_TYPE)
                        )
                    {
                        // The extractor is built from the completed-job details and the event's
                        // user info. ProcessActivity later reads the output summary from it.
                        ActivityClickExtractor oActiveExt = new ActivityClickExtractor((DETAILS_ON_JOB_COMPLETED_TYPE)eventdata.details, eventdata.userinfo);

                        // Print and non-print results apply the same status test. Events whose job
                        // status is Running or Paused are skipped, so only events with some other
                        // status produce activities.
                        if (dets.JobResults is MFPWebService.JOB_RESULTS_PRINT_TYPE)
                        {
                            if (((MFPWebService.JOB_RESULTS_BASE_TYPE)((MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE)eventdata.details).JobResults).jobstatus.status != E_JOB_STATUS_TYPE.JSTATUS_Running
                                && ((MFPWebService.JOB_RESULTS_BASE_TYPE)((MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE)eventdata.details).JobResults).jobstatus.status != E_JOB_STATUS_TYPE.JSTATUS_Paused)
                            {
                                ProcessActivity(ref oActiveExt, oDeviceSession);
                            }
                        }else
                            if (((MFPWebService.JOB_RESULTS_BASE_TYPE)((MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE)eventdata.details).JobResults).jobstatus.status != E_JOB_STATUS_TYPE.JSTATUS_Running
                                && ((MFPWebService.JOB_RESULTS_BASE_TYPE)((MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE)eventdata.details).JobResults).jobstatus.status != E_JOB_STATUS_TYPE.JSTATUS_Paused)
                            {
                                ProcessActivity(ref oActiveExt, oDeviceSession);
                            }
                    }
                }
            }
            else if (eventdata.details is DETAILS_ON_USER_LOGOUT_TYPE)
            {
                // OnLogOut receives the current session user's ID and runs before forms
                // authentication is signed out.
                oDeviceSession.OnLogOut(oDeviceSession.User.ID);
                DETAILS_ON_USER_LOGOUT_TYPE logout = (DETAILS_ON_USER_LOGOUT_TYPE)eventdata.details;
                // FormsAuthentication.SignOut clears the forms-authentication ticket for the
                // current request's context, which here is the device's SOAP call.
                System.Web.Security.FormsAuthentication.SignOut();
            }

        }
        catch (Exception ex)
        {
            // Every failure inside event handling reaches the device as a server fault carrying
            // the original exception message.
            throw new SoapException(ex.Message, SoapException.ServerFaultCode);

        }
    }

    /// <summary>
    /// Returns page limits for a job. The session is first ensured for print jobs only, then it
    /// must exist for the device's address, and the limits are read from application state by the
    /// device uuid that Hello stored credentials under.
    /// </summary>
    [WebMethod(Description = @"
			Authorize() is called by the MFP 
			when any job is about to start executing.
			It checks to see if the  account is authorized for the required 
			job settings, as determined by the function account balances.
			The MFP provides user_info and configdata 
			in order to be authorized. 
			The return is an array of TARGET_TYPE 
			which consists of page limits 
			for various job settings.
			")]
    [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/Authorize", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlArrayAttribute("xml-doc-limits")]
    [return: System.Xml.Serialization.XmlArrayItemAttribute("limits", IsNullable = false)]
    public MFPWebService.LIMITS_TYPE[] Authorize([System.Xml.Serialization.XmlElementAttribute("mfp-job-id")] MFPWebService.MFP_JOB_ID_TYPE mfpjobid,
        [System.Xml.Serialization.XmlElementAttribute("user-info")] MFPWebService.CREDENTIALS_BASE_TYPE userinfo,
        [System.Xml.Serialization.XmlElementAttribute("device-info")] MFPWebService.DEVICE_INFO_TYPE deviceinfo,
        [System.Xml.Serialization.XmlElementAttribute("job-settings")] MFPWebService.JOBSETTINGS_TYPE jobsettings,
        [System.Xml.Serialization.XmlAttributeAttribute()] ref System.String generic,
        [System.Xml.Serialization.XmlAttributeAttribute("product-family", DataType = "positiveInteger")] System.String productfamily,
        [System.Xml.Serialization.XmlAttributeAttribute("product-version")] System.String productversion,
        [System.Xml.Serialization.XmlAttributeAttribute("operation-version")] System.String operationversion)
    {
        LIMITS_TYPE[] limits = null;
        LogManager.Trace("WS.Authorize", TraceCategoryType.GENERAL, "start");
        // Only userinfo is checked here. The remaining steps use deviceinfo's address and uuid
        // directly.
        if (userinfo == null)
        {
            String msg = "Authorize parameter userinfo cannot be null";
            throw new SoapException(msg, SoapException.ClientFaultCode);
        }

        // The session is ensured only for print jobs. For any other job type, a missing session
        // leads to the server fault below.
        bool bStartSession = false;
        try
        {
            MFPWebService.TORVALIX_JOB_ID_TYPE torvalixJobId = null;
            if (mfpjobid != null)
            {
                if (mfpjobid.Item != null)
                {
                    // If Item holds a different job id type, this cast throws. The catch below
                    // traces the error and leaves bStartSession false, so the job is treated as
                    // non-print.
                    torvalixJobId = (MFPWebService.TORVALIX_JOB_ID_TYPE)mfpjobid.Item;
                    if (torvalixJobId != null)
                    {
                        LogManager.Trace("WS.Authorize", TraceCategoryType.GENERAL, "jobtype=" + torvalixJobId.jobtype.ToString());
                        // For example, a print job id sets the flag and EnsureSession runs, while
                        // a copy job id leaves the flag false.
                        if (torvalixJobId.jobtype == MFPWebService.E_MFP_JOB_TYPE.E_MFP_JOB_TYPE_PRINT)
                        {
                            bStartSession = true;
                        }
                    }
                }
            }
        }
        catch (Exception ex2)
        {
            LogManager.Trace("WS.Authorize get type ", ex2);
        }
        if (bStartSession)
        {
            LogManager.Trace("WS.Authorize", TraceCategoryType.GENERAL, "print job ensuring the session");
            EnsureSession(deviceinfo);
        }
        try
        {
            // The session is looked up again here because EnsureSession reports nothing back and
            // may have failed silently.
            AbacusSharpSession oDeviceSession = (AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(deviceinfo.network_address);
            if (oDeviceSession == null)
            {
                LogManager.Trace("WS.Authorize", TraceCategoryType.ERROR, "Invalid session and device ip=" + deviceinfo.network_address);
                // This fault is caught by the catch below and rethrown as a new server fault with
                // the same message.
                throw new SoapException("Unexpected error Please restart the device", SoapException.ServerFaultCode);
            }
            // The limits come from the credentials that Hello stored in application state under
            // this uuid, so they reflect the most recent Hello from the device.
            limits = AbacusSharpHelper.GetLimitsForAccount(Application, deviceinfo.uuid);

        }
        catch (Exception ex)
        {
            limits = null;
            throw new SoapException(ex.Message, SoapException.ServerFaultCode);
        }
        return limits;
    }

    /// <summary>
    /// Builds the ACL document for a remotely submitted job. It prefers the ACL archived during
    /// Hello and falls back to one built from application state. Either way, the account id is
    /// forced to the fixed value that GetUserInfo also returns.
    /// </summary>
    [WebMethod(Description = @"
			Authenticate() is called by the MFP when 
			it receives a job request from another device (such as 
			a print request from a PC). This is the MFP asking 
			external authority to authenticate this device.
			Authenticate() is NOT called during walk-up jobs 
			where the user has logged on via the MFP on front panel. 
			This is because the user is already authenticated 
			through methods called from the UI channel.
			")]
    [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/Authenticate", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("xml-doc-acl")]
    public MFPWebService.ACL_DOC_TYPE Authenticate([System.Xml.Serialization.XmlElementAttribute("user-info")] MFPWebService.CREDENTIALS_TYPE userinfo, [System.Xml.Serialization.XmlElementAttribute("device-info")] MFPWebService.DEVICE_INFO_TYPE deviceinfo, [System.Xml.Serialization.XmlAttributeAttribute()] ref System.String generic, [System.Xml.Serialization.XmlAttributeAttribute("product-family", DataType = "positiveInteger")] System.String productfamily, [System.Xml.Serialization.XmlAttributeAttribute("product-version")] System.String productversion, [System.Xml.Serialization.XmlAttributeAttribute("operation-version")] System.String operationversion) {
        LogManager.Trace("WS.Authenticate", TraceCategoryType.GENERAL, "Start");
        // This instance is replaced on every path that reaches the return. It is only a
        // placeholder until a lookup succeeds.
        MFPWebService.ACL_DOC_TYPE aclDoc = new MFPWebService.ACL_DOC_TYPE();
        String msg = "";
        if (userinfo == null)
        {
            msg = "Authenticate parameter user-info cannot be null";
            throw new SoapException(msg, SoapException.ClientFaultCode);
        }
        try
        {
            SharpDeviceData oDeviceData = null;
            // Reads the device data that Hello archived under this network address. A device that
            // never completed Hello yields null here and takes the fallback path.
            AbacusSharpHelper.GetSharpDeviceData(deviceinfo.network_address, out oDeviceData);
            if (oDeviceData != null && oDeviceData.AclDocType != null)
            {
                aclDoc = oDeviceData.AclDocType;
                aclDoc.userinfo.accountid = "1";
            }
            else
            {
                // The fallback uses the credentials that Hello stored under the device uuid.
                aclDoc = Helper.GetAclDocFormForMfp(Application, deviceinfo.uuid);
            }
            // The account id is always "1". GetUserInfo returns the same id, and ProcessActivity
            // treats a print user name of "1" as a placeholder to replace with the display name.
            aclDoc.userinfo.accountid = "1";

        }
        catch (Exception ex)
        {
            // Any failure, including a missing userinfo on the returned document, surfaces as a
            // server fault with the original message.
            aclDoc = null;
            throw new SoapException(ex.Message, SoapException.ServerFaultCode);
        }
        return aclDoc;
    }

    /// <summary>
    /// Describes the user currently logged in to the device's session. It returns account id "1"
    /// with login-name, display-name and email-address properties, or null when there is no session
    /// or no logged-in user.
    /// </summary>
    [WebMethod(Description = @"
			GetUserInfo() method is implemented by 
            external authority applications. It retrieves 
            information about the user identified by account-id.
            When the MFP needs information about the user, 
            it calls the GetUserInfo method exposed by the external 
            authority application's web service, passing the account-id. 
            This can occur just after EnableDevice or AuthenticateResponse.
            The CREDENTIALS_TYPE value returned tells the MFP information 
            about the user specified. Besides account-id, it contains metadata, 
            which in turn typically contains login-name, display-name and 
            email-address of the user.
			")]
    [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/GetUserInfo", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("user-info")]
    public MFPWebService.CREDENTIALS_TYPE GetUserInfo(MFPWebService.GETUSERINFO_ARG_TYPE arg,
        [System.Xml.Serialization.XmlAttributeAttribute()] ref System.String generic,
        [System.Xml.Serialization.XmlAttributeAttribute("product-family", DataType = "positiveInteger")] System.String productfamily,
        [System.Xml.Serialization.XmlAttributeAttribute("product-version")] System.String productversion,
        [System.Xml.Serialization.XmlAttributeAttribute("operation-version")] System.String operationversion)
    {
        LogManager.Trace("WS.GetUserInfo", TraceCategoryType.GENERAL, "start");
        // The session is found by the address nested in arg, the same key Hello used when it
        // started the session.
        AbacusSharpSession oDeviceSession = (AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(arg.deviceinfo.network_address);
        if (oDeviceSession != null)
        {
            if (oDeviceSession.User != null)
            {
                CREDENTIALS_TYPE userCred = new CREDENTIALS_TYPE();
                // Uses the same fixed account id that Authenticate sets, so the device's account
                // id and the one reported here agree.
                userCred.accountid = "1";
                userCred.metadata = new OPAQUE_DATA_TYPE();
                XmlElement[] xmlUserAtt = new XmlElement[3];
                // One owner document creates all three elements, so they can sit together in the
                // same metadata Any array.
                XmlDocument xmlDoc = new XmlDocument();
                // Each property is an element named property whose sys-name attribute tells the
                // device which field it carries.
                XmlElement loginName = xmlDoc.CreateElement("property");
                XmlAttribute attr = xmlDoc.CreateAttribute("sys-name");
                attr.Value = "login-name";
                loginName.Attributes.Append(attr);
                loginName.InnerText = oDeviceSession.User.ID;
                xmlUserAtt[0] = loginName;
                XmlElement DispName = xmlDoc.CreateElement("property");
                attr = xmlDoc.CreateAttribute("sys-name");
                attr.Value = "display-name";
                DispName.Attributes.Append(attr);
                // The display name is also set from User.ID, so login-name and display-name always
                // carry the same text.
                DispName.InnerText = oDeviceSession.User.ID;
                xmlUserAtt[1] = DispName;
                XmlElement email = xmlDoc.CreateElement("property");
                attr = xmlDoc.CreateAttribute("sys-name");
                attr.Value = "email-address";
                email.Attributes.Append(attr);
                email.InnerText = oDeviceSession.User.Email;
                xmlUserAtt[2] = email;
                // The three elements go into metadata's Any array in the order login name, display
                // name, email.
                userCred.metadata.Any = xmlUserAtt;
                return userCred;
            }
        }
        return null;
    }

    /// <summary>
    /// Only writes a trace entry. It checks no card data, stores nothing and returns normally to
    /// the device.
    /// </summary>
    [WebMethod(Description = @"
        NotifyUserCredentials() is implemented in ExternalAuthority applications.
        This method is invoked when user tries to login using an ICCard in MFP/TorvalixSimulator.
        The inserted/selected card credentials are sent through this webmethod.
        Along with credentials MFP/TorvalixSimulator sends the supported ICCard type.
        If the cardinfo received in this webmethod matches with the cardinfo sent in
        Hello() then ACL page is shown to the user.
        If the credentials are not valid then error screen will be shown to the user.
        ")]
    [SoapDocumentMethod("urn:schemas-sc-jp:mfp:torvalix-1-1/NotifyUserCredentials", RequestNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", ResponseNamespace = "urn:schemas-sc-jp:mfp:torvalix-1-1", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void NotifyUserCredentials([System.Xml.Serialization.XmlElementAttribute("user-info")] MFPWebService.CREDENTIALS_TYPE userinfo,
        [System.Xml.Serialization.XmlElementAttribute("device-info")] MFPWebService.DEVICE_INFO_TYPE deviceinfo,
        [System.Xml.Serialization.XmlAttributeAttribute()] ref System.String generic,
        [System.Xml.Serialization.XmlAttributeAttribute("product-family", DataType = "positiveInteger")] System.String productfamily,
        [System.Xml.Serialization.XmlAttributeAttribute("product-version")] System.String productversion,
        [System.Xml.Serialization.XmlAttributeAttribute("operation-version")] System.String operationversion)
    {
        LogManager.Trace("WS.NotifyUserCredentials", TraceCategoryType.GENERAL, "Start");
    }
    /// <summary>
    /// Turns one completed job into activity records, one per click counter in the output summary,
    /// and uploads them as a single list. Counters that yield zero pages or copies are skipped. Any
    /// exception while building records is traced, and nothing is uploaded for that job.
    /// </summary>
    private void ProcessActivity(ref ActivityClickExtractor ce, AbacusSharpSession oDeviceSession)
    {
        try
        {
            LogManager.Trace("WS.ProcessActivity", TraceCategoryType.GENERAL, "ProcessActivityStart");
            OutputSummary oSum;
            oSum = ce.GetOutputSummary();
            // A summary with no counters produces no activities and no upload.
            if (oSum.Counters.Count == 0) { return; }
            ActivityList _oActList = new ActivityList();
            // More than one counter means the job's sheets are split across counters, for example
            // one black-and-white and one color counter. This changes how copies and pages are
            // derived below.
            bool isMultiClass = oSum.Counters.Count > 1;
            bool isBWJob = false;
            int totsheets = 0;
            // The total over all counters is computed first, because the multi-counter branch
            // compares it with copies times pages.
            foreach (ClickCounter cc in oSum.Counters.Values)
            {
                totsheets += cc.BWSheets + cc.ClrSheets;
            }
            foreach (ClickCounter cc in oSum.Counters.Values)
            {
                Activity _oActivity = new Activity();
                // A counter counts as color when it has any color sheets at all.
                bool isColorJob = cc.ClrSheets > 0 ? true : false;
                _oActivity.Type = oSum.Type;
                string medianamefromDriver = "n/a";
                // The label depends on the summary type and the color flag. Unknown types get the
                // copy labels.
                switch (_oActivity.Type)
                {
                    case "print":
                        medianamefromDriver = isColorJob ? "Color Print Job" : "B/W Print Job";
                        // isBWJob is declared outside the loop. Once a print summary sets it, it
                        // stays true for every later counter of the same job.
                        isBWJob = true;
                        break;
                    case "copy":
                        medianamefromDriver = isColorJob ? "Color Copy Job" : "B/W Copy Job";
                        break;
                    case "scan":
                        medianamefromDriver = isColorJob ? "Color Scan Job" : "B/W Scan Job";
                        break;
                    default:
                        medianamefromDriver = isColorJob ? "Color Copy Job" : "B/W Copy Job";
                        break;
                }
                _oActivity.document.Name = medianamefromDriver;
                // Every activity gets the same fixed flag value.
                _oActivity.Flags = 8;
                // Print jobs take user, machine and document names from the job summary instead of
                // from the logged-in session user.
                if (isBWJob)
                {
                    LogManager.Trace("usernamesforPrintjob", TraceCategoryType.GENERAL, "Uname=" + oSum.UserName, " Dname=" + oSum.UserDisplayName);
                    {
                        _oActivity.document.UserName = oSum.UserName;
                        // "1" is the fixed account id set by Authenticate and GetUserInfo. When
                        // the summary carries it, or an empty name, a non-empty display name is
                        // used instead.
                        if (_oActivity.document.UserName == string.Empty || _oActivity.document.UserName == "1")
                        {
                            if (oSum.UserDisplayName != string.Empty)
                            {
                                _oActivity.document.UserName = oSum.UserDisplayName;
                                LogManager.Trace("username for print jobs is 1", TraceCategoryType.GENERAL, "diaplyname=",oSum.UserDisplayName);
                            }
                        }
                        _oActivity.document.Machinename = oSum.MachineName;
                        // The summary's document name replaces the label chosen in the switch
                        // above.
                        _oActivity.document.Name = oSum.DocumentName;
                    }
                }
                else if (oDeviceSession.User != null)
                {
                    // Non-print jobs take the user ID and billing fields from the user logged in
                    // on the device session. Without a logged-in user they carry no user name or
                    // billing data.
                    _oActivity.document.UserName = oDeviceSession.User.ID;
                    // copy job info are stored with logged in user info.
                    _oActivity.billing.UnlistedProjectNumber = oDeviceSession.User.BillingInfo.UnlistedProjectNumber;
                    _oActivity.billing.UnlistedPhaseNumber = oDeviceSession.User.BillingInfo.UnlistedPhaseNumber;
                    _oActivity.billing.ProjectNumber = oDeviceSession.User.BillingInfo.ProjectNumber;
                    _oActivity.billing.PhaseNumber = oDeviceSession.User.BillingInfo.PhaseNumber;
                    _oActivity.billing.Notes = oDeviceSession.User.BillingInfo.Notes;
                    _oActivity.billing.Medianame = oDeviceSession.User.BillingInfo.Medianame;
                    _oActivity.billing.Billcode = oDeviceSession.User.BillingInfo.Billcode;
                }
                // Custom billing fields are copied into new CustomField objects one by one, and
                // null entries are skipped. This runs for print jobs as well whenever a session
                // user exists.
                if (oDeviceSession != null && oDeviceSession.User != null && oDeviceSession.User.BillingInfo._customFileds != null && oDeviceSession.User.BillingInfo._customFileds.Length > 0)
                {
                    for (int jj = 0; jj < oDeviceSession.User.BillingInfo._customFileds.Length; jj++)
                    {
                        AbacusMFPCommonLib.CustomField cField = oDeviceSession.User.BillingInfo._customFileds[jj];
                        if (cField != null)
                        {
                            AbacusMFPCommonLib.CustomField cFiled = new CustomField();
                            cFiled.Id = cField.Id;
                            cFiled.Key = cField.Key;
                            cFiled.Name = cField.Name;
                            cFiled.Value = cField.Value;
                            _oActivity.billing.AddCustomFiled(cFiled);
                        }
                    }
                }

                // An activity is Accepted only when its billing project number is non-empty.
                // Otherwise it is marked Pending.
                string actStatus = "Accepted";
                {
                    if (_oActivity.billing.ProjectNumber == string.Empty)
                    {
                        actStatus = "Pending";
                    }
                }
                // Device name and serial come from the session's device settings, which Event has
                // already checked are present.
                _oActivity.document.Device = oDeviceSession.Device.DeviceName;
                _oActivity.Devserial = oDeviceSession.Device.SerialNumber;
                _oActivity.Source = "SHARP";
                _oActivity.Status = actStatus;
                long nCopies = 0;
                long nPages = 0;
                long nColors = 0;
                // For example, with counters of 6 black-and-white and 4 color sheets, Copies 2 and
                // Pages 5, the total of 10 equals 2 times 5. The black-and-white record then gets
                // copies 2 and pages 6/2=3, and the color record gets copies 2, pages 4/2=2 and
                // colors 4.
                if (isMultiClass)
                {
                    if (totsheets == oSum.Copies * oSum.Pages)
                    {
                        nCopies = oSum.Copies;
                        nPages = cc.BWSheets + cc.ClrSheets;
                        // This is integer division, so an uneven split rounds down. For example, 5
                        // sheets over 2 copies gives 2 pages.
                        nPages = nPages / nCopies;
                        nColors = cc.ClrSheets;
                    }
                    else
                    {
                        // When the totals disagree, each counter is recorded as one copy of all
                        // its sheets, so no sheets are lost.
                        nCopies = 1;
                        nPages = cc.BWSheets + cc.ClrSheets;
                        nColors = cc.ClrSheets;
                    }
                }
                else
                {
                    // For example, Copies 3 and Pages 4 with 12 sheets records 3 copies of 4
                    // pages. With 10 sheets it records 1 copy of 10 pages.
                    if (oSum.Copies * oSum.Pages == cc.BWSheets + cc.ClrSheets)
                    {
                        nCopies = oSum.Copies;
                        nPages = oSum.Pages;
                        nColors = cc.ClrSheets;
                    }
                    else
                    {
                        nCopies = 1;
                        nPages = cc.BWSheets + cc.ClrSheets ;
                        nColors = cc.ClrSheets;
                    }
                }

                // A record with no pages or no copies is dropped, but the other counters of the
                // same job are still processed.
                if (nPages <= 0 || nCopies <= 0)
                {
                    LogManager.Trace("Discarding activity", TraceCategoryType.GENERAL, " 0 pages or copies");
                    continue;
                }
                _oActivity.document.Copies = nCopies;
                _oActivity.document.Pages = nPages;
                _oActivity.document.Colorsheets = nColors;
                // Duplex sheets use integer halving. For example, 3 pages over 2 copies gives
                // (3/2)*2 = 2. Simplex jobs record 0.
                _oActivity.document.DuplexCount = oSum.Duplex ? ((nPages / 2) * nCopies) : 0;
                _oActivity.document.Color = isColorJob ? 1 : 0;
                _oActivity.document.Length = cc.Length;
                _oActivity.document.Width = cc.Width;
                _oActivity.document.Pagesizeref = cc.PageSizeName;
                _oActList.AddActivity(_oActivity);
            }
            try
            {
                // All records of the job are sent in one upload. A failed upload is traced here
                // and does not reach the outer catch.
                UploadActivities(_oActList);
            }
            catch (Exception ex)
            {
                LogManager.Trace("Failed to upload activity", ex);
            }

       }
        catch (Exception ex)
        {
            // An exception before the upload discards every record built so far for this job.
            LogManager.Trace("WS.ProcessActivity", ex);
        }
    }
    /// <summary>
    /// Sends a list of activities to the server named in the module settings and returns true only
    /// when the uploader reports success. Exceptions are traced and reported as false.
    /// </summary>
    private bool UploadActivities(ActivityList oList)
    {
        bool bReply = false;
        try
        {
            SettingsReader s = new SettingsReader(eModuleType.SUMService);
            // When the settings have no value, the server address defaults to localhost and the
            // port to 80.
            string strAbacus_SERVER_ADDRESS = s.QueryStringvalue("serveraddress", "localhost");
            int ABACUS_SERVER_PORT = s.QueryDWORDvalue("ServerPort", 80);
            // The chained assignment puts the same server address into the list's Servername, Name
            // and Ip fields.
            oList.Servername = oList.Name = oList.Ip = oList.Ip = strAbacus_SERVER_ADDRESS;
            oList.Port = ABACUS_SERVER_PORT;
            ActivityUploader oUp = new ActivityUploader(oList);
            ActivityUploadResult oRep = oUp.Upload();
            if (!oRep.Status)
            {
                // Both the failure and success traces include the list's XML, so the uploaded
                // content can be inspected in the log.
                LogManager.Trace("UploadActivities", TraceCategoryType.ERROR, "Failed to upload activities", oList.ToXml());
            }
            else
            {
                LogManager.Trace("UploadActivities", TraceCategoryType.GENERAL, "Succesfully uploaded activities", oList.ToXml());
                bReply = true;
            }
        }
        catch (Exception ex)
        {
            LogManager.Trace("UploadActivities", ex);
        }
        return bReply;
    }

    /// <summary>
    /// Single-activity variant of UploadActivities. It wraps the activity in a new list, sends it
    /// to the same configured server and returns true only when the uploader reports success.
    /// </summary>
    private bool UploadActivity(Activity oActivity)
    {
        bool bReply = false;
        try
        {
            SettingsReader s = new SettingsReader(eModuleType.SUMService);
            string strAbacus_SERVER_ADDRESS = s.QueryStringvalue("serveraddress", "localhost");
            int ABACUS_SERVER_PORT = s.QueryDWORDvalue("ServerPort", 80);
            ActivityList oList = new ActivityList();
            // The activity is wrapped in a list because the uploader works on ActivityList
            // instances.
            oList.AddActivity(oActivity);

            oList.Servername = oList.Name = oList.Ip = oList.Ip = strAbacus_SERVER_ADDRESS;
            oList.Port = ABACUS_SERVER_PORT;
            // The resolved address and port are traced before the uploader is created, so a wrong
            // setting shows up in the log even if the upload throws.
            LogManager.Trace("UploadActivity", TraceCategoryType.GENERAL, "s=" + strAbacus_SERVER_ADDRESS + " port=" + ABACUS_SERVER_PORT.ToString());ActivityUploader oUp = new ActivityUploader(oList);
            ActivityUploadResult oRep = oUp.Upload();
            if (!oRep.Status)
            {
                LogManager.Trace("UploadActivity", TraceCategoryType.ERROR, "Failed to upload activity", oList.ToXml());
            }
            else
            {
                LogManager.Trace("UploadActivity", TraceCategoryType.GENERAL, "Succesfully uploaded activity", oList.ToXml());
                bReply = true;
            }

        }
        catch (Exception ex)
        {
            LogManager.Trace("UploadActivity", ex);
        }
        // False here means either a failed upload status or an exception that was caught and
        // traced.
        return bReply;
    }
}
}
