/*
 * Finds devices on the network and reads or changes their setup, job-log, authentication and
 * content settings through the SDK's setup, job and auth libraries, returning results the caller
 * can show. Discovery uses one search manager that is built on first use. Each device event
 * fetches that device's description, checks it against the setup version worked out in the
 * constructor, and adds it to a list that SearchEndNotify receives when the search ends.
 * Descriptions are cached by IP address in m_DeviceDescriptionList. Most setting calls go through
 * CreateSetupManager, which fills that cache when an entry is missing and uses the cached port and
 * SSL flag to configure a new facade for each call. Most public methods report success and errors
 * through a StatusInfo rather than by throwing, while the search, listening and CreateSetupManager
 * methods rethrow, and a separate listener turns advertise and bye-bye notices into
 * MFPPowerStausChangedNotify calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.SearchDeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionSettingNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ReqAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResultStatusNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResConfirmNS;
using ChangeAuthenticationSettingRequest = DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests.ChangeAuthenticationSettingRequest;
using MainControlManagerFacade = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.MainControlManagerFacade;
using LogLevel = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.LogLevel;
using JobMainControlManager = DRADEVIO.OpenAPISDK.SequenceJobLibrary.MainControlManager;
using SetupMainControlManager = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.MainControlManager;
using ConnectionResult = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.ConnectionResult;
using SetupFunctionVersionType = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType;
using SetupResGetDeviceSetting = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetDeviceSettingNS.ResGetDeviceSetting;
using SetupReqGetDeviceSetting = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetDeviceSettingNS.ReqGetDeviceSetting;
using ApplicationType = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType;

namespace SampleAppCommonLib
{
    /// <summary>
    /// Each instance is bound for its whole lifetime to the one service type and version given to
    /// the constructor. Besides those, it holds the shared search and listener managers, the list
    /// of devices found in the current search, and the description cache that every device
    /// operation reads its port and SSL flag from.
    /// </summary>
    public class SetupCommonManager
    {
        // Member variable
        private List<SearchMFPInfo> m_SearchMFPInfoList;
        /// <summary>
        /// Built by whichever search method runs first and kept for the life of the instance.
        /// Because the subscription to OnEventSearchDevice is added only when this field is
        /// created, the handler stays attached exactly once however many searches follow.
        /// </summary>
        private SearchDeviceManager m_SearchManager = null;
        /// <summary>
        /// Created by the first StartListeningCommonEvent call, which also attaches
        /// OnEventAdvertise and OnEventByeBye once. StopListeningCommonEvent expects it to exist,
        /// so listening must be started before it can be stopped.
        /// </summary>
        private AdvertiseByeByeManager m_AdvertiseByeByeManager = null;
        /// <summary>
        /// Cache of device descriptions keyed by the IP address string exactly as callers pass it,
        /// so two spellings of one address are two keys. Entries are added by search events and by
        /// the first device call for an address. A later search event replaces the entry for its
        /// address. Nothing else removes entries, so a cached port or SSL flag stays in use until a
        /// new search reports that device again.
        /// </summary>
        private SortedList<string, DeviceDescription> m_DeviceDescriptionList;
        /// <summary>
        /// Worked out once in the constructor from the service type and version. Three places read
        /// it: the SetupFunctionVersion property, the support check in OnEventSearchDevice, and the
        /// facade settings built by CreateSetupManager.
        /// </summary>
        private DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType m_SetupVersion;
        /// <summary>
        /// During a search its numeric enum value, cast to byte, is compared with each
        /// FunctionInfo.Type the device reports. A device counts as supported only if one entry of
        /// that type carries the expected version.
        /// </summary>
        private ApplicationType m_ServiceType;
        /// <summary>
        /// Expected in major.minor form. OnEventSearchDevice splits it on '.' and compares the
        /// first two parts with the device's function version. SetSetupFunctionVersion instead
        /// matches the whole string exactly against its fixed cases.
        /// </summary>
        private string m_ServiceVersion;

        /// <summary>
        /// These are public delegate fields, not events, so any caller may replace or invoke them.
        /// OnEventSearchDevice invokes SearchEndNotify directly, so a handler has to be assigned
        /// before any search reaches its final event.
        /// </summary>
        public SearchEndNotifyEventHandler SearchEndNotify;
        /// <summary>
        /// Invoked with PowerStatus true by OnEventAdvertise and with PowerStatus false by
        /// OnEventByeBye. Like SearchEndNotify it is called directly, so a handler is needed before
        /// StartListeningCommonEvent is called.
        /// </summary>
        public MFPPowerChangedNotifyEventHandler MFPPowerStausChangedNotify;

        // Public Property
        public string ServiceFunctionVersion { get { return this.m_ServiceVersion; } }
        public string SetupFunctionVersion
        {
            get
            {
                switch (this.m_SetupVersion)
                {
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionE:
                        return "2.0";
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionF:
                        return "2.1";
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionH:
                        return "3.5";
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionI:
                        return "3.6";
                    default:
                        return "1.0";
                }
            }
        }

        //Contructor
        public SetupCommonManager(ApplicationType serviceType, string serviceVersion)
        {
            // The type and version are stored exactly as given and are not validated here. An
            // unknown pair only shows up later, as NoSupport from SetSetupFunctionVersion and as
            // devices reported unsupported.
            this.m_ServiceType = serviceType;
            this.m_ServiceVersion = serviceVersion;
            // Example: ScanTypeD with "3.1" gives VersionF, so SetupFunctionVersion reads 2.1. A
            // found device then counts as supported only if it reports a type-6 function at 2.1
            // and a ScanTypeD function at 3.1.
            m_SetupVersion = SetSetupFunctionVersion(this.m_ServiceType, this.m_ServiceVersion);
        }

        /// <summary>
        /// Search MFP by using UPnP
        /// </summary>
        public void StartUPnPSearch()
        {
            // The manager is created and subscribed only inside this null check. Subscribing on
            // every search would add OnEventSearchDevice again, and each device event would then
            // be handled once per subscription, adding duplicate entries to the result list.
            if (null == m_SearchManager)
            {
                // SearchDeviceManager creation
                m_SearchManager = new SearchDeviceManager();
                // Register to EventSearchDevice
                m_SearchManager.EventSearchDevice +=
                    new SearchDeviceEventHandler(
                        this.OnEventSearchDevice);
            }
            // Creation of UpnP Search condition
            SearchDeviceSetting searchSetting = new SearchDeviceSetting();

            // Protocol setting (UPnP)
            searchSetting.Protocol = 1;
            // UPnP Setting
            searchSetting.UpnpSetting = new UpnpSetting();
            // true: Perform the SSDP M-SEARCH with the ST field header specified as ssdp:alla false: default value (ST:upnp:rootdevice)
            searchSetting.UpnpSetting.IsSearchTargetDefault = true;
            // 1 to 120000 time-out value (ms) for waiting device response to ssdp M - SEARCH.
            searchSetting.UpnpSetting.Timeout = 30000;
            // IPv6 ON/OFF
            searchSetting.UpnpSetting.IsIPv6 = false;
            // Site-Local ON/OFF
            searchSetting.UpnpSetting.IsSiteLocal = false;
            // Startingup of MFP search by using UPnP
            try
            {
                // SearchDevice only starts the search. Found devices and the end of the search
                // arrive later as EventSearchDevice events handled by OnEventSearchDevice, which
                // builds the list passed to SearchEndNotify.
                this.m_SearchManager.SearchDevice(searchSetting);
            }
            catch (Exception ex)
            {
                // A failure to start the search reaches the caller as an exception. This differs
                // from the device-setting methods below, which catch everything and return a
                // StatusInfo.
                throw ex;
            }
        }

        /// <summary>
        ///Search MFP through SNMPv1 Broadcast
        /// </summary>
        /// <param name="broadCastAddress">Broad Cast Address for search</param>
        ///  <param name="snmpVersion">SNMP Version</param>
        ///  <param name="community">Community name</param>
        public void StartSNMPv1BroadCastSearch(string broadCastAddress, int snmpVersion, string community)
        {
            // Uses the same shared manager as the UPnP search, so both protocols report through
            // the one OnEventSearchDevice handler and the same result list.
            if (null == m_SearchManager)
            {
                // SearchDeviceManager creation
                m_SearchManager = new SearchDeviceManager();
                // Register to EventSearchDevice
                m_SearchManager.EventSearchDevice +=
                    new SearchDeviceEventHandler(
                        this.OnEventSearchDevice);
            }
            // Creation of SNMP Search condition
            SearchDeviceSetting searchSetting = new SearchDeviceSetting();

            // Protocol setting (SNMP)
            searchSetting.Protocol = 2;
            // SNMP Setting
            searchSetting.SnmpSetting = new SnmpSetting();
            // snmpVersion is passed through as given. This method fills only Verison1Setting with
            // the community string, so the caller has to pass a version number that fits a
            // community-based search.
            searchSetting.SnmpSetting.SnmpVerison = snmpVersion;
            searchSetting.SnmpSetting.RetryCount = 3;
            searchSetting.SnmpSetting.SessionTime = 10000;
            // Retry count, session time and port are the same fixed values in all four SNMP
            // searches. SearchType 1 is paired with BroadcastSetting in both broadcast methods,
            // while the two ping methods use 2 with PingSetting.
            searchSetting.SnmpSetting.SearchType = 1;
            searchSetting.SnmpSetting.Port = 21;
            searchSetting.SnmpSetting.Verison1Setting = new Verison1Setting();
            searchSetting.SnmpSetting.Verison1Setting.Community = community;
            searchSetting.SnmpSetting.BroadcastSetting = new BroadcastSetting();
            // BroadCastTime is fixed at 100000 for both broadcast searches and does not depend on
            // any argument.
            searchSetting.SnmpSetting.BroadcastSetting.BroadCastTime = 100000;
            // The array holds just the one address the caller gave, so each call searches a single
            // broadcast target.
            searchSetting.SnmpSetting.BroadcastSetting.BroadcastList = new string[] { broadCastAddress };
            // Startingup of MFP search by using SNMP
            try
            {
                // Starts the SNMP broadcast. Found devices arrive through OnEventSearchDevice
                // exactly as they do for UPnP.
                this.m_SearchManager.SearchDevice(searchSetting);
            }
            catch (Exception ex)
            {
                // As in the UPnP search, a failure to start is passed to the caller rather than
                // turned into a status.
                throw ex;
            }
        }

        /// <summary>
        ///Search MFP through SNMPv3 Broadcast
        /// </summary>
        /// <param name="broadCastAddress">Broad Cast Address for search</param>
        ///  <param name="snmpVersion">SNMP Version</param>
        ///  <param name="userName">User Name</param>
        ///  <param name="context">Context Name</param>
        public void StartSNMPv3BroadCastSearch(string broadCastAddress, int snmpVersion, string userName, string context)
        {
            // Shares the lazily created manager and its single subscription with the other search
            // methods.
            if (null == m_SearchManager)
            {
                // SearchDeviceManager creation
                m_SearchManager = new SearchDeviceManager();
                // Register to EventSearchDevice
                m_SearchManager.EventSearchDevice +=
                    new SearchDeviceEventHandler(
                        this.OnEventSearchDevice);
            }
            // Creation of SNMP Search condition
            SearchDeviceSetting searchSetting = new SearchDeviceSetting();

            // Protocol setting (SNMP)
            searchSetting.Protocol = 2;
            // SNMP Setting
            searchSetting.SnmpSetting = new SnmpSetting();
            // As in the v1 methods, the version number comes from the caller unchanged. Only the
            // v3 user and context settings are filled here.
            searchSetting.SnmpSetting.SnmpVerison = snmpVersion;
            searchSetting.SnmpSetting.RetryCount = 3;
            searchSetting.SnmpSetting.SessionTime = 10000;
            // SearchType 1 goes with the BroadcastSetting filled below, the same pairing as the v1
            // broadcast search.
            searchSetting.SnmpSetting.SearchType = 1;
            searchSetting.SnmpSetting.Port = 21;
            // SNMPv3 identifies the requester by user name and context name instead of the
            // community string used by the v1 methods.
            searchSetting.SnmpSetting.Verison3Setting = new Verison3Setting();
            searchSetting.SnmpSetting.Verison3Setting.UserName = userName;
            searchSetting.SnmpSetting.Verison3Setting.ContextName = context;
            searchSetting.SnmpSetting.BroadcastSetting = new BroadcastSetting();
            searchSetting.SnmpSetting.BroadcastSetting.BroadCastTime = 100000;
            // The search is limited to the one broadcast address passed in.
            searchSetting.SnmpSetting.BroadcastSetting.BroadcastList = new string[] { broadCastAddress };
            // Startingup of MFP search by using SNMP
            try
            {
                // Results come back through OnEventSearchDevice, so the version-support check
                // applies to v3 results in the same way.
                this.m_SearchManager.SearchDevice(searchSetting);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Search MFPs through SNMPv1 Ping
        /// </summary>
        /// <param name="snmpPingStartAddress">Ping Range 1st address</param>
        /// <param name="snmpPingEndAddress">Ping Range 2nd address</param>
        /// <param name="snmpVersion">Snmp Version</param>
        /// <param name="community">Community</param>
        public void StartSNMPv1PingSearch(string snmpPingStartAddress, string snmpPingEndAddress, int snmpVersion, string community)
        {
            // Reuses the shared manager, so a ping search started while another search runs goes
            // to the same manager object.
            if (null == m_SearchManager)
            {
                // SearchDeviceManager creation
                m_SearchManager = new SearchDeviceManager();
                // Register to EventSearchDevice
                m_SearchManager.EventSearchDevice +=
                    new SearchDeviceEventHandler(
                        this.OnEventSearchDevice);
            }
            // Creation of SNMP Search condition
            SearchDeviceSetting searchSetting = new SearchDeviceSetting();

            // Protocol setting (SNMP)
            searchSetting.Protocol = 2;
            // SNMP Setting
            searchSetting.SnmpSetting = new SnmpSetting();
            // snmpVersion is passed through as given. It should match the v1 community setting
            // filled below.
            searchSetting.SnmpSetting.SnmpVerison = snmpVersion;
            searchSetting.SnmpSetting.RetryCount = 3;
            searchSetting.SnmpSetting.SessionTime = 10000;
            // SearchType 2 goes with the PingSetting filled below instead of a BroadcastSetting.
            searchSetting.SnmpSetting.SearchType = 2;
            searchSetting.SnmpSetting.Port = 21;
            // A v1 ping search identifies itself with the community string, just like the v1
            // broadcast search.
            searchSetting.SnmpSetting.Verison1Setting = new Verison1Setting();
            searchSetting.SnmpSetting.Verison1Setting.Community = community;
            searchSetting.SnmpSetting.PingSetting = new PingSetting();
            // The range is given as two address strings. Neither format nor order is checked here,
            // so what a malformed or reversed range does is left to the SDK's search.
            searchSetting.SnmpSetting.PingSetting.StartIPAddress = snmpPingStartAddress;
            searchSetting.SnmpSetting.PingSetting.EndIPAddress = snmpPingEndAddress;
            try
            {
                // Starts the ping search. Devices that answer are reported one by one through
                // OnEventSearchDevice.
                this.m_SearchManager.SearchDevice(searchSetting);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Search MFPs through SNMPv3 Ping
        /// </summary>
        /// <param name="snmpPingStartAddress">Ping Range 1st address</param>
        /// <param name="snmpPingEndAddress">Ping Range 2nd address</param>
        /// <param name="snmpVersion">Snmp Version</param>
        /// <param name="userName">User Name</param>
        /// <param name="context">Context</param>
        public void StartSNMPv3PingSearch(string snmpPingStartAddress, string snmpPingEndAddress, int snmpVersion, string userName, string context)
        {
            // Same lazy creation as the other searches, keeping one handler subscription across
            // all four SNMP variants and UPnP.
            if (null == m_SearchManager)
            {
                // SearchDeviceManager creation
                m_SearchManager = new SearchDeviceManager();
                // Register to EventSearchDevice
                m_SearchManager.EventSearchDevice +=
                    new SearchDeviceEventHandler(
                        this.OnEventSearchDevice);
            }
            // Creation of SNMP Search condition
            SearchDeviceSetting searchSetting = new SearchDeviceSetting();

            // Protocol setting (SNMP)
            searchSetting.Protocol = 2;
            // SNMP Setting
            searchSetting.SnmpSetting = new SnmpSetting();
            // Version number from the caller. Only the v3 user and context fields are filled for
            // authentication.
            searchSetting.SnmpSetting.SnmpVerison = snmpVersion;
            searchSetting.SnmpSetting.RetryCount = 3;
            searchSetting.SnmpSetting.SessionTime = 10000;
            // The ping search type, paired with the PingSetting range below.
            searchSetting.SnmpSetting.SearchType = 2;
            searchSetting.SnmpSetting.Port = 21;
            searchSetting.SnmpSetting.Verison3Setting = new Verison3Setting();
            // User name and context name replace the community string used by the v1 ping search.
            searchSetting.SnmpSetting.Verison3Setting.UserName = userName;
            searchSetting.SnmpSetting.Verison3Setting.ContextName = context;
            searchSetting.SnmpSetting.PingSetting = new PingSetting();
            // Start and end addresses are passed through unchecked, as in the v1 ping search.
            searchSetting.SnmpSetting.PingSetting.StartIPAddress = snmpPingStartAddress;
            searchSetting.SnmpSetting.PingSetting.EndIPAddress = snmpPingEndAddress;
            try
            {
                // Results flow through OnEventSearchDevice like every other search.
                this.m_SearchManager.SearchDevice(searchSetting);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stop Searching MFPs
        /// </summary>
        public void StopSearchingMFPs()
        {
            // Expects one of the search methods to have run first, because m_SearchManager is
            // created only there.
            try
            {
                // Cancels only when a search is still running, so calling this after the search
                // has ended does nothing.
                if (this.m_SearchManager.IsSearchRunning())
                {
                    // Cancelling does not itself call SearchEndNotify. That notification only
                    // comes from an EndFlg event handled in OnEventSearchDevice.
                    this.m_SearchManager.SearchCancel();
                }
            }
            catch (Exception ex)
            {

                // Exceptions from the running check or from cancelling reach the caller.
                throw ex;
            }
        }

        /// <summary>
        /// OnEventSearchDevice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnEventSearchDevice(object sender, SearchDeviceEventArgs e)
        {
            // Determine whether search device completed
            if (e.EndFlg)
            {
                //Completion of device search
                SearchEndNotifyEventArgs searchEndNotifyEventArgs = new SearchEndNotifyEventArgs(this.m_SearchMFPInfoList);
                // Hands over the list built during this search. If no device in the search could
                // be described, the list was never created and the args carry null.
                SearchEndNotify(this, searchEndNotifyEventArgs);
                if (null != this.m_SearchMFPInfoList)
                {
                    // The list is emptied after SearchEndNotify returns, so the next search starts
                    // from no entries. The same List object is kept and reused.
                    this.m_SearchMFPInfoList.Clear();
                }
            }
            else
            {
                //Receiption notice of search successful
                SearchMFPInfo singleSearchMFPInfo = new SearchMFPInfo();
                /* get IP address as MFP value */
                singleSearchMFPInfo.IPAddress = e.SearchDeviceInfo.IPAddress;
                // Each device event fetches that device's description inside the handler before
                // anything is added.
                DeviceDescription deviceDescription;
                // A device whose description cannot be read fails the check below and is left out
                // of the result list entirely. It is also not cached.
                StatusInfo statusInfo = GetDeviceDescription(e.SearchDeviceInfo.IPAddress, out deviceDescription);
                // Everything below runs only for a readable description, so every listed device
                // has a product name and a cache entry.
                if (statusInfo.Result == true)
                {
                    /* get product name as MFP value */
                    singleSearchMFPInfo.ProductName = deviceDescription.Configuration.DeviceConfiguration.ProductName;
                    /* check version support */
                    if (null == deviceDescription.External)
                    {
                        singleSearchMFPInfo.IsVersionSupported = false;
                    }
                    else
                    {
                        //external - functioninfo
                        bool setupVersionCorrect = false;
                        // Both flags must end up true: a type-6 function must match
                        // m_SetupVersion, and a function of the service type must match
                        // m_ServiceVersion.
                        bool serviceVersionCorrect = false;
                        // Every FunctionInfo entry is checked. A matching entry sets its flag to
                        // true, and only the NoSupport default below ever sets false, so a single
                        // matching entry anywhere in the list is enough.
                        foreach (FunctionInfo functionInfo in deviceDescription.External.FunctionInfoList.FunctionInfo)
                        {
                            // function type 6: Setup
                            if (functionInfo.Type == 6)
                            {
                                // Example: with VersionH, a type-6 entry of 3.5 sets the flag, but
                                // an entry of 3.6 does not, because each setup version accepts
                                // exactly one major and minor pair.
                                switch (m_SetupVersion)
                                {
                                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionE:
                                        if ((functionInfo.FunctionVersion.Major == 2) && (functionInfo.FunctionVersion.Minor == 0))
                                        {
                                            setupVersionCorrect = true;
                                        }
                                        break;
                                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionF:
                                        if ((functionInfo.FunctionVersion.Major == 2) && (functionInfo.FunctionVersion.Minor == 1))
                                        {
                                            setupVersionCorrect = true;
                                        }
                                        break;
                                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionH:
                                        if ((functionInfo.FunctionVersion.Major == 3) && (functionInfo.FunctionVersion.Minor == 5))
                                        {
                                            setupVersionCorrect = true;
                                        }
                                        break;
                                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType.VersionI:
                                        if ((functionInfo.FunctionVersion.Major == 3) && (functionInfo.FunctionVersion.Minor == 6))
                                        {
                                            setupVersionCorrect = true;
                                        }
                                        break;
                                    // NoSupport never matches, so an instance built with an
                                    // unknown type and version marks every device unsupported.
                                    default:
                                        setupVersionCorrect = false;
                                        break;
                                }
                            }

                            // The service type is compared through its numeric enum value cast to
                            // byte. If that value is 6, the same entry is checked against both the
                            // setup version and the service version.
                            if (functionInfo.Type == (byte)this.m_ServiceType)
                            {
                                // Example: "3.1" splits into "3" and "1", and an entry with Major
                                // 3 and Minor 1 matches because both sides are compared as decimal
                                // strings. Parts after the second are ignored, and a part written
                                // "01" would never equal the device's "1".
                                string[] serviceVersion = this.m_ServiceVersion.Split('.');
                                if ((functionInfo.FunctionVersion.Major.ToString() == serviceVersion[0]) &&
                                    (functionInfo.FunctionVersion.Minor.ToString() == serviceVersion[1]))
                                {
                                    serviceVersionCorrect = true;
                                }
                            }
                        }
                        // Supported only when both checks found a match. A device with the right
                        // setup version but another service version is listed as unsupported.
                        if (setupVersionCorrect && serviceVersionCorrect)
                        {
                            singleSearchMFPInfo.IsVersionSupported = true;
                        }
                        else
                        {
                            singleSearchMFPInfo.IsVersionSupported = false;
                        }
                    }
                    // Created when the first readable device of a search arrives. After the final
                    // event it is cleared, not dropped.
                    if (null == this.m_SearchMFPInfoList)
                    {
                        this.m_SearchMFPInfoList = new List<SearchMFPInfo>();
                    }
                    // Every readable device is added, whether supported or not. The caller filters
                    // on IsVersionSupported.
                    this.m_SearchMFPInfoList.Add(singleSearchMFPInfo);
                    // The cache exists at this point because GetDeviceDescription creates it on
                    // success. The Remove comes first because SortedList.Add throws on a duplicate
                    // key, and removing lets this newer description replace the old one.
                    if (m_DeviceDescriptionList.ContainsKey(e.SearchDeviceInfo.IPAddress))
                    {
                        m_DeviceDescriptionList.Remove(e.SearchDeviceInfo.IPAddress);
                    }
                    // Caching here means that later device calls to this address skip the
                    // description lookup and use this port and SSL flag.
                    m_DeviceDescriptionList.Add(e.SearchDeviceInfo.IPAddress, deviceDescription);
                }
            }
        }

        /// <summary>
        /// Get Device Description
        /// </summary>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="deviceDescription">Device Description (output)</param>
        /// <returns>StatusInfo (true: success/ false: failed)</returns>
        public StatusInfo GetDeviceDescription(string ipAddress, out DeviceDescription deviceDescription)
        {
            // Creates a new description manager for every lookup. Nothing is shared between
            // lookups except the cache list this method may create.
            DeviceDescriptionManager deviceDescriptionManager = new DeviceDescriptionManager();
            DeviceDescriptionSetting deviceDescriptionSetting = new DeviceDescriptionSetting();
            // The out value is assigned before the try, so it holds an object even when the lookup
            // fails. Callers must rely on statusInfo.Result, not on a null check.
            deviceDescription = new DeviceDescription();
            deviceDescriptionSetting.IPAddress = ipAddress;
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // The SDK fills deviceDescription through the ref argument, and the returned
                // status is the only success signal.
                ResultStatus resultStatus = deviceDescriptionManager.GetDeviceDescription(deviceDescriptionSetting, ref deviceDescription);
                // "1" is the only value taken as success. Any other value reports "Cannot get
                // Device Description".
                if (resultStatus.ResultStatusInfo == "1")
                {
                    // The cache list is only created here, never filled: each caller adds the
                    // description itself. OnEventSearchDevice relies on this creation before its
                    // own Add.
                    if (null == this.m_DeviceDescriptionList)
                    {
                        this.m_DeviceDescriptionList = new SortedList<string, DeviceDescription>();
                    }
                    // Success only means the description was read. Callers still decide whether to
                    // cache it.
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;

                    // A non-success status gives only the indented "Cannot get" line, while the
                    // catch below adds a "Failure." header and the exception message.
                    StringBuilder strError = new StringBuilder();
                    strError.Append("    Cannot get Device Description.");
                    statusInfo.ErrorInfo = strError.ToString();
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                // The exception path text is the header line, then the "Cannot get" line, then the
                // exception message on its own line.
                StringBuilder strError = new StringBuilder("  Failure." + Environment.NewLine);
                strError.Append("    Cannot get Device Description." + Environment.NewLine + ex.Message);
                statusInfo.ErrorInfo = strError.ToString();
            }
            // Returned on every path; this method never throws to its callers.
            return statusInfo;
        }

        /// <summary>
        /// Get MFPDevice Informaiton
        /// </summary>
        /// <param name="ipAddress">IP Address</param>
        ///<param name="openAPIUserName">OpenAPI User Name</param>
        ///<param name="openAPIPassword">OpenAPI Password</param>
        /// <param name="deviceInfo">out DeviceInfo</param>
        /// <returns>StatusInformation</returns>
        public StatusInfo GetDeviceInformation(string ipAddress, string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceInfoNS.DeviceInfo deviceInfo)
        {
            try
            {
                // No admin password is passed; the facade is configured with null in that
                // position. If the description cannot be read, CreateSetupManager returns null,
                // the next call throws, and the catch reports only the exception message.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, null, openAPIUserName, openAPIPassword);
                // GetDeviceInfo runs on a facade made for this call alone, with the cached port
                // and SSL flag.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.ConnectionResult connectionResult = mainControlManagerFacade.GetDeviceInfo();

                if (connectionResult == DRADEVIO.OpenAPISDK.SequenceSetupLibrary.ConnectionResult.Success)
                {
                    // DeviceInfo is read from the facade only after a successful GetDeviceInfo.
                    // Every other path sets the out value to null.
                    deviceInfo = mainControlManagerFacade.DeviceInfo;
                    StatusInfo statusInfo = new StatusInfo();
                    statusInfo.Result = true;
                    return statusInfo;
                }
                else
                {
                    // A non-success result gets a fixed message here, rather than the
                    // LastConnectionError details the other facade methods report through
                    // ToErrorString.
                    StringBuilder strError = new StringBuilder("  Failure." + Environment.NewLine);
                    strError.Append("    Cannot get Device Information.");

                    deviceInfo = null;
                    StatusInfo statusInfo = new StatusInfo();
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = strError.ToString();
                    return statusInfo;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those raised by CreateSetupManager, come back with the
                // bare exception message and a null deviceInfo.
                deviceInfo = null;
                StatusInfo statusInfo = new StatusInfo();
                statusInfo.Result = false;
                statusInfo.ErrorInfo = ex.Message;
                return statusInfo;
            }
        }

        /// <summary>
        /// Change Authentication
        /// </summary>
        /// <param name="isRelayAuthenticationMode">true if relay authentication is used,otherwise use secondary authentication</param>
        /// <param name="boxAdminAllow">true if login in box administrator mode is permitted,otherwise false</param>
        /// <param name="publicUserAllow">true if login in public user mode is permitted,otherwise false</param> 
        /// <param name="openAPIUserName">openAPIUserName</param>
        /// <param name="OpenAPIPassword">OpenAPIPassword</param>
        /// <param name="applicationType">application type</param>
        /// <returns></returns>
        public StatusInfo ChangeAuthentication(string ipAddress, string adminPassword, bool isRelayAuthenticationMode, bool boxAdminAllow, bool publicUserAllow, string openAPIUserName, string OpenAPIPassword, ApplicationType applicationType)
        {
            try
            {
                StatusInfo statusInfo = new StatusInfo();

                // The request below is sent by authRequest.Send with the address and admin
                // password, not through this facade.
                MainControlManagerFacade mainManager = new MainControlManagerFacade(ipAddress);

                // Logging at Info level goes to the application's base directory, the same as in
                // CreateSetupManager.
                mainManager.InitCommonLibrarySetting(LogLevel.Info, AppDomain.CurrentDomain.BaseDirectory);

                // The three flags come straight from the arguments: relay authentication,
                // box-administrator login and public-user login.
                ChangeAuthenticationSettingRequest authRequest = new ChangeAuthenticationSettingRequest();
                authRequest.RelayAuthentication = isRelayAuthenticationMode;
                authRequest.AllowBoxAdmin = boxAdminAllow;
                authRequest.AllowPublicUser = publicUserAllow;
                authRequest.ClientProtocol.OpenAPIAuthentication.LoginName = openAPIUserName;
                authRequest.ClientProtocol.OpenAPIAuthentication.Password = OpenAPIPassword;
                authRequest.ClientProtocol.FunctionVersion.ApplicationType = applicationType;

                // Example: AuthenticationBrowser announces function version 1.1. Any other type,
                // such as Authentication or PullPrint, announces 2.0, whatever m_ServiceVersion
                // the instance was built with.
                if (applicationType == ApplicationType.AuthenticationBrowser)
                {
                    authRequest.ClientProtocol.FunctionVersion.Major = 1;
                    authRequest.ClientProtocol.FunctionVersion.Minor = 1;
                }
                else
                {
                    // The 2.0 pair is used for every type other than AuthenticationBrowser,
                    // including types that are not authentication types at all.
                    authRequest.ClientProtocol.FunctionVersion.Major = 2;
                    authRequest.ClientProtocol.FunctionVersion.Minor = 0;
                }

                // Send returns whether the device accepted the change. On false, NackError holds
                // the device's reason.
                bool checkSend = authRequest.Send(ipAddress, adminPassword);

                if (checkSend == true)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    // The error text is "  Failure. ", a newline, then NackError as the device
                    // returned it.
                    statusInfo.ErrorInfo = "  Failure. " + Environment.NewLine + authRequest.NackError;
                }
                return statusInfo;
            }
            catch (Exception ex)
            {
                // Any exception, from building the request or from sending it, becomes a failed
                // status carrying only the exception message.
                StatusInfo statusInfo = new StatusInfo();
                statusInfo.Result = false;
                statusInfo.ErrorInfo = ex.Message;
                return statusInfo;
            }
        }

        /// <summary>
        /// Asks the job library about job-log memory for one registered application. It makes sure
        /// the address has a cached description, then configures a job manager with the cached port
        /// and SSL flag. It sends a Confirm for the given item and application number and fills
        /// resConfirm. Errors come back in the StatusInfo, with Nack and Fault entries turned into
        /// text lines.
        /// </summary>
        public StatusInfo ConfirmJobLogMemoryStatus(string ipAddress, string adminPassword, 
            int applicationNumber, int item, ref ResConfirm resConfirm)
        {
            StatusInfo statusInfo;

            try
            {
                statusInfo = new StatusInfo();

                // Uses the job library's own manager rather than the setup facade, so
                // CreateSetupManager's settings, including m_SetupVersion, play no part here.
                JobMainControlManager joblogManager = new JobMainControlManager(ipAddress);

                // Creates the cache when this is the first device call since the instance was
                // built.
                if (null == this.m_DeviceDescriptionList)
                {
                    this.m_DeviceDescriptionList = new SortedList<string, DeviceDescription>();
                }

                // The description is fetched only on a cache miss. A description fetched once is
                // reused for all later calls to the same address.
                if (!m_DeviceDescriptionList.ContainsKey(ipAddress))
                {
                    DeviceDescription deviceDescription;
                    StatusInfo status = GetDeviceDescription(ipAddress, out deviceDescription);

                    if (status.Result == true)
                    {
                        // The inner check keeps the Add from throwing on a duplicate key.
                        if (m_DeviceDescriptionList.ContainsKey(ipAddress))
                        {
                            m_DeviceDescriptionList.Remove(ipAddress);
                        }
                        m_DeviceDescriptionList.Add(ipAddress, deviceDescription);
                    }
                    else
                    {
                        // The lookup status is returned as is, so the caller sees its "Cannot get
                        // Device Description" text.
                        return status;
                    }
                }

                // Logging is set up through the job library's own settings object.
                CommonLibrarySetting commonSetting = new CommonLibrarySetting();
            
                commonSetting.LogInfo = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS.LogInfo();
                // Log files go to the application's base directory.
                commonSetting.LogInfo.OutputFolder = AppDomain.CurrentDomain.BaseDirectory;
                commonSetting.LogInfo.OutputType = 2;
                
                // In this method logging is initialised before the communication settings.
                // SetJobLogSettings and GetJobLogSetting do these two steps the other way round.
                joblogManager.InitCommonLibrarySetting(commonSetting);

            
                // Everything the job manager needs to reach the device is set on this object
                // before the Confirm is sent.
                DeviceCommunicationSetting deviceCommnicationSetting = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting();
            
                deviceCommnicationSetting.FunctionVersionSetting = new FunctionVersionSetting();
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionVersionNS.FunctionVersion();
                // The function version announced is fixed at 1.0 for the job-management type and
                // does not use m_ServiceVersion.
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType = "4";//jobmanagement
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.Major = "1";
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.Minor = "0";
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.Special = "";

                deviceCommnicationSetting.ReceiveSetting = new ReceiveSetting();
                deviceCommnicationSetting.SendSetting = new SendSetting();
                // Port and SSL flag come from the cached description, so they depend on the cache
                // step above having succeeded. PortNo is cast to int.
                deviceCommnicationSetting.SendSetting.Ssl = m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl;
                deviceCommnicationSetting.SendSetting.Port = (int)(this.m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.PortNo);
                // The send timeout is fixed at 5000 for this request.
                deviceCommnicationSetting.SendSetting.Timeout = (int)5000;
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS.OpenAPIAuthentication();
                // OpenAPI authentication here uses a fixed user name with adminPassword rather
                // than the caller's OpenAPI credentials.
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication.UserName = "Admin";
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication.Password = adminPassword;
                deviceCommnicationSetting.SendSetting.OpenAPIVersion = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS.OpenAPIVersion();
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS.ProtocolVersion();
                // Protocol version 101.0 is the same pair the setup-library methods below send.
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Major = "101";
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Minor = "0";

                deviceCommnicationSetting.DeviceLoginSetting = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS.DeviceLoginSetting();
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS.OperatorInfo();
                // The device login uses a fixed operator name, different from the OpenAPI user
                // above, with the same adminPassword.
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo.UserName = "LogAdmin";
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo.UserPassword = adminPassword;
                deviceCommnicationSetting.DeviceLoginSetting.DeviceLock = "2";//devicelock none

                joblogManager.InitDeviceCommunicationSetting(deviceCommnicationSetting);

                ReqConfirm confirm = new ReqConfirm();

                // Item and application number are sent as decimal strings, so 3 becomes "3".
                confirm.Item = item.ToString();
                confirm.ApplicationRegistration = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS.ApplicationRegistration();
                confirm.ApplicationRegistration.No = applicationNumber.ToString();

                // Confirm fills resConfirm through its ref argument, while the returned status
                // alone decides success.
                DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.StatusInfoNS.StatusInfo result = joblogManager.Confirm(confirm, ref resConfirm);

                // "1" is the only TotalStatus taken as success.
                if (result.TotalStatus == "1")
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    StringBuilder strError = new StringBuilder("  Failure. ");
                    strError.Append(Environment.NewLine);
                    // Each error entry adds one text segment with no separator between entries.
                    // Example: a Nack entry for process P with code C and description D adds "
                    // MFP returned Nack Response in P. C:D" after the header line.
                    foreach (DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.StatusInfoNS.StatusErrorInfo error in result.ErrorInfoList.StatusErrorInfo)
                    {

                        // StatusID "1" is read from Result.ErrorInfo. Any other ID is read from
                        // Fault.detail.Result, so such an entry is expected to carry a Fault.
                        if (error.StatusID == "1")
                        {
                            strError.Append(string.Format("   MFP returned Nack Response in {0}. {1}:{2}", error.ProcessName, error.Result.ErrorInfo.Code, error.Result.ErrorInfo.Description));
                        }
                        else
                        {
                            strError.Append(string.Format("   MFP returned Fault Response in {0}. {1}:{2}", error.ProcessName, error.Fault.detail.Result.ErrorDetails, error.Fault.detail.Result.ErrorDescription));
                        }
                    }
                    statusInfo.ErrorInfo = strError.ToString();
                }
                return statusInfo;
            }
            catch (Exception ex)
            {
                // A fresh status replaces any half-built one, and it carries only the exception
                // message.
                statusInfo = new StatusInfo();
                statusInfo.Result = false;
                statusInfo.ErrorInfo = ex.Message;
                return statusInfo;
            }
        }

        /// <summary>
        /// Create Setup Manager
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>MainControlManagerFacade</returns>
        public MainControlManagerFacade CreateSetupManager(string ipAddress, string adminPassword, string openAPIUserName, string openAPIPassword)
        {
            try
            {
                // A new facade is built on every call, so each public operation runs on its own
                // facade. The operations share only the description cache.
                MainControlManagerFacade mainControlManagerFacade = new MainControlManagerFacade(ipAddress);

                // Logs at Info level into the application's base directory, the same setting
                // ChangeAuthentication uses.
                mainControlManagerFacade.InitCommonLibrarySetting(DRADEVIO.OpenAPISDK.SequenceSetupLibrary.LogLevel.Info, AppDomain.CurrentDomain.BaseDirectory);

                // Creates the cache when no search or earlier device call has done so.
                if (null == this.m_DeviceDescriptionList)
                {
                    this.m_DeviceDescriptionList = new SortedList<string, DeviceDescription>();
                }

                // The description is fetched only when the address is not cached yet.
                if (!m_DeviceDescriptionList.ContainsKey(ipAddress))
                {
                    DeviceDescription deviceDescription;
                    StatusInfo status = GetDeviceDescription(ipAddress, out deviceDescription);
                    // On success the description is cached under the exact address string, and
                    // later calls skip the lookup.
                    if (status.Result == true)
                    {
                        if (m_DeviceDescriptionList.ContainsKey(ipAddress))
                        {
                            m_DeviceDescriptionList.Remove(ipAddress);
                        }
                        m_DeviceDescriptionList.Add(ipAddress, deviceDescription);
                    }
                    else
                    {
                        // Null signals that no description could be read, and the lookup's error
                        // text is not passed on. GetApplicationList and DeleteApplication test for
                        // null and report their own message. Callers that use the result directly
                        // end up in their catch with the exception message.
                        return null;
                    }
                }

                // Argument order: the setup version from the constructor, the cached port cast to
                // int, the fixed 10000, the cached SSL flag, the OpenAPI user and password, a
                // fixed admin user name, then adminPassword. Some callers pass null for
                // adminPassword.
                mainControlManagerFacade.InitDeviceCommunicationSetting(this.m_SetupVersion, (int)(this.m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.PortNo),
                            10000, this.m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl,
                            openAPIUserName, openAPIPassword, "Admin", adminPassword);
                return mainControlManagerFacade;
            }
            catch (Exception ex)
            {
                // Exceptions are passed to the caller. Every caller shown wraps this call in its
                // own try.
                throw ex;
            }
        }

        /// <summary>
        /// Login to MFP
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo MFPLogin(string ipAddress, string adminPassword, string openAPIUserName, string openAPIPassword)
        {
            // Created before the try so both the success path and the catch fill the same object.
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // Login runs on a facade built just for this call. MFPLogout builds a different
                // facade object.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // The ConnectionResult alone decides success. Details of a failure are read from
                // LastConnectionError.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.ConnectionResult connectionResult = mainControlManagerFacade.Login();
                if (connectionResult == DRADEVIO.OpenAPISDK.SequenceSetupLibrary.ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    // The facade's error entries become text through ToErrorString, under a "
                    // Failure. " header.
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                // Exceptions give "Failure " and a newline before the message, a different header
                // from the one ToErrorString writes.
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Logout from MFP
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo MFPLogout(string ipAddress, string adminPassword, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // A new facade again, so nothing from an earlier MFPLogin call is carried over in
                // this object.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Logout's result is reported the same way as Login's.
                ConnectionResult connectionResult = mainControlManagerFacade.Logout();
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    // Same error text building as MFPLogin, from this facade's
                    // LastConnectionError.
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Check MFP Avalability
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo CheckDeviceAvailability(string ipAddress, string adminPassword, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // Like the other facade methods, this call first needs a cached or fetchable
                // description for the address.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // An unreachable device shows up either as a non-success result with
                // LastConnectionError details or as an exception caught below.
                ConnectionResult connectionResult = mainControlManagerFacade.IsDeviceAlive();
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get Application List
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="applicationList">out application list</param>
        /// <returns>Response info</returns>
        public StatusInfo GetApplicationList(string ipAddress, string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationInfoNS.ApplicationInfoCollection applicationList)
        {
            try
            {
                // No admin password is passed; the facade is configured with null in that
                // position.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, null, openAPIUserName, openAPIPassword);

                // A null facade means the device description could not be read. The method then
                // returns its own message instead of throwing on the next call.
                if (null == mainControlManagerFacade)
                {
                    StatusInfo status = new StatusInfo();
                    status.Result = false;
                    StringBuilder strError = new StringBuilder("  Failure. " + Environment.NewLine);
                    strError.Append(" Cannot get OpenAPI Setting of the target MFP.");
                    status.ErrorInfo = strError.ToString();
                    // The out parameter has to be assigned on every return path, so it is set to
                    // null before this early return.
                    applicationList = null;
                    return status;
                }
                // The out list comes straight from the facade. On a non-success result it holds
                // whatever the facade assigned.
                ConnectionResult connectionResult = mainControlManagerFacade.GetApplicationList(out applicationList);

                if (connectionResult == ConnectionResult.Success)
                {
                    StatusInfo status = new StatusInfo();
                    status.Result = true;
                    return status;
                }
                // A non-success result reports LastConnectionError through ToErrorString.
                StatusInfo statusInfo = new StatusInfo();
                statusInfo.Result = false;
                statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                return statusInfo;
            }
            catch (Exception ex)
            {
                // On an exception the out list is set to null and the message is wrapped under
                // "Failure ".
                StatusInfo statusInfo = new StatusInfo();
                applicationList = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
                return statusInfo;
            }
        }

        /// <summary>
        /// Retrieve Application Details
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="applicationNo">applicationN</param> 
        /// <param name="applicationId">applicationID</param>
        ///<param name="applicationType">applicationType</param>
        /// <param name="openAPIUserName">OpenAPI User Name</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>   
        /// <param name="applicationDetails">application details</param>
        /// <returns>Response info</returns>
        public StatusInfo GetApplicationDetails(string ipAddress, string adminPassword, int applicationNo, string applicationId, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType applicationType, string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationSetting applicationDetails)
        {
            // The status, out value and result are set before the try so every path returns
            // defined values.
            StatusInfo statusInfo = new StatusInfo();
            applicationDetails = null;
            // Starting from Fault means a type the switch does not handle, such as Setup or
            // JobManagement, passes through the default with the result still Fault. It is then
            // reported with LastConnectionError text.
            ConnectionResult connectionResult = ConnectionResult.Fault;
            try
            {
                // The admin password is passed here, unlike GetApplicationList, which uses only
                // the OpenAPI credentials.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Each type calls the matching facade getter with its own typed out variable, then
                // stores it in the common out parameter. The three scan types use the same
                // GetScanApplication name, and the type of the out variable picks the overload.
                switch (applicationType)
                {
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.ScanTypeD:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ScanTypeDApplicationSetting scanTypeDApplicationSetting = null;
                        // applicationNo and applicationId together pick the registration, and both
                        // go unchanged to every getter below.
                        connectionResult = mainControlManagerFacade.GetScanApplication(applicationNo, applicationId, out scanTypeDApplicationSetting);
                        applicationDetails = scanTypeDApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.ScanTypeS:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ScanTypeSApplicationSetting scanTypeSApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetScanApplication(applicationNo, applicationId, out scanTypeSApplicationSetting);
                        applicationDetails = scanTypeSApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.ScanBrowser:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ScanBrowserApplicationSetting scanBrowserApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetScanApplication(applicationNo, applicationId, out scanBrowserApplicationSetting);
                        applicationDetails = scanBrowserApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.PullPrint:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.PullApplicationSetting pullPrintApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetPullApplication(applicationNo, applicationId, out pullPrintApplicationSetting);
                        applicationDetails = pullPrintApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.PullPrintBrowser:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.PullBrowserApplicationSetting pullPrintBrowserApplicationSetting = null;
                        // The pull-print browser type has its own getter, separate from
                        // GetPullApplication above.
                        connectionResult = mainControlManagerFacade.GetPullBrowserApplication(applicationNo, applicationId, out pullPrintBrowserApplicationSetting);
                        applicationDetails = pullPrintBrowserApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.Authentication:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.AuthApplicationSetting authenticationApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetAuthApplication(applicationNo, applicationId, out authenticationApplicationSetting);
                        applicationDetails = authenticationApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.AuthenticationBrowser:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.AuthBrowserApplicationSetting authenticationBrowserApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetAuthBrowserApplication(applicationNo, applicationId, out authenticationBrowserApplicationSetting);
                        applicationDetails = authenticationBrowserApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.ScreenSaver:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ScreenSaverApplicationSetting screenSaverApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetScreenSaverApplication(applicationNo, applicationId, out screenSaverApplicationSetting);
                        applicationDetails = screenSaverApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.BrowserLauncher:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.BrowserLauncherApplicationSetting browserLauncherApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetBrowserLauncherApplication(applicationNo, applicationId, out browserLauncherApplicationSetting);
                        applicationDetails = browserLauncherApplicationSetting;
                        break;
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.OtherA:
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.OtherAApplicationSetting otherAApplicationSetting = null;
                        connectionResult = mainControlManagerFacade.GetOtherAApplication(applicationNo, applicationId, out otherAApplicationSetting);
                        applicationDetails = otherAApplicationSetting;
                        break;
                    // Undefined returns early with a fixed message and never asks the device, so
                    // LastConnectionError is not read.
                    case DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType.Undefined:
                        applicationDetails = null;
                        statusInfo.Result = false;
                        statusInfo.ErrorInfo = "  Failed to retrieve application details. Undefined Application Type";
                        return statusInfo;
                    // Unhandled types leave applicationDetails null and connectionResult at Fault.
                    default:
                        break;
                }

                // One check covers every type, because each branch only sets connectionResult and
                // the out value.
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    // Failure detail comes from the facade's last error, whichever getter ran.
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // On an exception the out value is reset to null, even if a getter had already
                // filled it.
                applicationDetails = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "  Failed to retrieve application details." + Environment.NewLine + ex.Message;
            }

            return statusInfo;
        }


        /// <summary>
        /// Calls the setup library directly, with setup function version 2.0 fixed whatever
        /// m_SetupVersion is. It fills m_DeviceDescriptionList[ipAddress] first when it is missing,
        /// and returns the description failure if the device cannot be described.
        /// </summary>
        public StatusInfo GetJobLogApplicationDetails(string ipAddress, string adminPassword, int applicationNo, string applicationId,
            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.ApplicationType applicationType, ref DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetApplicationDetailsNS.ResGetApplicationDetails applicationDetails)
        {
            StatusInfo statusInfo = new StatusInfo();
            
            try
            {
                // The request identifies the application by both its ID and its number.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetApplicationDetailsNS.ReqGetApplicationDetails request = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetApplicationDetailsNS.ReqGetApplicationDetails();
                request.ApplicationRegistration = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetApplicationDetailsNS.ApplicationRegistration();
                request.ApplicationRegistration.ID = applicationId;
                // The number is sent as a decimal string.
                request.ApplicationRegistration.No = applicationNo.ToString();

                SetupMainControlManager mainControlManager = new SetupMainControlManager(ipAddress);

                // Creates the cache if this is the first device call since the instance was built.
                if (null == this.m_DeviceDescriptionList)
                {
                    this.m_DeviceDescriptionList = new SortedList<string, DeviceDescription>();
                }

                // The description is fetched only on a cache miss, and its port and SSL flag are
                // then used below.
                if (!m_DeviceDescriptionList.ContainsKey(ipAddress))
                {
                    DeviceDescription deviceDescription;
                    StatusInfo status = GetDeviceDescription(ipAddress, out deviceDescription);

                    if (status.Result == true)
                    {
                        // Added without the ContainsKey check used elsewhere. The outer miss check
                        // is what keeps the key absent at this point.
                        m_DeviceDescriptionList.Add(ipAddress, deviceDescription);
                    }
                    else
                    {
                        return status;
                    }
                }

                // Setup-library logging: base directory, size limit 10 and output type 2, passed
                // to the SDK unchanged.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting commonLibrarySetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting();
                commonLibrarySetting.LogInfo = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.LogInfo();
                commonLibrarySetting.LogInfo.OutputFolder = AppDomain.CurrentDomain.BaseDirectory;
                commonLibrarySetting.LogInfo.MaxSize = 10;
                commonLibrarySetting.LogInfo.OutputType = 2;
                
                mainControlManager.InitCommonLibrarySetting(commonLibrarySetting);

                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting deviceCommunicationSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting();

                deviceCommunicationSetting.DeviceLoginSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS.DeviceLoginSetting();
                // Device lock "1" here is a different value from the "2" sent by
                // ConfirmJobLogMemoryStatus. The SDK gives both their meaning.
                deviceCommunicationSetting.DeviceLoginSetting.DeviceLock = "1";
                deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS.OperatorInfo();
                deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserName = "Admin";
                deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserPassword = adminPassword;
                deviceCommunicationSetting.SendSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.SendSetting();
                // The send timeout is fixed at 30000 for these directly configured setup calls.
                deviceCommunicationSetting.SendSetting.Timeout = 30000;
                // SSL flag and port come from the cached description, just as in
                // CreateSetupManager.
                deviceCommunicationSetting.SendSetting.Ssl = m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl;
                deviceCommunicationSetting.SendSetting.Port = (int)(m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.PortNo);
                deviceCommunicationSetting.SendSetting.OpenAPIVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.OpenAPIVersion();
                deviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.ProtocolVersion();
                deviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Major = "101";
                deviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Minor = "0";
                deviceCommunicationSetting.SendSetting.OpenAPIAuthentication = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.OpenAPIAuthentication();
                // OpenAPI authentication uses the fixed admin name with adminPassword.
                // SetJobLogSettings and GetJobLogSetting send the caller's OpenAPI credentials
                // instead.
                deviceCommunicationSetting.SendSetting.OpenAPIAuthentication.UserName = "Admin";
                deviceCommunicationSetting.SendSetting.OpenAPIAuthentication.Password = adminPassword;
                deviceCommunicationSetting.FunctionVersionSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.FunctionVersionSetting();
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS.FunctionVersion();
                // Announces the Setup function, type "6", at version 2.0. The same code is used in
                // the search check and in ToApplicationTypeString.
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType = "6";
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Major = "2";
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Minor = "0";

                // In this method both initialisation calls run before the request, logging first
                // and communication second.
                mainControlManager.InitDeviceCommunicationSetting(deviceCommunicationSetting);

                // applicationDetails is filled through ref. The exception path does not reset it,
                // so the caller's variable may still hold an earlier object.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusInfo result = mainControlManager.GetApplicationDetails(request, ref applicationDetails);
                // "1" is the only TotalStatus taken as success.
                if (result.TotalStatus == "1")
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    StringBuilder strError = new StringBuilder("  Failure. ");
                    strError.Append(Environment.NewLine);
                    // Builds the same Nack or Fault lines as ToErrorString, but from the setup
                    // library's status type.
                    foreach (DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusErrorInfo error in result.ErrorInfoList.StatusErrorInfo)
                    {

                        if (error.StatusID == "1")
                        {
                            strError.Append(string.Format("   MFP returned Nack Response in {0}. {1}:{2}", error.ProcessName, error.Result.ErrorInfo.Code, error.Result.ErrorInfo.Description));
                        }
                        else
                        {
                            strError.Append(string.Format("   MFP returned Fault Response in {0}. {1}:{2}", error.ProcessName, error.Fault.detail.Result.ErrorDetails, error.Fault.detail.Result.ErrorDescription));
                        }
                    }
                    statusInfo.ErrorInfo = strError.ToString();
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a failed cache lookup that throws, give "Failure " and the
                // message.
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }



        /// <summary>
        /// Delete Application
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="targetAppNo">targetAppNo</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo DeleteApplication(string ipAddress, string adminPassword, int targetAppNo, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // The facade is built with both the admin and the OpenAPI credentials.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);

                // A null facade means the description could not be read, and the method returns
                // its own message.
                if (null == mainControlManagerFacade)
                {
                    statusInfo.Result = false;
                    StringBuilder strError = new StringBuilder("  Failure. " + Environment.NewLine);
                    strError.Append("    Cannot get OpenAPI Setting of the target MFP.");
                    statusInfo.ErrorInfo = strError.ToString();
                    return statusInfo;
                }
                // Deletes by application number only; no application ID is passed.
                ConnectionResult connectionResult = mainControlManagerFacade.DeleteApplication(targetAppNo);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Reboot MFP
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="applicationNo">applicationNo</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo RebootMFP(string ipAddress, string adminPassword, string applicationNo, string applicationID, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // applicationNo arrives as text and is parsed here. "12" gives 12, while "" or "x"
                // throws FormatException and comes back as "Failure " plus the parse message.
                ConnectionResult connectionResult = mainControlManagerFacade.Reboot(int.Parse(applicationNo), applicationID);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Fax Settings
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="faxSettings">faxSettings</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetFaxSettings(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.FaxSetting faxSettings, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Sends the caller's fax settings unchanged. The facade call's result alone
                // decides success.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.ConnectionResult connectionResult = mainControlManagerFacade.SetFaxSetting(faxSettings);
                if (connectionResult == DRADEVIO.OpenAPISDK.SequenceSetupLibrary.ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Logout Settings
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="logoutSettings">logoutSettings</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetLogoutSettings(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.LogoutSetting logoutSettings, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Starting from Fault is overwritten at once by the facade call on the next line.
                ConnectionResult connectionResult = ConnectionResult.Fault;
                // Sends the caller's logout settings as given. Details of a failure come from
                // LastConnectionError.
                connectionResult = mainControlManagerFacade.SetLogoutSetting(logoutSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Default Panel Settings
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="panelSettings">panelSettings</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetDefaultPanelSettings(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.DefaultPanelSetting panelSettings, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                ConnectionResult connectionResult = ConnectionResult.Fault;
                // Sends the caller's default panel settings unchanged on a facade made for this
                // call.
                connectionResult = mainControlManagerFacade.SetDefaultPanelSetting(panelSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Screen Saver Settings
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="screenSaverSettings">screenSaverSettings</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetScreenSaverSettings(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.ScreenSaverSetting screenSaverSettings, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                ConnectionResult connectionResult = ConnectionResult.Fault;
                // Sends the caller's screen saver settings unchanged, and failures are reported
                // through ToErrorString.
                connectionResult = mainControlManagerFacade.SetScreenSaverSetting(screenSaverSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set JobLog Settings
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="reqSetDeviceSetting">reqSetDeviceSetting</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetJobLogSettings(string ipAddress, string adminPassword, 
            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetDeviceSettingNS.ReqSetDeviceSetting reqSetDeviceSetting,
            string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // Builds the setup manager directly, as GetJobLogApplicationDetails does, so
                // CreateSetupManager and m_SetupVersion are not used.
                SetupMainControlManager jobLogManager = new SetupMainControlManager(ipAddress);

                // Creates the cache on the first device call since the instance was built.
                if (null == this.m_DeviceDescriptionList)
                {
                    this.m_DeviceDescriptionList = new SortedList<string, DeviceDescription>();
                }

                if (!m_DeviceDescriptionList.ContainsKey(ipAddress))
                {
                    DeviceDescription deviceDescription;
                    StatusInfo status = GetDeviceDescription(ipAddress, out deviceDescription);

                    if (status.Result == true)
                    {
                        if (m_DeviceDescriptionList.ContainsKey(ipAddress))
                        {
                            m_DeviceDescriptionList.Remove(ipAddress);
                        }
                        m_DeviceDescriptionList.Add(ipAddress, deviceDescription);
                    }
                    else
                    {
                        return status;
                    }
                }

                // Connection settings are built by hand with the cached port and SSL flag.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting deviceCommnicationSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting();

                deviceCommnicationSetting.DeviceLoginSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS.DeviceLoginSetting();
                deviceCommnicationSetting.DeviceLoginSetting.DeviceLock = "1";
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS.OperatorInfo();
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo.UserName = "Admin";
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo.UserPassword = adminPassword;
                deviceCommnicationSetting.SendSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.SendSetting();
                deviceCommnicationSetting.SendSetting.Timeout = 30000;
                // Port and SSL flag are read from the entry the cache step above guaranteed.
                deviceCommnicationSetting.SendSetting.Ssl = m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl;
                deviceCommnicationSetting.SendSetting.Port = (int)(m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.PortNo);
                deviceCommnicationSetting.SendSetting.OpenAPIVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.OpenAPIVersion();
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.ProtocolVersion();
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Major = "101";
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Minor = "0";
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.OpenAPIAuthentication();
                // OpenAPI authentication uses the caller's OpenAPI user and password, unlike
                // GetJobLogApplicationDetails, which sends the admin name and password here.
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication.UserName = openAPIUserName;
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication.Password = openAPIPassword;

                deviceCommnicationSetting.FunctionVersionSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.FunctionVersionSetting();
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS.FunctionVersion();
                // Announces the Setup function at version 2.0 regardless of m_SetupVersion.
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType = "6";
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.Major = "2";
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.Minor = "0";

                
                // Communication settings are applied before logging in this method, the reverse of
                // ConfirmJobLogMemoryStatus.
                jobLogManager.InitDeviceCommunicationSetting(deviceCommnicationSetting);

                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting commonLibrarySetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting();
                commonLibrarySetting.LogInfo = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.LogInfo();
                commonLibrarySetting.LogInfo.OutputFolder = AppDomain.CurrentDomain.BaseDirectory;
                commonLibrarySetting.LogInfo.MaxSize = 10;
                commonLibrarySetting.LogInfo.OutputType = 2;
                // Logging settings match those of GetJobLogApplicationDetails: base directory,
                // size 10, output type 2.
                jobLogManager.InitCommonLibrarySetting(commonLibrarySetting);

                // The caller's request is sent unchanged.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusInfo result = jobLogManager.SetDeviceSetting(reqSetDeviceSetting);
                if (result.TotalStatus == "1")
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    // The error text starts with a newline and has no "Failure." header, unlike
                    // ToErrorString.
                    StringBuilder strError = new StringBuilder();
                    strError.Append(Environment.NewLine);
                    foreach (DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusErrorInfo error in result.ErrorInfoList.StatusErrorInfo)
                    {

                        if (error.StatusID == "1")
                        {
                            strError.Append(string.Format("   MFP returned Nack Response in {0}. {1}:{2}", error.ProcessName, error.Result.ErrorInfo.Code, error.Result.ErrorInfo.Description));
                        }
                        else
                        {
                            strError.Append(string.Format("   MFP returned Fault Response in {0}. {1}:{2}", error.ProcessName, error.Fault.detail.Result.ErrorDetails, error.Fault.detail.Result.ErrorDescription));
                        }
                    }
                    statusInfo.ErrorInfo = strError.ToString();
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Scan Preview Settings
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="scanPreviewSettings">scanPreviewSettings</param>
        /// <param name="openAPIPassword">openAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetScanPreviewSettings(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.ScanPreviewSetting scanPreviewSettings, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                ConnectionResult connectionResult = ConnectionResult.Fault;
                // Sends the caller's scan preview settings. The Fault default on the line above is
                // overwritten right away.
                connectionResult = mainControlManagerFacade.SetScanPreviewSetting(scanPreviewSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get Logout Setting
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="logoutSettings">out logoutsetting</param>
        /// <returns>Response info</returns>
        public StatusInfo GetLogoutSetting(string ipAddress, string adminPassword, 
            string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.LogoutSetting logoutSettings)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // The facade fills logoutSettings through its out argument. On a non-success
                // result it holds whatever the facade assigned.
                ConnectionResult connectionResult = mainControlManagerFacade.GetLogoutSetting(out logoutSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // An out parameter must be assigned on every path, so the catch sets it to null.
                logoutSettings = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get JobLog Setting
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="settingType">settingType</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="resGetDeviceSetting">JobLogSettings</param>
        /// <returns>Response info</returns>
        public StatusInfo GetJobLogSetting(string ipAddress, string adminPassword, 
            string settingType, 
            string openAPIUserName, string openAPIPassword,
            ref SetupResGetDeviceSetting resGetDeviceSetting)
        {
            StatusInfo statusInfo = new StatusInfo();
            
            try
            {
                // Builds the setup manager directly with hand-made settings instead of using
                // CreateSetupManager.
                SetupMainControlManager mainControlManager = new SetupMainControlManager(ipAddress);

                if (null == this.m_DeviceDescriptionList)
                {
                    this.m_DeviceDescriptionList = new SortedList<string, DeviceDescription>();
                }

                // The description is fetched only on a cache miss. A failed lookup returns its
                // status as is.
                if (!m_DeviceDescriptionList.ContainsKey(ipAddress))
                {
                    DeviceDescription deviceDescription;
                    StatusInfo status = GetDeviceDescription(ipAddress, out deviceDescription);

                    if (status.Result == true)
                    {
                        if (m_DeviceDescriptionList.ContainsKey(ipAddress))
                        {
                            m_DeviceDescriptionList.Remove(ipAddress);
                        }
                        m_DeviceDescriptionList.Add(ipAddress, deviceDescription);
                    }
                    else
                    {
                        return status;
                    }
                }

                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting deviceCommnicationSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting();

                deviceCommnicationSetting.DeviceLoginSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS.DeviceLoginSetting();
                deviceCommnicationSetting.DeviceLoginSetting.DeviceLock = "1";
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS.OperatorInfo();
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo.UserName = "Admin";
                deviceCommnicationSetting.DeviceLoginSetting.OperatorInfo.UserPassword = adminPassword;
                deviceCommnicationSetting.SendSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.SendSetting();
                deviceCommnicationSetting.SendSetting.Timeout = 30000;
                deviceCommnicationSetting.SendSetting.Ssl = m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl;
                deviceCommnicationSetting.SendSetting.Port = (int)(m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.PortNo);
                deviceCommnicationSetting.SendSetting.OpenAPIVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.OpenAPIVersion();
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.ProtocolVersion();
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Major = "101";
                deviceCommnicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Minor = "0";
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.OpenAPIAuthentication();
                // Uses the caller's OpenAPI credentials, as SetJobLogSettings does.
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication.UserName = openAPIUserName;
                deviceCommnicationSetting.SendSetting.OpenAPIAuthentication.Password = openAPIPassword;

                deviceCommnicationSetting.FunctionVersionSetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS.FunctionVersionSetting();
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS.FunctionVersion();
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType = "6";
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.Major = "2";
                deviceCommnicationSetting.FunctionVersionSetting.FunctionVersion.Minor = "0";


                // Communication settings are applied before logging, the same order as
                // SetJobLogSettings.
                mainControlManager.InitDeviceCommunicationSetting(deviceCommnicationSetting);

                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting commonLibrarySetting = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting();
                commonLibrarySetting.LogInfo = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS.LogInfo();
                commonLibrarySetting.LogInfo.OutputFolder = AppDomain.CurrentDomain.BaseDirectory;
                commonLibrarySetting.LogInfo.MaxSize = 10;
                commonLibrarySetting.LogInfo.OutputType = 2;
                
                // Logs go to the base directory with the same size and output type as the other
                // direct setup calls.
                mainControlManager.InitCommonLibrarySetting(commonLibrarySetting);

                // A request is built with only the setting type filled.
                SetupReqGetDeviceSetting reqGetDeviceSetting = new SetupReqGetDeviceSetting();
                // settingType is passed through as given and chooses which device setting the
                // device returns.
                reqGetDeviceSetting.SettingType = settingType;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusInfo result = mainControlManager.GetDeviceSetting(reqGetDeviceSetting, ref resGetDeviceSetting);
                if (result.TotalStatus == "1")
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    // As in SetJobLogSettings, the error text starts with a newline and has no
                    // "Failure." header.
                    StringBuilder strError = new StringBuilder();
                    strError.Append(Environment.NewLine);
                    foreach (DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusErrorInfo error in result.ErrorInfoList.StatusErrorInfo)
                    {

                        if (error.StatusID == "1")
                        {
                            strError.Append(string.Format("   MFP returned Nack Response in {0}. {1}:{2}", error.ProcessName, error.Result.ErrorInfo.Code, error.Result.ErrorInfo.Description));
                        }
                        else
                        {
                            strError.Append(string.Format("   MFP returned Fault Response in {0}. {1}:{2}", error.ProcessName, error.Fault.detail.Result.ErrorDetails, error.Fault.detail.Result.ErrorDescription));
                        }
                    }
                    statusInfo.ErrorInfo = strError.ToString();
                }
            }
            catch (Exception ex)
            {
                // On an exception the caller's ref variable is set to null, so any object passed
                // in is no longer referenced by it.
                resGetDeviceSetting = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get Screen Saver Setting
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="screenSaverSettings">out screenSaverSettings</param>
        /// <returns>Response info</returns>
        public StatusInfo GetScreenSaverSetting(string ipAddress, string adminPassword, 
            string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.ScreenSaverSetting screenSaverSettings)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // The facade fills screenSaverSettings through its out argument.
                ConnectionResult connectionResult = mainControlManagerFacade.GetScreenSaverSetting(out screenSaverSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // Set to null in the catch because an out parameter must be assigned before the
                // method returns.
                screenSaverSettings = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get Default Panel Setting
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="defaultPanelSettings">out defaultPanelSettings</param>
        /// <returns>Response info</returns>
        public StatusInfo GetDefaultPanelSetting(string ipAddress, string adminPassword, 
            string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.DefaultPanelSetting defaultPanelSettings)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Reads the default panel settings through the facade's out argument.
                ConnectionResult connectionResult = mainControlManagerFacade.GetDefaultPanelSetting(out defaultPanelSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // The catch assigns null so the out parameter is defined on the exception path.
                defaultPanelSettings = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get FaxSetting
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="faxSettings">out faxSettings</param>
        /// <returns>Response info</returns>
        public StatusInfo GetFaxSetting(string ipAddress, string adminPassword, 
            string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.FaxSetting faxSettings)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Reads the fax settings with the admin and OpenAPI credentials.
                ConnectionResult connectionResult = mainControlManagerFacade.GetFaxSetting(out faxSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // Null on the exception path. Otherwise it holds what the facade assigned.
                faxSettings = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get Scan Preview Setting
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="scanPreviewSettings">out scanPreviewSettings</param>
        /// <returns>Response info</returns>
        public StatusInfo GetScanPreviewSetting(string ipAddress, string adminPassword, string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.ScanPreviewSetting scanPreviewSettings)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Reads the scan preview settings through the facade's out argument.
                ConnectionResult connectionResult = mainControlManagerFacade.GetScanPreviewSetting(out scanPreviewSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // The catch assigns null to satisfy the out rule on the exception path.
                scanPreviewSettings = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get Browser Setting
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="browserSettings">out browserSettings</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo GetBrowserSetting(string ipAddress, string adminPassword, 
            string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS.BrowserSetting browserSettings)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Reads the browser settings on a facade built for this call.
                ConnectionResult connectionResult = mainControlManagerFacade.GetBrowserSetting(out browserSettings);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // Null on an exception, otherwise the facade's value.
                browserSettings = null;
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Get Application Button Name
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="buttonName">out buttonName</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo GetApplicationButtonName(string ipAddress, string adminPassword, 
            string openAPIUserName, string openAPIPassword, out string buttonName)
        {
            StatusInfo statusInfo = new StatusInfo();
            // Assigned before the try, so an exception before the facade call leaves it empty
            // rather than null, and the catch does not need to set it.
            buttonName = string.Empty;
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // The facade overwrites buttonName through its out argument.
                ConnectionResult connectionResult = mainControlManagerFacade.GetExternalAppsButtonName(out buttonName);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Application Button Name
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="buttonName">buttonName</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetApplicationButtonName(string ipAddress, string adminPassword, string buttonName, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Sends the new button name as given. Failures are reported through ToErrorString.
                ConnectionResult connectionResult = mainControlManagerFacade.SetExternalAppsButtonName(buttonName);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Retrieve Language Data
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="langCode">langCode</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="languageData">out languageData</param>
        /// <returns>Response info</returns>
        public StatusInfo RetrieveLanguageData(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS.LangCodeType langCode, string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetLanguageDataNS.ResGetLanguageData languageData)
        {
            // Assigned before the try, so the out value is null if anything fails before the
            // facade sets it.
            languageData = null;
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // langCode selects which language's data the facade returns in languageData.
                ConnectionResult connectionResult = mainControlManagerFacade.GetLanguageData(langCode, out languageData);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = this.ToErrorString(mainControlManagerFacade.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Account Map Configuration
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="accountMapConfiguration">accountMapConfiguration</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>Response info</returns>
        public StatusInfo SetAccountMapConfiguration(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.AccountMapSettingNS.AccountMapConfigurationSetting accountMapConfiguration, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Sends the caller's account map configuration unchanged.
                ConnectionResult connectionResult = mainControlManagerFacade.SetAccountMapConfiguration(accountMapConfiguration);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    // A non-success result sets only Result. ErrorInfo stays as the new StatusInfo
                    // had it and is not filled from LastConnectionError.
                    statusInfo.Result = false;
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Retrieve Account Map Configuration
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="applicationNo">applicationNo</param>
        /// <param name="applicationId">applicationID</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="accountMapConfiguration">out accountMapConfiguration</param>
        /// <returns>Response info</returns>
        public StatusInfo RetrieveAccountMapConfiguration(string ipAddress, string adminPassword, int applicationNo, string applicationId, string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.AccountMapSettingNS.AccountMapConfigurationSetting accountMapConfiguration)
        {
            StatusInfo statusInfo = new StatusInfo();
            // Assigned first, so the out value is null on any failure before the facade fills it.
            accountMapConfiguration = null;
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Application number and ID select whose account map configuration is read.
                ConnectionResult connectionResult = mainControlManagerFacade.GetAccountMapConfiguration(applicationNo, applicationId, out accountMapConfiguration);
                if (connectionResult == ConnectionResult.Success)
                {
                    statusInfo.Result = true;
                }
                else
                {
                    statusInfo.Result = false;
                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Set Account Map
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="accountMapSettings">accountMapSettings</param>
        /// <returns>Response info</returns>
        public StatusInfo SetAccountMap(string ipAddress, string adminPassword, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.AccountMapSettingNS.AccountMapSetting accountMapSettings, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Sends the caller's account map settings on a facade made for this call.
                ConnectionResult connectionResult = mainControlManagerFacade.SetAccountMap(accountMapSettings);
                // Like the configuration methods above, a non-success result sets only Result and
                // leaves ErrorInfo unset.
                if (connectionResult == ConnectionResult.Success) statusInfo.Result = true;
                else statusInfo.Result = false;
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Retrieve Account Map
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="applicationNo">applicationNo</param>
        /// <param name="applicationId">applicationID</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="specialUserType">specialUserType</param>
        /// <param name="accountMap">out accountMap</param>
        /// <returns>Response info</returns>
        public StatusInfo RetrieveAccountMap(string ipAddress, string adminPassword, int applicationNo, string applicationId, DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SpecialUserType specialUserType, string openAPIUserName, string openAPIPassword, out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.AccountMapSettingNS.AccountMapSetting accountMap)
        {
            StatusInfo statusInfo = new StatusInfo();
            accountMap = null;
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // specialUserType goes to the facade along with the application number and ID to
                // select the map. As with the other account-map calls, a failure carries no
                // ErrorInfo.
                ConnectionResult connectionResult = mainControlManagerFacade.GetAccountMap(applicationNo, applicationId, specialUserType, out accountMap);
                if (connectionResult == ConnectionResult.Success) statusInfo.Result = true;
                else statusInfo.Result = false;
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Control Content : Upload 
        /// </summary>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="applicationID">Application ID</param>
        /// <param name="contextPath">ContextPath</param>
        /// <param name="uploadFilename">Upload FilePath and FileName</param>
        /// <returns>status info</returns>
        public StatusInfo UploadContent(string ipAddress, string adminPassword, string applicationID, string contextPath, string uploadFilename, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // CreateSetupManager makes sure the address is cached, and the indexer on the next
                // line relies on that.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // The content settings use the cached SSL flag and a fixed 8000. DeleteContent and
                // GetContentsList pass 10000 in the same position.
                mainControlManagerFacade.InitDeviceContentsSetting(m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl, 8000);

                // Content calls run inside an explicit Login and Logout pair on this one facade.
                ConnectionResult result = mainControlManagerFacade.Login();
                // If Login does not succeed, no branch sets Result, so the StatusInfo comes back
                // as constructed and ErrorInfo stays unset.
                if (result == ConnectionResult.Success)
                {
                    // The inner try makes sure Logout runs whether the upload returns or throws.
                    try
                    {
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceContentsNS.HttpResultInfo response = mainControlManagerFacade.UploadContent(applicationID, contextPath, uploadFilename);
                        if (response.TotalStatus == true)
                        {
                            statusInfo.Result = true;
                        }
                        else
                        {
                            statusInfo.Result = false;
                            // The error text joins the SDK's message and the error resource on two
                            // lines.
                            statusInfo.ErrorInfo = response.ErrorInfomation.ErrorMessage + Environment.NewLine + "Error Resource:   " + response.ErrorInfomation.ErrorResource.ToString();
                        }

                        // Logout runs after a successful or refused upload alike, closing the
                        // session that Login opened.
                        mainControlManagerFacade.Logout();                        
                    }
                    catch (Exception ex)
                    {
                        // Logout also runs when the upload throws, before the failure is recorded.
                        mainControlManagerFacade.Logout();
                        statusInfo.Result = false;
                        statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
                    }

                }
            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Control Content : Upload 
        /// </summary>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="applicationID">Application ID</param>
        /// <param name="contextPath">ContextPath</param>
        /// <param name="uploadFilename">Upload File name</param>
        /// <param name="uploadFileContent">Upload File Content</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>status info</returns>
        public StatusInfo UploadContent(string ipAddress, string adminPassword, string applicationID, string contextPath, string uploadFilename, System.IO.Stream uploadFileContent, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                // Same flow as the path-based overload, but the bytes come from uploadFileContent.
                // The stream is neither opened nor closed here, so the caller owns it.
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Uses the cached SSL flag and the same 8000 value as the other upload overload.
                mainControlManagerFacade.InitDeviceContentsSetting(m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl, 8000);

                ConnectionResult result = mainControlManagerFacade.Login();
                if (result == ConnectionResult.Success)
                {
                    try
                    {
                        // uploadFilename names the content on the device, and its bytes are read
                        // from the caller's stream.
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceContentsNS.HttpResultInfo response = mainControlManagerFacade.UploadContent(applicationID, contextPath, uploadFilename, uploadFileContent);
                        if (response.TotalStatus == true)
                        {
                            statusInfo.Result = true;
                        }
                        else
                        {
                            statusInfo.Result = false;
                            statusInfo.ErrorInfo = response.ErrorInfomation.ErrorMessage + Environment.NewLine + "Error Resource:   " + response.ErrorInfomation.ErrorResource.ToString();
                        }

                        mainControlManagerFacade.Logout();
                    }
                    catch (Exception ex)
                    {
                        mainControlManagerFacade.Logout();
                        statusInfo.Result = false;
                        statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
                    }

                }

            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Control Content : Delete 
        /// </summary>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="applicationID">Application ID</param>
        /// <param name="contextPath">ContextPath</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <returns>status info</returns>
        public StatusInfo DeleteContent(string ipAddress, string adminPassword, string applicationID, string contextPath, string openAPIUserName, string openAPIPassword)
        {
            StatusInfo statusInfo = new StatusInfo();
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Delete uses 10000 where uploads use 8000, together with the cached SSL flag.
                mainControlManagerFacade.InitDeviceContentsSetting(m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl, 10000);

                ConnectionResult result = mainControlManagerFacade.Login();
                if (result == ConnectionResult.Success)
                {
                    try
                    {
                        // Removes the content under the application's context path within the
                        // Login session.
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceContentsNS.HttpResultInfo response = mainControlManagerFacade.DeleteContent(applicationID, contextPath);
                        if (response.TotalStatus == true)
                        {
                            statusInfo.Result = true;
                        }
                        else
                        {
                            statusInfo.Result = false;
                            statusInfo.ErrorInfo = response.ErrorInfomation.ErrorMessage + Environment.NewLine + "Error Resource:   " + response.ErrorInfomation.ErrorResource.ToString();
                        }

                        mainControlManagerFacade.Logout();
                    }
                    catch (Exception ex)
                    {
                        mainControlManagerFacade.Logout();
                        statusInfo.Result = false;
                        statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
                    }

                }

            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Control Content : Get Content List
        /// </summary>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="applicationID">Application ID</param>
        /// <param name="contextPath">ContextPath</param>
        /// <param name="adminPassword">adminPassword</param>
        /// <param name="openAPIPassword">OpenAPIPassword</param>
        /// <param name="contentsList">out available content list</param>
        /// <returns>status info</returns>
        public StatusInfo GetContentsList(string ipAddress, string adminPassword, 
            string applicationID, string contextPath, 
            string openAPIUserName, string openAPIPassword,
            out DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceContentsNS.ContentsPropertyList contentsList,
            out uint freeSpace, out string version)
        {
            StatusInfo statusInfo = new StatusInfo();
            // The outputs get defaults first, so a failed Login, or an exception before the facade
            // call, returns null, 0 and an empty version.
            contentsList = null;
            freeSpace = 0;
            version = string.Empty;
            try
            {
                MainControlManagerFacade mainControlManagerFacade = this.CreateSetupManager(ipAddress, adminPassword, openAPIUserName, openAPIPassword);
                // Same content settings as DeleteContent: the cached SSL flag and 10000.
                mainControlManagerFacade.InitDeviceContentsSetting(m_DeviceDescriptionList[ipAddress].Configuration.OpenApiConfiguration.Ssl, 10000);

                ConnectionResult result = mainControlManagerFacade.Login();
                if (result == ConnectionResult.Success)
                {
                    try
                    {
                        // The list, free space and version are all filled by the facade through
                        // out arguments in one call.
                        DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceContentsNS.HttpResultInfo response = mainControlManagerFacade.GetContentsList(applicationID, contextPath, out contentsList, out freeSpace, out version);
                        if (response.TotalStatus == true)
                        {
                            statusInfo.Result = true;
                        }
                        else
                        {
                            statusInfo.Result = false;
                            statusInfo.ErrorInfo = response.ErrorInfomation.ErrorMessage + Environment.NewLine + "Error Resource:   " + response.ErrorInfomation.ErrorResource.ToString();
                        }

                        mainControlManagerFacade.Logout();
                    }
                    catch (Exception ex)
                    {
                        mainControlManagerFacade.Logout();
                        statusInfo.Result = false;
                        statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
                    }

                }

            }
            catch (Exception ex)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// Decrypt Scanned Image.
        /// </summary>
        /// <param name="encryptionKey">encryptionKey</param>
        /// <param name="initialVector">initialVector</param>
        /// <param name="inputFilePath">inputFilePath</param>
        /// <param name="decryptedFilePath">decryptedFilePath</param>
        /// <returns></returns>
        public StatusInfo DecryptScannedImage(string encryptionKey, string initialVector, string inputFilePath, out string decryptedFilePath)
        {
            StatusInfo statusInfo = new StatusInfo();
            decryptedFilePath = string.Empty;
            // Target text lengths for the key and the initial vector before they are sent.
            int DecryptionKeyLength = 64;
            int DecryptionIVLength = 32;
            int length;
            string fillCharacter;
            int index;
            DecryptionManager decryptionManager;
            ReqAESDecryptData req;
            ResAESDecryptData res;
            ResultStatus resultStatus;
            try
            {
                if (System.IO.File.Exists(inputFilePath))
                {
                    fillCharacter = string.Empty;
                    // Example: a 48-character key gets 16 "0" characters appended to reach 64. A
                    // key of 64 characters or more gets none, because the loop count is zero or
                    // negative, and is passed on unchanged.
                    length = DecryptionKeyLength - encryptionKey.Length;
                    for (index = 0; index < length; index++)
                    { fillCharacter += "0"; }
                    // Inserting at Length appends the padding to the end of the key.
                    encryptionKey = encryptionKey.Insert(encryptionKey.Length, fillCharacter);

                    fillCharacter = string.Empty;
                    // Example: a 20-character vector gets 12 "0" characters to reach 32. A longer
                    // one passes through untouched.
                    length = DecryptionIVLength - initialVector.Length;
                    for (index = 0; index < length; index++)
                    { fillCharacter += "0"; }
                    // Padding is appended, so the characters the caller supplied keep their
                    // positions.
                    initialVector = initialVector.Insert(initialVector.Length, fillCharacter);

                    // The decryption manager is created for this call only.
                    decryptionManager = new DecryptionManager();
                    req = new ReqAESDecryptData();
                    res = null;

                    req.Key = encryptionKey;
                    req.IV = initialVector;

                    // The input file is opened for the SDK and closed on both the success path and
                    // the exception path below.
                    req.FileStream = new FileStream(inputFilePath, FileMode.Open);

                    try
                    {
                        // The decrypted data comes back as a stream in res, filled through the ref
                        // argument.
                        resultStatus = decryptionManager.GetAESDecryptStream(req, ref res);
                        req.FileStream.Close();
                    }
                    catch (Exception ex)
                    {
                        // The input stream is closed before the exception is passed on to the
                        // outer catch.
                        req.FileStream.Close();
                        throw ex;
                    }

                    // Example: with "/" as the separator, "scans/page1.bin" becomes
                    // "scans/DECRYPTED_page1.bin". A bare "page1.bin" has no separator, so
                    // LastIndexOf gives -1, the prefix goes at position 0, and the result is
                    // "DECRYPTED_page1.bin".
                    int splitLocation = inputFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    // The output goes next to the input, under the prefixed name.
                    decryptedFilePath = inputFilePath.Insert((splitLocation + 1), "DECRYPTED_");

                    FileStream outPutFileStream = null;
                    try
                    {
                        // Create truncates any older file at this path, so no old trailing bytes
                        // remain.
                        outPutFileStream = new FileStream(decryptedFilePath, FileMode.Create, FileAccess.ReadWrite);

                        // The whole decrypted stream is read into one array sized to its Length
                        // with a single Read call. Its length has to fit in an int.
                        byte[] writeArray = new byte[res.FileStream.Length];
                        int count = res.FileStream.Read(writeArray, 0, writeArray.Length);
                        if (count > 0)
                        {
                            // Writes only when that Read returned more than zero bytes, so an
                            // empty result leaves the newly created file with zero length.
                            outPutFileStream.Write(writeArray, 0, writeArray.Length);
                            outPutFileStream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        outPutFileStream.Close();
                        throw ex;
                    }

                    // Result true means every step ran without throwing.
                    statusInfo.Result = true;
                }
                else
                {
                    // A missing input file gives Result false, no ErrorInfo and an empty
                    // decryptedFilePath.
                    statusInfo.Result = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from opening, decrypting or writing become "Failure " and the
                // message. decryptedFilePath may already hold the output name by then.
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + ex.Message;
            }
            return statusInfo;
        }

        /// <summary>
        /// StartListeningCommonEvent
        /// </summary>
        public void StartListeningCommonEvent()
        {
            try
            {
                // The manager and its two subscriptions are created once. Later calls only restart
                // receiving, so handlers are not attached twice.
                if (null == m_AdvertiseByeByeManager)
                {
                    this.m_AdvertiseByeByeManager = new AdvertiseByeByeManager();
                    m_AdvertiseByeByeManager.EventAdvertise += new AdvertiseEventHandler(this.OnEventAdvertise);
                    m_AdvertiseByeByeManager.EventByeBye += new ByeByeEventHandler(this.OnEventByeBye);
                }
                // Once receiving starts, advertise and bye-bye notices reach the two private
                // handlers below.
                m_AdvertiseByeByeManager.StartReceiveEventControl();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// StopListeningCommonEvent
        /// </summary>
        public void StopListeningCommonEvent()
        {
            try
            {
                // Stops receiving but keeps the manager and its subscriptions, so a later
                // StartListeningCommonEvent reuses them.
                m_AdvertiseByeByeManager.StopReceiveEventControl();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// OnEventAdvertise
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEventAdvertise(Object sender, AdvertiseEventArgs e)
        {
            MFPPowerChangedNotifyEventArgs mfpPowerChangedNotifyEventArg = new MFPPowerChangedNotifyEventArgs();
            // An advertise notice is reported as power on for the address in the notice.
            mfpPowerChangedNotifyEventArg.PowerStatus = true;
            mfpPowerChangedNotifyEventArg.IPAddress = e.SearchDeviceInfo.IPAddress;
            MFPPowerStausChangedNotify(this, mfpPowerChangedNotifyEventArg);
        }

        /// <summary>
        /// OnEventByeBye
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEventByeBye(Object sender, ByeByeEventArgs e)
        {
            MFPPowerChangedNotifyEventArgs mfpPowerChangedNotifyEventArg = new MFPPowerChangedNotifyEventArgs();
            // A bye-bye notice is reported as power off for the address it carries.
            mfpPowerChangedNotifyEventArg.PowerStatus = false;
            mfpPowerChangedNotifyEventArg.IPAddress = e.SearchDeviceInfo.IPAddress;
            MFPPowerStausChangedNotify(this, mfpPowerChangedNotifyEventArg);
        }

        #region private Method
        /// <summary>
        /// Set Setup Function Version
        /// </summary>
        /// <param name="type">the service type</param>
        /// <param name="version">the service version</param>
        /// <returns>the setup version</returns>
        private DRADEVIO.OpenAPISDK.SequenceSetupLibrary.SetupFunctionVersionType SetSetupFunctionVersion(ApplicationType type, string version)
        {
            // Maps the service type and its exact version text to the setup function version the
            // instance will require. Every listed type maps "3.5" to VersionH, and only Setup with
            // "3.6" gives VersionI. Any pair not listed gives NoSupport.
            switch (type)
            {
                case ApplicationType.Authentication:
                    // Matching is exact string comparison: "2.0" matches, while "2" or "2.00"
                    // falls to NoSupport.
                    switch (version)
                    {
                        case "2.0":
                            return SetupFunctionVersionType.VersionE;
                        case "2.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                // Browser variants start their versions at 1.0, so "1.0" and "1.1" here give the
                // same results as "2.0" and "2.1" for Authentication.
                case ApplicationType.AuthenticationBrowser:
                    switch (version)
                    {
                        case "1.0":
                            return SetupFunctionVersionType.VersionE;
                        case "1.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                // There is no "1.1" case, so the only results here are VersionE, VersionH and
                // NoSupport.
                case ApplicationType.BrowserLauncher:
                    switch (version)
                    {
                        case "1.0":
                            return SetupFunctionVersionType.VersionE;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                // Like BrowserLauncher, only 1.0 and 3.5 are accepted.
                case ApplicationType.JobManagement:
                    switch (version)
                    {
                        case "1.0":
                            return SetupFunctionVersionType.VersionE;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                case ApplicationType.OtherA:
                    switch (version)
                    {
                        case "1.0":
                            return SetupFunctionVersionType.VersionE;
                        case "1.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                case ApplicationType.PullPrint:
                    switch (version)
                    {
                        case "2.0":
                            return SetupFunctionVersionType.VersionE;
                        case "2.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                case ApplicationType.PullPrintBrowser:
                    switch (version)
                    {
                        case "1.0":
                            return SetupFunctionVersionType.VersionE;
                        case "1.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                case ApplicationType.ScanBrowser:
                    switch (version)
                    {
                        case "1.0":
                            return SetupFunctionVersionType.VersionE;
                        case "1.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                // The scan types start at 3.0: "3.0" gives VersionE and "3.1" gives VersionF.
                case ApplicationType.ScanTypeD:
                    switch (version)
                    {
                        case "3.0":
                            return SetupFunctionVersionType.VersionE;
                        case "3.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                case ApplicationType.ScanTypeS:
                    switch (version)
                    {
                        case "3.0":
                            return SetupFunctionVersionType.VersionE;
                        case "3.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                // Here "1.0" gives VersionF, not VersionE, so a ScreenSaver instance needs devices
                // whose setup function is 2.1.
                case ApplicationType.ScreenSaver:
                    switch (version)
                    {
                        case "1.0":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                // The only type that can give VersionI, so SetupFunctionVersion reads 3.6 only for
                // a Setup instance built with "3.6".
                case ApplicationType.Setup:
                    switch (version)
                    {
                        case "2.0":
                            return SetupFunctionVersionType.VersionE;
                        case "2.1":
                            return SetupFunctionVersionType.VersionF;
                        case "3.5":
                            return SetupFunctionVersionType.VersionH;
                        case "3.6":
                            return SetupFunctionVersionType.VersionI;
                        default:
                            return SetupFunctionVersionType.NoSupport;
                    }
                // Types with no case here, such as Undefined or ScanTypeS variants not listed,
                // give NoSupport.
                default:
                    return SetupFunctionVersionType.NoSupport;
            }
        }

        /// <summary>
        /// ToErrorString
        /// </summary>
        /// <param name="statusErrorInfo"></param>
        /// <returns></returns>
        public string ToErrorString(DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusErrorInfo[] statusErrorInfo)
        {
            // Example: one Nack entry for process P with code C and description D gives "
            // Failure. ", a newline, then "   MFP returned Nack Response in P. C:D". An empty
            // array leaves just the header and newline.
            StringBuilder strError = new StringBuilder("  Failure. ");
            strError.Append(Environment.NewLine);
            // Entries follow one another with no separator between them.
            foreach (DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusErrorInfo error in statusErrorInfo)
            {

                // StatusID "1" is read from Result.ErrorInfo. Every other ID is read from
                // Fault.detail.Result, so such an entry is expected to carry a Fault.
                if (error.StatusID == "1")
                {
                    strError.Append(string.Format("   MFP returned Nack Response in {0}. {1}:{2}", error.ProcessName, error.Result.ErrorInfo.Code, error.Result.ErrorInfo.Description));
                }
                else
                {
                    strError.Append(string.Format("   MFP returned Fault Response in {0}. {1}:{2}", error.ProcessName, error.Fault.detail.Result.ErrorDetails, error.Fault.detail.Result.ErrorDescription));
                }
            }
            return strError.ToString();
        }

        /// <summary>
        /// ToApplicationTypeString
        /// </summary>
        /// <param name="applicationType">input applicationType</param>
        /// <returns>application type string</returns>
        public static string ToApplicationTypeString(string applicationType)
        {
            // Maps the numeric type codes, given as text, to display names. "6" is the Setup code
            // also tested in OnEventSearchDevice, and "4" is the job-management code sent by
            // ConfirmJobLogMemoryStatus.
            switch (applicationType)
            {
                case "1":
                    return "Scan Type-D";
                case "2":
                    return "Scan Type-S";
                case "3":
                    return "PullPrint";
                case "4":
                    return "JobManagement";
                case "5":
                    return "Authentication";
                case "6":
                    return "Setup";
                case "7":
                    return "Authentication Browser";
                case "8":
                    return "Scan Browser";
                case "9":
                    return "PullPrint Browser";
                case "10":
                    return "ScreenSaver";
                case "11":
                    return "BrowserLauncher";
                case "200":
                    return "OtherA";
                // Any other text gives null, including "0", "12", "201" and a null argument, since
                // a null string switch falls to the default.
                default:
                    return null;
            }
        }
        #endregion
    }
}
