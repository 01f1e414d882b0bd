// Stand-in for SNMP#NET (SnmpSharpNet), which no registry serves: the SimpleSnmp client that 011's
// XesJobMonitor uses, with the Oid and AsnType it returns. It really speaks SNMP v1/v2c over UDP
// (stubs/Snmp/Ber.cs) to port 161 of the host. Only the members the callers use.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using SnmpStandIn;

namespace SnmpSharpNet
{
    public enum SnmpVersion
    {
        Ver1 = 0,
        Ver2 = 1
    }

    /// <summary>An object identifier; its text has no leading dot, e.g. "1.3.6.1.2.1.1.1.0".</summary>
    public partial class Oid
    {
        internal readonly uint[] Numbers;

        internal Oid(uint[] numbers)
        {
            Numbers = numbers;
        }

        public override string ToString()
        {
            return Ber.OidToString(Numbers);
        }
    }

    /// <summary>A received value; ToString gives numbers in decimal and octet strings as text.</summary>
    public partial class AsnType
    {
        private readonly BerValue value;

        internal AsnType(BerValue value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public class SimpleSnmp
    {
        private readonly IPEndPoint agent;
        private readonly byte[] community;
        private const int Timeout = 2000;
        private const int Retries = 1;

        public SimpleSnmp(string host, string community)
        {
            this.community = Encoding.UTF8.GetBytes(community);
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
            {
                try
                {
                    address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                }
                catch (Exception)
                {
                    address = null;
                }
            }
            if (address != null)
                agent = new IPEndPoint(address, 161);
        }

        /// <summary>True when the host resolved to an address.</summary>
        public bool Valid
        {
            get { return agent != null; }
        }

        public Dictionary<Oid, AsnType> Get(SnmpVersion version, string[] oids)
        {
            return Request(version, SnmpMessage.GetRequest, oids);
        }

        public Dictionary<Oid, AsnType> GetNext(SnmpVersion version, string[] oids)
        {
            return Request(version, SnmpMessage.GetNextRequest, oids);
        }

        /// <summary>
        /// Null when no response came; an empty dictionary when the agent answered with an error
        /// status; else the answered variables (v2c exception values left out).
        /// </summary>
        private Dictionary<Oid, AsnType> Request(SnmpVersion version, byte pduType, string[] oids)
        {
            if (!Valid)
                return null;
            SnmpMessage request = SnmpMessage.Request((int)version, community, pduType);
            foreach (string oid in oids)
                request.Bindings.Add(new KeyValuePair<uint[], BerValue>(Ber.ParseOid(oid), BerValue.NullValue));
            SnmpMessage response = null;
            for (int attempt = 0; attempt <= Retries && response == null; attempt++)
            {
                try
                {
                    response = request.Exchange(agent, Timeout);
                }
                catch (TimeoutException)
                {
                }
            }
            if (response == null)
                return null;
            Dictionary<Oid, AsnType> result = new Dictionary<Oid, AsnType>();
            if (response.ErrorStatus != SnmpMessage.NoError)
                return result;
            foreach (KeyValuePair<uint[], BerValue> b in response.Bindings)
                if (!b.Value.IsException)
                    result.Add(new Oid(b.Key), new AsnType(b.Value));
            return result;
        }
    }
}
