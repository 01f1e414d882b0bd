/*
 * Talks SNMPv3 to one device. The constructor builds authentication and privacy providers from the
 * credentials, then bulk-walks DEVICETABLEOID to find the processor, scanner, printer and finisher
 * indexes, and it throws if that walk fails. GetOID and SetOID override the base class hooks. Each
 * one sends a discovery request to learn the agent's engine values, sends the real request with
 * those values, and resends once if the agent answers with a report. Failures are logged and come
 * back as null or false, except in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    public class SnmpHelperV3 : SnmpHelperBase
    {
        /// <summary>
        /// SNMPv3 user name sent with every request and with the bulk walk; the context name is
        /// always empty.
        /// </summary>
        private readonly string _user;
        /// <summary>
        /// Built once in the constructor and reused for every message; it wraps the authentication
        /// provider.
        /// </summary>
        private readonly IPrivacyProvider _priv;

        /// <summary>
        /// The order matters: SetDeviceData reads _timeout, _user and _priv, so all three are set
        /// before it runs. A failed walk makes construction throw, so every instance has completed
        /// a device table walk.
        /// </summary>
        public SnmpHelperV3(ILogProvider logger, string address, int timeout, string user, SnmpAuthType authType, string authPass, SnmpPrivType privType, string privPass, string masterConfigFile) : base(logger, address, masterConfigFile)
        {
            _timeout = timeout;
            _user = user;
            _priv = GetPrivacyProviderByName(authType, authPass, privType, privPass);

            if (!SetDeviceData())
            {
                throw new Exception("Unable to initialize SNMPv3 client");
            }
        }

        /// <summary>
        /// Returns true only when the device accepts the set: either a direct response with
        /// ErrorStatus 0, or such a response after one resend that follows a report. Any exception
        /// in the exchange gives false.
        /// </summary>
        protected override bool SetOID(List<Variable> vList)
        {
            var success = false;
            
            try
            {
                // The discovery reply is a report carrying the agent's engine ID, boots and time,
                // which the next message needs in order to be accepted.
                var report = Messenger.GetNextDiscovery(SnmpType.SetRequestPdu).GetResponse(_timeout, _ipEndpoint);

                // Passing the report in stamps the message with those engine values; the privacy
                // provider then signs it and, with DES or AES, encrypts it.
                var response = new SetRequestMessage(VersionCode.V3, Messenger.NextMessageId, Messenger.NextRequestId, new OctetString(_user),
                    new OctetString(string.Empty), vList, _priv, Messenger.MaxMessageSize, report).GetResponse(_timeout, _ipEndpoint);

                // Need to resend with proper engine ids.
                // 1st time, it will send back a report message. see http://tools.ietf.org/html/rfc3414#page-18
                // 2nd time, it will send back desired value
                if (response is ReportMessage)
                {
                    if(response.Pdu().Variables.Count == 0)
                    {
                        _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.SetOID] Wrong report message received");
                    }

                    var id = response.Pdu().Variables[0].Id;

                    // Here a report other than not-in-time-window is only logged, and the resend
                    // below still happens.
                    if (id != Messenger.NotInTimeWindow)
                    {
                        var t = Messenger.GetErrorMessage(id);

                        _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.SetOID] Error processing PDU id: " + t);
                    }

                    // The resend uses the agent's own report, so its engine time is current.
                    response = new SetRequestMessage(VersionCode.V3, Messenger.NextMessageId, Messenger.NextRequestId, new OctetString(_user),
                        new OctetString(string.Empty), vList, _priv, Messenger.MaxMessageSize, response).GetResponse(_timeout, _ipEndpoint);

                    // The set counts as successful only when the reply is a response, not another
                    // report, and its ErrorStatus is 0, which means noError.
                    success = !(response is ReportMessage) && response.Pdu().ErrorStatus.ToInt32() == 0;
                }                
                else if(response.Pdu().ErrorStatus.ToInt32() == 0)
                {                    
                    success = true;
                }
            }
            catch
            {
                //We don't want to throw exceptions all over the place...
                _logger.Deployment.Log(Vendor.Obrefen, "[SnmpHelperV3.SetOID] Exception setting an OID");
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns the first variable of the reply, or null on an exception, on a report other than
        /// not-in-time-window, or on a second report. Unlike SetOID, a non-timing report stops here
        /// without a resend.
        /// </summary>
        protected override Variable GetOID(List<Variable> vList)
        {
            try
            {
                var report = Messenger.GetNextDiscovery(SnmpType.GetRequestPdu).GetResponse(_timeout, _ipEndpoint);

                var response = new GetRequestMessage(VersionCode.V3, Messenger.NextMessageId, Messenger.NextRequestId, new OctetString(_user),
                    new OctetString(string.Empty), vList, _priv, Messenger.MaxMessageSize, report).GetResponse(_timeout, _ipEndpoint);

                // Need to resend with proper engine ids twice.
                // 1st time, it will send back a report message. see http://tools.ietf.org/html/rfc3414#page-18
                // 2nd time, it will send back desired value
                if (response is ReportMessage)
                {
                    if(response.Pdu().Variables.Count == 0)
                    {
                        _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.GetOID] Wrong report message received");
                    }

                    var id = response.Pdu().Variables[0].Id;

                    if (id != Messenger.NotInTimeWindow)
                    {
                        var t = Messenger.GetErrorMessage(id);

                        _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.GetOID] Error processing PDU id: " + t);
                        return null;
                    }

                    response = new GetRequestMessage(VersionCode.V3, Messenger.NextMessageId, Messenger.NextRequestId, new OctetString(_user),
                        new OctetString(string.Empty), vList, _priv, Messenger.MaxMessageSize, response).GetResponse(_timeout, _ipEndpoint);
                    // A second report carries no value of the OID.
                    if (response is ReportMessage)
                        return null;
                }
                else
                {
                    var errorStatus = response.Pdu().ErrorStatus.ToInt32();
                }

                // Only the first variable is returned, so if vList holds several OIDs the rest of
                // the reply is dropped.
                return response.Variables()[0];
            }
            catch
            {
                _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.GetOID] Unable to get OID");
                return null;
            }
        }

        /// <summary>
        /// gets the Scanner and Processor index
        /// </summary>
        /// <returns></returns>
        protected bool SetDeviceData()
        {
            try
            {
                // This discovery report supplies the engine values used for every GetBulk request
                // of the walk.
                var report = Messenger.GetNextDiscovery(SnmpType.GetBulkRequestPdu)
                                  .GetResponse(_timeout, _ipEndpoint);
                var mode = WalkMode.WithinSubtree;
                IList<Variable> result = new List<Variable>();
                // At most 3 repetitions per GetBulk request; WithinSubtree keeps requesting until
                // the walk leaves the DEVICETABLEOID subtree.
                const int max = 3;

                //walk table stuff
                if (Messenger.BulkWalk(VersionCode.V3, _ipEndpoint, new OctetString(_user), new OctetString(string.Empty), new ObjectIdentifier(DEVICETABLEOID), result, _timeout, max, mode, _priv, report) == 0)
                {
                    // BulkWalk returns the number of variables it gathered; zero makes the
                    // constructor throw.
                    _logger.Deployment.LogError(Vendor.Obrefen, "[SnmpHelperV3.SetDeviceData] Unable to determine device OIDs - BulkWalk returned no data.");
                    return false;
                }

                // This lookup sits outside the inner try blocks. If no row holds PROCESSOROID,
                // First throws, the outer catch returns false, and construction fails. If a row
                // matches but the rewritten OID is absent, _processorIndex becomes null.
                _processorIndex = GetIndexForOid(result, PROCESSOROID, "1");

                // Scanner is not strictly required, if we cannot find the index do not log an error
                try
                {
                    // Optional lookup: on failure the index is left unchanged and only a verbose
                    // line is logged.
                    _scannerIndex = GetIndexForOid(result, SCANNEROID, "1");
                }
                catch (Exception)
                {
                    _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.SetDeviceData] Unable to query device for scanner OID");
                }

                // Printer is not strictly required, if we cannot find the index do not log an error
                try
                {
                    _printerIndex = GetIndexForOid(result, PRINTEROID, "1");
                }
                catch (Exception)
                {
                    _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.SetDeviceData] Unable to query device for printer OID");
                }
                // Finisher is not strictly required, if we cannot find the index do not log an error
                try
                {
                    // GetIndexsForOid is lazy, so its exceptions surface while AddRange
                    // enumerates, which is inside this try. It uses "3" as the replacement
                    // component, not "1".
                    _finisherIndexes.AddRange(GetIndexsForOid(result, FINISHEROID, "3"));
                }
                catch (Exception)
                {
                    _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelperV3.SetDeviceData] Unable to query device for finisher OID");
                }

            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, "[SnmpHelperV3.SetDeviceData] Problem setting device data.", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the first walked row whose value equals oid and replaces the second-to-last
        /// component of that row's OID with octet. It then returns the value stored under the new
        /// OID. Example: a match at 1.2.3.4.7 with octet "1" reads the value at 1.2.3.1.7. Throws
        /// if no row matches, and returns null if the rewritten OID is absent.
        /// </summary>
        private string GetIndexForOid(IList<Variable> result, string oid, string octet)
        {
            var fullString = result.Where(variable => variable.Data.ToString() == oid).Select(variable => variable.Id.ToString()).First();
            var chars = fullString.Split('.');
            chars[chars.Length - 2] = octet;
            var newId = string.Join(".", chars);
            return result.Where(variable => variable.Id.ToString() == newId).Select(variable => variable.Data.ToString()).FirstOrDefault();
        }

        /// <summary>
        /// Applies the same rewrite to every row whose value equals oid and yields one value per
        /// row in walk order. A rewritten OID with no row makes First throw during enumeration.
        /// </summary>
        private IEnumerable<string> GetIndexsForOid(IList<Variable> result, string oid, string octet)
        {
            var fullString = result.Where(variable => variable.Data.ToString() == oid).Select(variable => variable.Id.ToString());

            foreach (var id in fullString)
            {
                var chars = id.Split('.');
                chars[chars.Length - 2] = octet;
                var newId = string.Join(".", chars);
                var res = result.Where(variable => variable.Id.ToString() == newId).Select(variable => variable.Data.ToString());
                yield return res.First();
            }
        }

        /// <summary>
        /// Starts from DefaultPrivacyProvider, which encrypts nothing, and replaces it with DES or
        /// AES keyed by privPass. Either way the chosen authentication provider is wrapped inside.
        /// </summary>
        private IPrivacyProvider GetPrivacyProviderByName(SnmpAuthType authType, string authPass, SnmpPrivType privType, string privPass)
        {
            IAuthenticationProvider authenticationProvider = GetAuthenticationProviderByName(authType, authPass);
            IPrivacyProvider privacyProvider = new DefaultPrivacyProvider(authenticationProvider);

            if (privType == SnmpPrivType.DES)
            {
                privacyProvider = new DESPrivacyProvider(new OctetString(privPass), authenticationProvider);
            }

            if (privType == SnmpPrivType.AES)
            {
                privacyProvider = new AESPrivacyProvider(new OctetString(privPass), authenticationProvider);
            }

            return privacyProvider;
        }

        /// <summary>
        /// Any value other than MD5 or SHA falls back to DefaultAuthenticationProvider.Instance,
        /// which does no authentication.
        /// </summary>
        private IAuthenticationProvider GetAuthenticationProviderByName(SnmpAuthType authType, string authPass)
        {
            if (authType == SnmpAuthType.MD5)
            {
                return new MD5AuthenticationProvider(new OctetString(authPass));
            }

            if (authType == SnmpAuthType.SHA)
            {
                return new SHA1AuthenticationProvider(new OctetString(authPass));
            }

            return DefaultAuthenticationProvider.Instance;
        }
    }
}
