/*
 * Talks SNMPv2c to one device through SharpSnmpLib's Manager, sending reads with the get community
 * and writes with the set community. The constructor stores the timeout and both communities
 * before it walks the device table, because that walk already needs them. The walk fills the
 * processor, scanner and printer indexes and the finisher list held by SnmpHelperBase. GetOID and
 * SetOID turn any SNMP failure into null or false plus a verbose log line, so callers test the
 * result instead of catching.
 */
using System;
using System.Collections.Generic;
using Lextm.SharpSnmpLib;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    /// <summary>
    /// SNMPv2c client for a single device, with its read (get) and write (set) communities. The constructor
    /// reads the device table for the component indexes; a device that does not answer leaves them unset.
    /// </summary>
    public class SnmpHelper : SnmpHelperBase
    {
        private readonly OctetString _getCommunity;
        private readonly OctetString _setCommunity;

        public SnmpHelper(ILogProvider logger, string address, int timeout, string getCommunityName, string setCommunityName, string masterConfigFile)
            : base(logger, address, masterConfigFile)
        {
            _timeout = timeout;
            // A null community name becomes an empty community string rather than a null
            // OctetString.
            _getCommunity = new OctetString(getCommunityName ?? "");
            _setCommunity = new OctetString(setCommunityName ?? "");
            // Runs last because it reads _timeout and _getCommunity, which must already be set.
            SetDeviceData();
        }

        protected override bool SetOID(List<Variable> vList)
        {
            try
            {
                Manager.Set(VersionCode.V2, _ipEndpoint, _setCommunity, vList, _timeout);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelper.SetOID] Exception setting an OID: " + ex.Message);
                return false;
            }
        }

        protected override Variable GetOID(List<Variable> vList)
        {
            try
            {
                // Only the first variable of the reply is returned, even when vList asks for
                // several; an empty reply throws inside the try and so also yields null.
                return Manager.Get(VersionCode.V2, _ipEndpoint, _getCommunity, vList, _timeout)[0];
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogVerbose(Vendor.Obrefen, "[SnmpHelper.GetOID] Unable to get OID: " + ex.Message);
                return null;
            }
        }

        /// <summary>The processor, scanner and printer indexes (column 1) and the finishers' descriptions (column 3), by device type.</summary>
        private void SetDeviceData()
        {
            try
            {
                var table = Manager.GetTable(VersionCode.V2, _ipEndpoint, _getCommunity, new ObjectIdentifier(DEVICETABLEOID), _timeout, 3, new Manager().Objects);
                // When two rows carry the same component type, the later row overwrites the
                // earlier index, while finishers all accumulate in table order.
                for (var row = 0; row < table.GetLength(0); row++)
                {
                    // A missing type cell gives null, which matches no type, so the row is
                    // skipped.
                    var type = table[row, 1]?.Data.ToString();
                    if (type == PROCESSOROID)
                        _processorIndex = table[row, 0].Data.ToString();
                    else if (type == SCANNEROID)
                        _scannerIndex = table[row, 0].Data.ToString();
                    else if (type == PRINTEROID)
                        _printerIndex = table[row, 0].Data.ToString();
                    else if (type == FINISHEROID)
                        _finisherIndexes.Add(table[row, 2]?.Data.ToString());
                }
            }
            catch (Exception ex)
            {
                // A failure in the fetch leaves every index unset; a failure inside the loop keeps
                // what the rows before it assigned.
                _logger.Deployment.LogError(Vendor.Obrefen, ex, "[SnmpHelper.SetDeviceData] Unable to read the device table.");
            }
        }
    }
}
