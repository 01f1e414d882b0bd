/*
 * Declares the device settings reachable over SNMP as get and set pairs, plus a reboot and a
 * connection test. Reads come back in three forms: int through out, int through ref, and string
 * through out. A caller must use the form each member declares rather than assume a type from the
 * setting. Setters take bool for on/off settings even where the matching getter returns an int or
 * a string, so the caller compares the read value in the implementation's encoding, not as a bool.
 */
namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    /// <summary>
    /// A device's settings over SNMP, by name (see SnmpClient). Every member returns true on success;
    /// read values come back through the out or ref parameter.
    /// </summary>
    public interface ISnmpClient
    {
        /// <summary>
        /// Because res is ref, the caller must assign it before the call. The interface does not
        /// oblige an implementation to overwrite it, so after a false return its content cannot be
        /// relied on.
        /// </summary>
        bool getSSLEnabled(ref int res);
        bool rebootDevice();
        bool getHttpPortNumber(out int res);
        bool getHttpsPortNumber(out int res);
        bool getPreventDeviceUseWithoutCardReader(out int res);
        bool setPreventDeviceUseWithoutCardReader(bool enable);
        bool getEmbeddedCardReaderEnabled(out int res);
        bool setEmbeddedCardReaderEnabled(bool enable);
        bool getConvAuthEnabled(out string res);
        bool setConvAuthEnabled(bool enabled);
        bool getHostname(out string res);
        /// <summary>
        /// Host and port are passed as strings, as are the address and port in setIP; nothing at
        /// this level parses or checks the port.
        /// </summary>
        bool setHostname(string host, string port);
        bool getIPAddress(out string res);
        bool setIP(string ip, string port);
        bool getServerPath(out string res);
        bool setServerPath(string path);
        bool getTitle(out string res);
        bool setTitle(string title);
        bool getPrompt(out string res);
        bool setPrompt(string prompt);
        bool getLocalLogin(out string res);
        bool setLocalLogin(bool enable);
        bool getAllowAuthCodeSetting(out string res);
        bool setAllowAuthCodeSetting(bool enable);
        bool getFeatureAccess(out string res);
        bool setFeatureAccess(bool allow);
        bool getJobStatusAccess(out string res);
        bool setJobStatusAccess(bool allow);
        bool getMachineStatusAccess(out string res);
        bool setMachineStatusAccess(bool allow);
        /// <summary>
        /// The service access readers from here on have no matching setter in this interface, so
        /// these settings are read-only through it.
        /// </summary>
        bool getCopyServiceAccess(out string res);
        bool getScanToFileServiceAccess(out string res);
        bool getScanToEmailServiceAccess(out string res);
        bool getServerFaxServiceAccess(out string res);
        bool getInternetFaxServiceAccess(out string res);
        bool getEmbeddedFaxServiceAccess(out string res);
        bool getScanToHomeServiceAccess(out string res);
        bool getSaveJobReprintServiceAccess(out string res);
        bool getReprintSavedJobServiceAccess(out string res);
        bool getCustomServicesAccess(out string res);
        bool getStoredProgrammingAccess(out string res);
        bool getJobFlowSheetsAccess(out string res);
        bool getIDCardCopyAccess(out string res);
        bool getColorCopyAccess(out string res);
        /// <summary>
        /// The service-enabled settings below all read through ref int and write through bool, and
        /// the same ref rule as getSSLEnabled applies.
        /// </summary>
        bool getRegistrationServiceEnabled(ref int res);
        bool setRegistrationServiceEnabled(bool enabled);
        bool getDeviceConfigurationServiceEnabled(ref int res);
        bool setDeviceConfigurationServiceEnabled(bool enabled);
        bool getSecurityConfigServiceEnabled(ref int res);
        bool setSecurityConfigServiceEnabled(bool enabled);
        bool getUIConfigurationServiceEnabled(ref int res);
        bool setUIConfigurationServiceEnabled(bool enabled);
        bool getObrefenSecureAccessServiceEnabled(ref int res);
        bool setObrefenSecureAccessServiceEnabled(bool enabled);
        bool getAccessConfigServiceEnabled(ref int res);
        bool setAccessConfigServiceEnabled(bool enabled);
        bool getNetworkConfigServiceEnabled(ref int res);
        bool setNetworkConfigServiceEnabled(bool enabled);
        bool getJobLimitsServiceEnabled(ref int res);
        bool setJobLimitsServiceEnabled(bool enabled);
        bool getDeviceLanguage(out string language);
        /// <summary>
        /// Returns only success or failure, with no value read back.
        /// </summary>
        bool TestConnection();
    }
}
