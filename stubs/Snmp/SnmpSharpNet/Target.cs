// Stand-in for SNMP#NET (SnmpSharpNet), which no registry serves: the request target (UdpTarget with
// Pdu, VbCollection, AgentParameters and the v1/v2c reply packets), the value types OctetString and
// IpAddress, and the v1 trap packet decoder, as 116's MinoTix uses them. It speaks SNMP v1/v2c over
// UDP with stubs/Snmp/Ber.cs. Only the members the callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using SnmpStandIn;

namespace SnmpSharpNet
{
    public partial class Oid
    {
        public Oid(string text)
            : this(Ber.ParseOid(text))
        {
        }
    }

    public partial class AsnType
    {
        internal BerValue BerValue
        {
            get { return value; }
        }

        /// <summary>The typed value of a received one: octet strings and addresses get their own class.</summary>
        internal static AsnType From(BerValue value)
        {
            switch (value.Tag)
            {
                case SnmpStandIn.BerValue.OctetString:
                    return new OctetString(value.Content);
                case SnmpStandIn.BerValue.IpAddress:
                    return new IpAddress(new IPAddress(value.Content));
                default:
                    return new AsnType(value);
            }
        }
    }

    public class OctetString : AsnType
    {
        private readonly byte[] data;

        public OctetString(byte[] data)
            : base(new BerValue(SnmpStandIn.BerValue.OctetString, (byte[])data.Clone()))
        {
            this.data = (byte[])data.Clone();
        }

        public OctetString(string text)
            : this(Encoding.UTF8.GetBytes(text))
        {
        }

        public OctetString(OctetString other)
            : this(other.data)
        {
        }

        public byte[] ToArray()
        {
            return (byte[])data.Clone();
        }

        /// <summary>Printable octets as text, else the octets in hex separated by spaces ("00 00 01 02").</summary>
        public override string ToString()
        {
            foreach (byte b in data)
                if (b < 0x20 || b > 0x7e)
                    return BitConverter.ToString(data).Replace('-', ' ');
            return Encoding.ASCII.GetString(data);
        }
    }

    public class IpAddress : AsnType
    {
        private readonly IPAddress address;

        public IpAddress(string text)
            : this(IPAddress.Parse(text))
        {
        }

        internal IpAddress(IPAddress address)
            : base(new BerValue(SnmpStandIn.BerValue.IpAddress, address.GetAddressBytes()))
        {
            this.address = address;
        }

        public static explicit operator IPAddress(IpAddress value)
        {
            return value.address;
        }

        public override string ToString()
        {
            return address.ToString();
        }
    }

    public class Vb
    {
        public Vb(Oid oid, AsnType value)
        {
            Oid = oid;
            Value = value;
        }

        public Oid Oid { get; set; }
        public AsnType Value { get; set; }
    }

    public class VbCollection : IEnumerable<Vb>
    {
        private readonly List<Vb> items = new List<Vb>();

        /// <summary>Adds the OID with a Null value, as a GET asks.</summary>
        public void Add(string oid)
        {
            items.Add(new Vb(new Oid(oid), new AsnType(SnmpStandIn.BerValue.NullValue)));
        }

