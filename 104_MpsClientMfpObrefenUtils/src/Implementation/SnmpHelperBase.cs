using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using Lextm.SharpSnmpLib;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    /// <summary>
    /// Device settings over SNMP by tab and key: the master config (MasterConfig.xml) lists for each key the
    /// candidate OIDs in the order they are tried, where P stands for the device's processor index, R for its
    /// printer index and X for the candidate's index attribute (as 011's Obrefen SNMP helper reads the same
    /// file). A read takes the first candidate the device answers; a write goes to the first candidate that
    /// takes it. The SNMP version's helper gets and sets the variables and finds the device's indexes.
    /// </summary>
    public abstract class SnmpHelperBase : ISnmpHelper
    {
        /// <summary>hrDeviceTable: column 1 the device index, 2 the device type, 3 the description.</summary>
        protected const string DEVICETABLEOID = "1.3.6.1.2.1.25.3.2";
        protected const string PROCESSOROID = ".1.3.6.1.2.1.25.3.1.3";
        protected const string SCANNEROID = ".1.3.6.1.4.1.253.8.52.2.102";
        protected const string PRINTEROID = ".1.3.6.1.4.1.253.8.52.2.55";
        protected const string FINISHEROID = ".1.3.6.1.4.1.253.8.52.2.106";

        protected readonly ILogProvider _logger;
        protected readonly IPEndPoint _ipEndpoint;
        protected int _timeout = 5000;
        protected string _processorIndex;
        protected string _printerIndex;
        protected string _scannerIndex;
        protected readonly List<string> _finisherIndexes = new List<string>();
        private readonly string _masterConfigFile;

        protected SnmpHelperBase(ILogProvider logger, string address, string masterConfigFile)
        {
            _logger = logger;
            _masterConfigFile = masterConfigFile;
            _ipEndpoint = new IPEndPoint(IPAddress.Parse(address), 161);
        }

        /// <summary>Sets the variables in one request; false when the device refuses or does not answer.</summary>
        protected abstract bool SetOID(List<Variable> vList);

        /// <summary>The first variable's value, or null when the device does not answer.</summary>
        protected abstract Variable GetOID(List<Variable> vList);

        public bool GetConfigValueString(string tab, string item, out string res)
        {
            var value = Read(Locations(tab, item));
            res = value?.Data.ToString() ?? "";
            return value != null;
        }

        public bool GetConfigValueString(string oid, out string res)
        {
            var value = Read(new[] { oid });
            res = value?.Data.ToString() ?? "";
            return value != null;
        }

        public bool GetConfigValueInt(string tab, string item, out int res)
        {
            var value = Read(Locations(tab, item));
            res = -1;
            return value != null && int.TryParse(value.Data.ToString(), out res);
        }

        public bool SetConfigValue(SnmpConfigSetting setting)
        {
            foreach (var oid in Locations(setting.Tab, setting.Key))
            {
                if (SetOID(new List<Variable> { ToVariable(oid, setting) }))
                    return true;
            }
            _logger.Deployment.LogVerbose(Vendor.Obrefen, $"[SnmpHelperBase.SetConfigValue] {setting.Tab}/{setting.Key} was not set");
            return false;
        }

        /// <summary>All settings in one request, each at its first candidate OID.</summary>
        public bool SetConfigValues(List<SnmpConfigSetting> settings)
        {
            var variables = new List<Variable>();
            foreach (var setting in settings)
            {
                var oid = Locations(setting.Tab, setting.Key).FirstOrDefault();
                if (oid == null)
                    return false;
                variables.Add(ToVariable(oid, setting));
            }
            return SetOID(variables);
        }

        private static Variable ToVariable(string oid, SnmpConfigSetting setting) =>
            new Variable(new ObjectIdentifier(oid), setting.Type == SnmpConfigType.IntType
                ? (ISnmpData)new Integer32(setting.IntValue)
                : new OctetString(setting.StringValue ?? ""));

        /// <summary>The first candidate that the device answers with a value.</summary>
        private Variable Read(IEnumerable<string> oids)
        {
            foreach (var oid in oids)
            {
                var value = GetOID(new List<Variable> { new Variable(new ObjectIdentifier(oid)) });
                if (value != null && !(value.Data is NoSuchObject || value.Data is NoSuchInstance || value.Data is EndOfMibView))
                    return value;
            }
            return null;
        }

        /// <summary>The key's candidate OIDs from the master config, with the device's indexes put in (none for an index the device lacks).</summary>
        private IEnumerable<string> Locations(string tab, string item)
        {
            var master = new XmlDocument();
            master.Load(_masterConfigFile);
            var node = master.DocumentElement.SelectSingleNode(tab + "/" + item);
            if (node == null)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, $"[SnmpHelperBase] {tab}/{item} is not in the master config {_masterConfigFile}");
                return new string[0];
            }
            return node.ChildNodes.OfType<XmlElement>().Select(location => location.InnerText.Trim()
                .Replace("P", _processorIndex).Replace("R", _printerIndex)
                .Replace("X", location.GetAttribute("index")))
                .Where(oid => oid.Length > 0 && !oid.EndsWith(".") && !oid.Contains("..")).ToList();
        }
    }
}
