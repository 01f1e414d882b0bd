/*
 * Reads and writes device configuration over SNMP through a helper, addressing each setting either
 * by a group name and key or by a raw OID string. Two constructors pick either a version 3 helper
 * with user, auth and privacy settings, or a community-name helper; both keep the password that
 * goes with each service-set batch. Many setters first send a three-setting batch (an operation
 * code, an OI/OV pair naming the object and its new value, and the password), and fall back to a
 * direct write of a named key when the batch fails. Most calls pass their boolean result through
 * log, which records the calling method and Success or Failed, then returns the result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    using Constants = ElteLix.Mps.Client.Mfp.Constants;

    public class SnmpClient : ISnmpClient
    {
        /// <summary>
        /// Group names are passed with each key so the helper can select which setting is read or
        /// written.
        /// </summary>
        private const string CONV_AUTH_TAB = "ConvenienceAuth";
        private const string EIP_TAB = "EIP";
        private const string SETTINGS_TAB = "Settings";
        private const string MISC_TAB = "Misc";

        private ILogProvider _logger;
        private readonly ISnmpHelper _snmpHelper;
        /// <summary>
        /// Sent as the ServicesPassword value in every service-set batch below.
        /// </summary>
        private readonly string _password;
        private readonly string _deviceIp;
        private readonly string _masterConfigFile;

        /// <summary>
        /// This constructor sets no helper, yet every get and set method here goes through
        /// _snmpHelper, so those methods need one of the other two constructors.
        /// </summary>
        public SnmpClient(ILogProvider logger)
        {
            _logger = logger;
        }


        /// <summary>
        /// Version 3 path: the user, auth type and pass, and privacy type and pass all go to
        /// SnmpHelperV3, along with the address, timeout and master config file.
        /// </summary>
        public SnmpClient(ILogProvider logger, string address, string password, int timeout, string user, SnmpAuthType authType, string authPass, SnmpPrivType privType, string privPass, string masterConfigFile)
        {
            _snmpHelper = new SnmpHelperV3(logger, address, timeout, user, authType, authPass, privType, privPass, masterConfigFile);
            _masterConfigFile = masterConfigFile;
            _password = password;
            _deviceIp = address;
            _logger = logger;
        }

        /// <summary>
        /// Community path: separate community names are used for reads and for writes.
        /// </summary>
        public SnmpClient(ILogProvider logger, string deviceIP, string password, int timeout, string snmpGetCommunityName, string snmpsetCommunityName, string masterConfigFile)
        {
            _snmpHelper = new SnmpHelper(logger, deviceIP, timeout, snmpGetCommunityName, snmpsetCommunityName, masterConfigFile);
            _masterConfigFile = masterConfigFile;
            _password = password;
            _deviceIp = deviceIP;
            _logger = logger;
        }


        /// <summary>
        /// Takes the method name from stack frame 1, which is the caller of log, so each entry
        /// reads like "[SnmpClient.getTitle] Failed: message". Because it returns tf unchanged, it
        /// can wrap a helper call inline.
        /// </summary>
        private bool log(string message, bool tf)
        {
            var s = new StackTrace();
            _logger.Deployment.Log(Constants.Vendor.Obrefen, $"[SnmpClient.{s.GetFrame(1).GetMethod().Name}] {(tf ? "Success" : "Failed")}: {message}");
            return tf;
        }


        /// <summary>
        /// The value comes back through the helper's out parameter even though res is declared as
        /// ref here; its incoming value is not read.
        /// </summary>
        public bool getSSLEnabled(ref int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(SETTINGS_TAB, "SSLEnabled", out res));
        }

        public bool rebootDevice()
        {

        // A single write of 4 to the Reset key. The method returns only the helper's write result
        // and does not wait for or check the device afterward.
        return log("",
        _snmpHelper.SetConfigValue(new SnmpConfigSetting(MISC_TAB,
                        "Reset",
                        4)));

        // 0 = No Reset;
        // 4 = ( 1.3.6.1.2.1.43.19.1.3.1.4.1 ) Shutdown
        }

        public bool getHttpPortNumber(out int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(SETTINGS_TAB, "WebUIPort", out res));
        }

        public bool getHttpsPortNumber(out int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(SETTINGS_TAB, "SSLPort", out res));
        }

        /*this is trying to control the "Prevent device use without Card Reader"  feature in the embedded web,
        NOT the "Require Authorisation" feature in the embedded web. 
        Something I confused in the MPS admin, RMSEx-10228*/
        public bool getPreventDeviceUseWithoutCardReader(out int res)
        {
            // Reads the prevent-use value as an int; the set method below writes it through an
            // OI/OV batch rather than through this key.
            return log("", _snmpHelper.GetConfigValueInt(CONV_AUTH_TAB, "PreventDeviceUseWithoutCardReader", out res));
        }

        public bool setPreventDeviceUseWithoutCardReader(bool enable)
        {
            // Maps the flag onto the SnmpOnOff integers, and that integer becomes the OV part of
            // the ServicesSet string.
            var t = ((int) SnmpOnOff.SNMP_ON);
            if (!enable)
            {
                t = ((int) SnmpOnOff.SNMP_OFF);
            }

            // The three settings go out together in one SetConfigValues call. Unlike several
            // setters further down, this one has no fallback write when the batch fails.
            var l = new List<SnmpConfigSetting>();
          //  
          //  the OID to control Prevent device use without Card Reader can be found:{1.3.6.1.4.1.253.8.74.6.2.1.7.6.101.143.5} 
          // to activate : {     REQUEST: 0x06 } 30:3b:30:0d:06:08:2b:06:01:02:01:01:01:00:05:00:30:0c:06:08:2b:06:01:02:01:01:05:00:05:00:30:1f:04:0b:45:49:50:53:65:72:76:69:63:65:73:a1:15:02:02:09:a1:02:01:00:02:01:00:30:05:30:03:02:01:00
          // to enable the control : {   REQUEST: 0x06 } 30:54:30:0d:06:08:2b:06:01:02:01:01:01:00:04:01:01:30:3d:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:06:65:8f:05:04:28:4f:49:3d:22:32:38:32:35:22:3a:4f:56:3d:22:31:22:3a:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01:30:1e:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:1f:65:8f:02:04:08:50:61:73:73:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01
          // to disable the control : {  REQUEST: 0x06 } 30:55:30:0d:06:08:2b:06:01:02:01:01:01:00:04:01:01:30:3e:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:06:65:8f:05:05:29:4f:49:3d:22:32:38:32:35:22:3a:4f:56:3d:22:32:22:3a:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01:30:1e:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:1f:65:8f:02:04:08:50:61:73:73:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01


            //port 161
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            
            //value to set (ON/OFF)
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.6.101.143.5:OV={t}:"));
            
            //pass
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            


            // The result is the batch result as a whole; there is no per-setting status.
            return log("", _snmpHelper.SetConfigValues(l));
        }

        public bool getEmbeddedCardReaderEnabled(out int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(CONV_AUTH_TAB, "EmbeddedCardReaderDriver", out res));
        }

        /// <summary>
        /// Uses the same batch shape as setPreventDeviceUseWithoutCardReader, differing only in the
        /// object identifier inside ServicesSet.
        /// </summary>
        public bool setEmbeddedCardReaderEnabled(bool enable)
        {

            // For example, enable false puts the SNMP_OFF integer into the OV field of the string
            // below.
            var t = ((int) SnmpOnOff.SNMP_ON);
            if (!enable)
            {
                t = ((int) SnmpOnOff.SNMP_OFF);
            }

            var l = new List<SnmpConfigSetting>();
          //  
          //  the OID to control of the "Embedded Card Reader Driver" can be found:{1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.15}
          // to activate : {     REQUEST: 0x06 } 30:3a:30:0d:06:08:2b:06:01:02:01:01:01:00:05:00:30:0c:06:08:2b:06:01:02:01:01:05:00:05:00:30:1f:04:0b:45:49:50:53:65:72:76:69:63:65:73:a1:15:02:02:09:a1:02:01:00:02:01:00:30:04:30:02:02:00
          // to enable the control : {   REQUEST: 0x06 } 30:55:30:0d:06:08:2b:06:01:02:01:01:01:00:04:01:01:30:3e:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:06:9d:8f:0f:05:29:4f:49:3d:22:31:2e:33:2e:36:2e:31:34:32:2e:35:22:3a:4f:56:3d:22:31:22:3a:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01:30:1e:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:1f:65:8f:02:04:08:50:61:73:73:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01
          // to disable the control : {  REQUEST: 0x06 } 30:54:30:0d:06:08:2b:06:01:02:01:01:01:00:04:01:01:30:3d:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:06:9d:8f:0f:05:28:4f:49:3d:22:31:2e:33:2e:36:2e:31:34:32:2e:35:22:3a:4f:56:3d:22:32:22:3a:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01:30:1e:06:11:2b:06:01:04:01:83:fd:08:4a:06:02:01:07:1f:65:8f:02:04:08:50:61:73:73:30:0d:06:08:2b:06:01:02:01:01:05:00:04:01:01

            //port 161
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            //value to set (ON/OFF)
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.15:OV={t}:"));
            //pass
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));


            // There is no fallback here either, so one failed batch returns false.
            return log("", _snmpHelper.SetConfigValues(l));

        }

        public bool getConvAuthEnabled(out string res)
        {
            // Returns the value as text; setConvAuthEnabled chooses text or integer writes based
            // on whether this same key can be read as a string.
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "Enabled", out res));
            //sometimes this is an int, sometimes it is a string
        }

        /// <summary>
        /// Tries several value forms in a fixed order and stops at the first write that succeeds.
        /// If every earlier attempt fails, it writes "local" whether enabling or disabling.
        /// </summary>
        public bool setConvAuthEnabled(bool enabled)
        {
            var r = false;
            // True when the Enabled key reads as a string. In that case text values are written;
            // otherwise the SnmpOnOff integers are written.
            if (isEnabledString())
            {
                // Enabling first tries "convenience" and then "secure". For example, if
                // "convenience" fails and "secure" succeeds, r is true and the "local" attempt
                // below is skipped.
                if (enabled)
                {
                    r = _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Enabled", "convenience"));
                    log("convenience", r);

                    if (!r)
                    {
                        r = _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Enabled", "secure"));
                        log("secure", r);
                    }
                }
                else
                {
                    // Disabling in text form writes "none" only; if that fails, control still
                    // reaches the "local" attempt.
                    r = _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Enabled", "none"));
                    log("", r);
                }
            }
            else
            {
                // Integer form: SNMP_ON or SNMP_OFF is written directly to the same key.
                var t = enabled ? (int) SnmpOnOff.SNMP_ON : (int) SnmpOnOff.SNMP_OFF;
                r = _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Enabled", t));
                log(enabled ? "enable" : "disable:", r);
            }


            // This is the last resort for every branch above, and its result becomes the method's
            // result.
            if (!r)
            {
                r = _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Enabled", "local"));
                log("local", r);
            }

            return r;
        }


        public bool getHostname(out string res)
        {
            // Reads the host name stored under the same group as the IP and path settings used
            // below.
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "Hostname", out res));
        }

        public bool setHostname(string host, string port)
        {
            // Because && short-circuits, the IP key is written only after the host name write
            // succeeds. The IP value is "0.0.0.0." followed by the port, so port "443" gives
            // "0.0.0.0.443".
            return log("", _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Hostname", host))) &&
                   log("", _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "IP", "0.0.0.0." + port)));
        }

        public bool getIPAddress(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "IP", out res));
        }

        public bool setIP(string ip, string port)
        {
            // The port is appended after a dot, so the address and the port travel in one value of
            // the IP key.
            return log("", _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "IP", ip + "." + port)));
        }

        public bool getServerPath(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "ServerPath", out res));
        }

        public bool setServerPath(string path)
        {
            // Writes the path as given, with no check on its format.
            return log("", _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "ServerPath", path)));
        }

        public bool getTitle(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "Title", out res));
        }

        public bool setTitle(string title)
        {
            // The title is also used as the log message, so the log line shows which text was
            // attempted.
            var retval = _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Title", title));
            log(title, retval);
            if (!retval)
            {
                // This extra log line does not change the outcome; a failed write still returns
                // false to the caller.
                _logger.Deployment.Log(Constants.Vendor.Obrefen, "VersaLink MFPs don't support setting title - ignoring failure.");
            }

            return retval;
        }

        public bool getPrompt(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "Prompt", out res));
        }

        public bool setPrompt(string prompt)
        {
            // Same pattern as setTitle: the prompt text is logged, and a failure adds a note but
            // is still returned as false.
            var retval = _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "Prompt", prompt));
            log(prompt, retval);
            if (!retval)
            {
                _logger.Deployment.Log(Constants.Vendor.Obrefen, "VersaLink MFPs don't support setting prompt - ignoring failure.");
            }

            return retval;
        }

        /// <summary>
        /// Reports only whether the Enabled key could be read as a string; the value read is
        /// discarded, and the read is logged like any other.
        /// </summary>
        private bool isEnabledString()
        {
            string s;
            return log("SNMP", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "Enabled", out s));
        }

        public bool getLocalLogin(out string res)
        {
            return log("SNMP", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "LocalLogin", out res));
        }

        /// <summary>
        /// Makes up to three attempts, each only if the previous one failed: a batch using the
        /// SA/VL form with "true" or "false", then a batch using the OI/OV form with 1 or 2, and
        /// finally a direct write of 1 or 2 to the LocalLogin key.
        /// </summary>
        public bool setLocalLogin(bool enable)
        {
            var sets = new List<SnmpConfigSetting>();
            sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            // enable.ToString().ToLower() gives "true" or "false", so VL carries a lowercase word
            // rather than a number.
            sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"SA=LocalLogon:VL={enable.ToString().ToLower()}:"));
            sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", this._password));

            var retval = log("SNMP", _snmpHelper.SetConfigValues(sets));

            //in case of WC 4265, the command fails the first time, successful on the second time

            if (!retval)
            {
                // The second batch places the password before ServicesSet and uses OV 1 for enable
                // and 2 for disable.
                sets = new List<SnmpConfigSetting>();
                sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
                sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", this._password));
                sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.5:OV={(enable?"1":"2")}:"));
                retval = log("WC4265/VersaLink", _snmpHelper.SetConfigValues(sets));
            }

            if (!retval)
            {
                var t = enable ? 1 : 2;
                // A direct write to the named key is the final attempt, and its result is
                // returned.
                retval = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "LocalLogin", t)));
            }

            return retval;
        }

        public bool getAllowAuthCodeSetting(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "AllowAuthCodeSetting", out res));
        }

        /// <summary>
        /// Uses the same three-step sequence as setLocalLogin, with the SA name, the object
        /// identifier and the fallback key changed.
        /// </summary>
        public bool setAllowAuthCodeSetting(bool enable)
        {
            var sets = new List<SnmpConfigSetting>();
            sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"SA=GetAccountingCodesFromServer:VL={enable.ToString().ToLower()}:"));
            sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));

            var retval = log("SNMP", _snmpHelper.SetConfigValues(sets));

            //in case of WC 4265, the command fails the first time, successful on the second time

            if (!retval)
            {
                sets = new List<SnmpConfigSetting>();
                sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
                sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
                // Here too, OV is "1" to enable and "2" to disable, matching the integer written
                // by the final fallback.
                sets.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.6.157.143.6:OV={(enable ? "1" : "2")}:"));

                retval = log("WC4265/VersaLink", _snmpHelper.SetConfigValues(sets));
            }

            if (!retval)
            {
                var t = enable ? 1 : 2;
                retval = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "AllowAuthCodeSetting", t)));
            }

            return retval;
        }

        public bool getFeatureAccess(out string res)
        {
            // This read is returned directly without going through log, so it leaves no log entry.
            return _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "FeatureAccess", out res);
        }

        public bool setFeatureAccess(bool allow)
        {
            var retVal = false;
            // allow true gives "non-secure" and false gives "secure"; the same text goes into OV
            // and into the fallback key.
            var t = allow ? "non-secure" : "secure";
            var l = new List<SnmpConfigSetting>();

            //port 161
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            //value to set (ON/OFF)
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.9.6.101.137.13:OV={t}:"));
            //pass
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            // The log message joins "SNMP" and the value with no space, such as "SNMPsecure".
            retVal = log("SNMP" + t, _snmpHelper.SetConfigValues(l));

            if (!retVal)
            {
                // The direct write to the FeatureAccess key is tried only after the batch fails.
                retVal = log("SNMP" + t, _snmpHelper.SetConfigValue(new SnmpConfigSetting(CONV_AUTH_TAB, "FeatureAccess", t)));
            }

            //the fallback is still sometimes needed on WC5330

            return retVal;
        }

        public bool getJobStatusAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "JobStatusAccess", out res));
        }

        public bool setJobStatusAccess(bool allow)
        {
            // Uses the same value mapping as setFeatureAccess, but there is no fallback, so the
            // batch result is final.
            var t = allow ? "non-secure" : "secure";

            var l = new List<SnmpConfigSetting>();

            //port 161
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            //value to set (ON/OFF)
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.9.6.101.137.14:OV={t}:"));
            //pass
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));


            return log("", _snmpHelper.SetConfigValues(l));
            
            //the fallback is NOT needed for the job status SNMP command, it is always supported in the SNMP command
            //and sometimes alternatively written in the embedded web (or via SOAP call)
        }

        public bool getMachineStatusAccess(out string res)
        {
            // Like getFeatureAccess, this read skips log.
            return _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "MachineStatusAccess", out res);
        }

        public bool setMachineStatusAccess(bool allow)
        {
            // Sends a batch only, with the "non-secure"/"secure" mapping and a different object
            // identifier in ServicesSet.
            var t = allow ? "non-secure" : "secure";

            var l = new List<SnmpConfigSetting>();

            //port 161
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            //value to set (ON/OFF)
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.9.6.101.137.15:OV={t}:"));
            //pass
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));


            return log("", _snmpHelper.SetConfigValues(l));
        }

        public bool getCopyServiceAccess(out string res)
        {
            // This getter and the ones below each read one text access setting from the same group
            // and log the outcome; none of them has a matching setter here.
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "CopyServiceAccess", out res));
        }

        public bool getScanToFileServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "ScanToFileServiceAccess", out res));
        }

        public bool getScanToEmailServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "ScanToEmailServiceAccess", out res));
        }

        public bool getServerFaxServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "ServerFaxServiceAccess", out res));
        }

        public bool getInternetFaxServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "InternetFaxServiceAccess", out res));
        }

        public bool getEmbeddedFaxServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "EmbeddedFaxServiceAccess", out res));
        }

        public bool getScanToHomeServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "ScanToHomeServiceAccess", out res));
        }

        public bool getSaveJobReprintServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "SaveJobReprintServiceAccess", out res));
        }

        public bool getReprintSavedJobServiceAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "ReprintSavedJobServiceAccess", out res));
        }

        public bool getCustomServicesAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "CustomServicesAccess", out res));
        }

        public bool getStoredProgrammingAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "StoredProgrammingAccess", out res));
        }

        public bool getJobFlowSheetsAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "JobFlowSheetsAccess", out res));
        }

        public bool getIDCardCopyAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "IDCardCopyAccess", out res));
        }

        public bool getColorCopyAccess(out string res)
        {
            return log("", _snmpHelper.GetConfigValueString(CONV_AUTH_TAB, "ColorCopyAccess", out res));
        }

        public bool getRegistrationServiceEnabled(ref int res)
        {
            // Reads an integer from the EIP group; the matching setter writes 1 for enabled and 2
            // for disabled.
            return log("", _snmpHelper.GetConfigValueInt(EIP_TAB, "ExtensibleServiceRegistration", out res));
        }

        /// <summary>
        /// Tries a batch with OV set to 1 or 2, then falls back to writing the same number straight
        /// to the named EIP key. The six setters after this one repeat this pattern and differ only
        /// in the object identifier and the key.
        /// </summary>
        public bool setRegistrationServiceEnabled(bool enabled)
        {
            var retVal = false;
            // For example, enabled false gives t = 2, which is used both in the OV field and in
            // the fallback write.
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.1:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            // The fallback below runs only if this batch returns false.
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "ExtensibleServiceRegistration", t)));
            }
            return retVal;
        }

        public bool getDeviceConfigurationServiceEnabled(ref int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(EIP_TAB, "DeviceConfiguration", out res));
        }

        /// <summary>
        /// Same batch-then-key pattern as setRegistrationServiceEnabled, for the
        /// DeviceConfiguration key.
        /// </summary>
        public bool setDeviceConfigurationServiceEnabled(bool enabled)
        {
            var retVal = false;
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.3:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "DeviceConfiguration", t)));
            }
            return retVal;
        }

        public bool getSecurityConfigServiceEnabled(ref int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(EIP_TAB, "SecurityConfiguration", out res));
        }

        /// <summary>
        /// Same pattern, for the SecurityConfiguration key.
        /// </summary>
        public bool setSecurityConfigServiceEnabled(bool enabled)
        {
            var retVal = false;
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.12:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "SecurityConfiguration", t)));
            }
            return retVal;
        }

        public bool getUIConfigurationServiceEnabled(ref int res)
        {
            // Unlike its neighbours, this read is not passed through log.
            return _snmpHelper.GetConfigValueInt(EIP_TAB, "UIConfiguration", out res);
        }

        /// <summary>
        /// Same pattern, for the UIConfiguration key.
        /// </summary>
        public bool setUIConfigurationServiceEnabled(bool enabled)
        {
            var retVal = false;
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.10:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "UIConfiguration", t)));
            }
            return retVal;
        }

        public bool getObrefenSecureAccessServiceEnabled(ref int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(EIP_TAB, "ObrefenSecureAccess", out res));
        }

        /// <summary>
        /// Same pattern, for the ObrefenSecureAccess key.
        /// </summary>
        public bool setObrefenSecureAccessServiceEnabled(bool enabled)
        {
            var retVal = false;
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.9:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "ObrefenSecureAccess", t)));
            }
            return retVal;
        }

        public bool getAccessConfigServiceEnabled(ref int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(EIP_TAB, "AccessConfiguration", out res));
        }

        /// <summary>
        /// Same pattern, for the AccessConfiguration key.
        /// </summary>
        public bool setAccessConfigServiceEnabled(bool enabled)
        {
            var retVal = false;
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.4:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "AccessConfiguration", t)));
            }
            return retVal;
        }

        public bool getNetworkConfigServiceEnabled(ref int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(EIP_TAB, "NetworkConfiguration", out res));
        }

        /// <summary>
        /// Same pattern, for the NetworkConfiguration key.
        /// </summary>
        public bool setNetworkConfigServiceEnabled(bool enabled)
        {
            var retVal = false;
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.11:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "NetworkConfiguration", t)));
            }
            return retVal;
        }

        public bool getJobLimitsServiceEnabled(ref int res)
        {
            return log("", _snmpHelper.GetConfigValueInt(EIP_TAB, "JobLimits", out res));
        }

        /// <summary>
        /// Same pattern, for the JobLimits key.
        /// </summary>
        public bool setJobLimitsServiceEnabled(bool enabled)
        {
            var retVal = false;
            var t = enabled ? 1 : 2;
            var l = new List<SnmpConfigSetting>();
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesOperation", 2225));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesSet", $"OI=1.3.6.1.4.1.253.8.74.6.2.1.7.31.101.143.21:OV={t}:"));
            l.Add(new SnmpConfigSetting(EIP_TAB, "ServicesPassword", _password));
            retVal = log("SNMP", _snmpHelper.SetConfigValues(l));
            if (!retVal)
            {
                retVal = log("SNMP", _snmpHelper.SetConfigValue(new SnmpConfigSetting(EIP_TAB, "JobLimits", t)));
            }
            return retVal;
        }

        
        /// <summary>
        /// Reads a language index, then reads two text values from OIDs built by appending that
        /// index. It joins them with a hyphen, so index 1 reads the OIDs ending ".1", and values
        /// "en" and "US" give "en-US".
        /// </summary>
        public bool getDeviceLanguage(out string language)
        {
            _logger.Deployment.Log(Constants.Vendor.Obrefen, "[SnmpClient.getDeviceLanguage] Requesting current device language.");
            string s = "";
            string c = "";
            language = "";
            bool res;
            int i;
            // If this index read fails, language stays empty, the default below applies, and false
            // is returned.
            res = log("LanguageIndex", _snmpHelper.GetConfigValueInt(SETTINGS_TAB, "DeviceLanguageIndex", out i));

            if (res)
            {
                res = log("Language", _snmpHelper.GetConfigValueString("1.3.6.1.2.1.43.7.1.1.2.1." + i, out s));
                // This assignment replaces the result of the language read, so the flag returned
                // reflects the country read.
                res = log("Country", _snmpHelper.GetConfigValueString("1.3.6.1.2.1.43.7.1.1.3.1." + i, out c));
                // Empty or null parts still yield at least "-", so once the index read succeeds,
                // the "en-US" default below never applies.
                language = s + "-" + c;
            }

            if (string.IsNullOrEmpty(language))
            {
                language = "en-US";
            }
            return res;
        }

        public bool TestConnection()
        {
            int index;
            // Any successful integer read of the language index counts as a working connection.
            // The value is discarded and nothing is logged.
            return _snmpHelper.GetConfigValueInt(SETTINGS_TAB, "DeviceLanguageIndex", out index);
        }
    }
}