        public void Add(Oid oid, AsnType value)
        {
            items.Add(new Vb(oid, value));
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Vb this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>The binding of the OID (dotted text); null when the list has none.</summary>
        public Vb this[string oid]
        {
            get
            {
                string key = new Oid(oid).ToString();
                return items.Find(vb => vb.Oid.ToString() == key);
            }
        }

        public IEnumerator<Vb> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public enum PduType
    {
        Get = 0xA0,
        GetNext = 0xA1,
        Response = 0xA2,
        Set = 0xA3,
        Trap = 0xA4
    }

    public class Pdu
    {
        public Pdu(PduType type)
        {
            Type = type;
            VbList = new VbCollection();
        }

        public PduType Type { get; private set; }
        public VbCollection VbList { get; private set; }
        public int ErrorStatus { get; set; }
        public int ErrorIndex { get; set; }

        public Vb this[int index]
        {
            get { return VbList[index]; }
        }
    }

    /// <summary>The PDU of a v1 trap: the sending agent's address with the bindings.</summary>
    public class TrapPdu : Pdu
    {
        public TrapPdu()
            : base(PduType.Trap)
        {
        }

        public Oid Enterprise { get; set; }
        public IpAddress AgentAddress { get; set; }
        public int Generic { get; set; }
        public int Specific { get; set; }
        public uint TimeStamp { get; set; }
    }

    public class AgentParameters
    {
        public AgentParameters(OctetString community)
            : this(SnmpVersion.Ver1, community)
        {
        }

        public AgentParameters(SnmpVersion version, OctetString community)
        {
            Version = version;
            Community = community;
        }

        public SnmpVersion Version { get; set; }
        public OctetString Community { get; set; }
    }

    public abstract class SnmpPacket
    {
        public Pdu Pdu { get; protected set; }

        /// <summary>The version field of an SNMP message (0 = v1, 1 = v2c).</summary>
        public static int GetProtocolVersion(byte[] buffer, int length)
        {
            byte[] data = new byte[length];
            Array.Copy(buffer, data, length);
            int pos = 0;
            BerValue message = Ber.Read(data, ref pos);
            pos = 0;
            return (int)Ber.DecodeInteger(Ber.Read(message.Content, ref pos).Content);
        }

        internal static Pdu ToPdu(SnmpMessage message)
        {
            Pdu pdu = new Pdu((PduType)message.PduType);
            pdu.ErrorStatus = message.ErrorStatus;
            pdu.ErrorIndex = message.ErrorIndex;
            foreach (KeyValuePair<uint[], BerValue> b in message.Bindings)
                pdu.VbList.Add(new Oid(b.Key), AsnType.From(b.Value));
            return pdu;
        }
    }

    public class SnmpV1Packet : SnmpPacket
    {
        internal SnmpV1Packet(Pdu pdu)
        {
            Pdu = pdu;
        }
    }

    public class SnmpV2Packet : SnmpPacket
    {
        internal SnmpV2Packet(Pdu pdu)
        {
            Pdu = pdu;
        }
    }

    public class SnmpV1TrapPacket
    {
        public TrapPdu Pdu { get; private set; }

        /// <summary>Reads a v1 trap message; returns the length read.</summary>
        public int decode(byte[] buffer, int length)
        {
            byte[] data = new byte[length];
            Array.Copy(buffer, data, length);
            int pos = 0;
            BerValue message = Ber.Read(data, ref pos);
            byte[] body = message.Content;
            pos = 0;
            Ber.Read(body, ref pos); // version
            Ber.Read(body, ref pos); // community
            BerValue pdu = Ber.Read(body, ref pos);
            if (pdu.Tag != (byte)PduType.Trap)
                throw new System.IO.InvalidDataException("not an SNMP v1 trap");
            TrapPdu trap = new TrapPdu();
            pos = 0;
            trap.Enterprise = new Oid(Ber.DecodeOid(Ber.Read(pdu.Content, ref pos).Content));
            trap.AgentAddress = new IpAddress(new IPAddress(Ber.Read(pdu.Content, ref pos).Content));
            trap.Generic = (int)Ber.DecodeInteger(Ber.Read(pdu.Content, ref pos).Content);
            trap.Specific = (int)Ber.DecodeInteger(Ber.Read(pdu.Content, ref pos).Content);
            trap.TimeStamp = (uint)Ber.DecodeInteger(Ber.Read(pdu.Content, ref pos).Content);
            byte[] list = Ber.Read(pdu.Content, ref pos).Content;
            pos = 0;
            while (pos < list.Length)
            {
                byte[] binding = Ber.Read(list, ref pos).Content;
                int bpos = 0;
                uint[] oid = Ber.DecodeOid(Ber.Read(binding, ref bpos).Content);
                trap.VbList.Add(new Oid(oid), AsnType.From(Ber.Read(binding, ref bpos)));
            }
            Pdu = trap;
            return length;
        }
    }

    public class UdpTarget : IDisposable
    {
        private readonly IPEndPoint agent;
        private readonly int timeout;
        private readonly int retries;

        public UdpTarget(IPAddress address, int port, int timeout, int retries)
        {
            agent = new IPEndPoint(address, port);
            this.timeout = timeout;
            this.retries = retries;
        }

        /// <summary>Sends the PDU and returns the agent's reply; throws TimeoutException when none came.</summary>
        public SnmpPacket Request(Pdu pdu, AgentParameters parameters)
        {
            SnmpMessage request = SnmpMessage.Request((int)parameters.Version, parameters.Community.ToArray(), (byte)pdu.Type);
            foreach (Vb vb in pdu.VbList)
                request.Bindings.Add(new KeyValuePair<uint[], BerValue>(vb.Oid.Numbers, vb.Value.BerValue));
            SnmpMessage response = null;
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    response = request.Exchange(agent, timeout);
                    break;
                }
                catch (TimeoutException)
                {
                    if (attempt >= retries)
                        throw;
                }
            }
            Pdu reply = SnmpPacket.ToPdu(response);
            if (parameters.Version == SnmpVersion.Ver1)
                return new SnmpV1Packet(reply);
            return new SnmpV2Packet(reply);
        }

        /// <summary>
        /// Close and Dispose do nothing in this stub, unlike SNMP#NET's UdpTarget, whose Close
        /// releases the socket it holds.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
