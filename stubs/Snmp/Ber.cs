// Shared by the SNMP stand-ins in stubs/Snmp (the Lextm.SharpSnmpLib and SnmpSharpNet stand-ins and the
// SNMP agent stand-in): the BER encoding of SNMP v1/v2c messages (RFC 1157, RFC 3416) and one UDP
// request/response exchange (SNMPv3 framing and security: Usm.cs). It is compiled into each of those assemblies as an internal class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SnmpStandIn
{
    /// <summary>One BER value: its tag and its content octets.</summary>
    internal struct BerValue
    {
        public const byte Integer = 0x02, OctetString = 0x04, Null = 0x05, Oid = 0x06, Sequence = 0x30;
        public const byte IpAddress = 0x40, Counter32 = 0x41, Gauge32 = 0x42, TimeTicks = 0x43, Counter64 = 0x46;
        public const byte NoSuchObject = 0x80, NoSuchInstance = 0x81, EndOfMibView = 0x82;

        public byte Tag;
        public byte[] Content;

        public BerValue(byte tag, byte[] content)
        {
            Tag = tag;
            Content = content;
        }

        public static readonly BerValue NullValue = new BerValue(Null, new byte[0]);

        public bool IsException
        {
            get { return Tag == NoSuchObject || Tag == NoSuchInstance || Tag == EndOfMibView; }
        }

        public byte[] Encode()
        {
            return Ber.Encode(Tag, Content);
        }

        /// <summary>The value as text: numbers in decimal, octet strings as text, OIDs dotted.</summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case Integer:
                    return Ber.DecodeInteger(Content).ToString();
                case Counter32:
                case Gauge32:
                case TimeTicks:
                case Counter64:
                    ulong u = 0;
                    foreach (byte b in Content)
                        u = (u << 8) | b;
                    return u.ToString();
                case OctetString:
                    return Encoding.UTF8.GetString(Content);
                case Oid:
                    return Ber.OidToString(Ber.DecodeOid(Content));
                case IpAddress:
                    return new IPAddress(Content).ToString();
                case Null:
                    return "Null";
                default:
                    return BitConverter.ToString(Content);
            }
        }
    }

    internal static class Ber
    {
        public static byte[] Encode(byte tag, byte[] content)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte(tag);
            if (content.Length < 0x80)
                ms.WriteByte((byte)content.Length);
            else
            {
                byte[] len = BitConverter.GetBytes(content.Length);
                int n = 4;
                while (n > 1 && len[n - 1] == 0)
                    n--;
                ms.WriteByte((byte)(0x80 | n));
                for (int i = n - 1; i >= 0; i--)
                    ms.WriteByte(len[i]);
            }
            ms.Write(content, 0, content.Length);
            return ms.ToArray();
        }

        public static byte[] Sequence(byte tag, params byte[][] parts)
        {
            MemoryStream ms = new MemoryStream();
            foreach (byte[] p in parts)
                ms.Write(p, 0, p.Length);
            return Encode(tag, ms.ToArray());
        }

        /// <summary>Reads the TLV at pos and moves pos past it.</summary>
        public static BerValue Read(byte[] data, ref int pos)
        {
            // Only a single tag octet is read. BER's high-tag-number form, whose first octet has
            // its low five bits set and whose number continues in the following octets, is not
            // handled here, so those octets would be taken as the length.
            byte tag = data[pos++];
            int length = data[pos++];
            if ((length & 0x80) != 0)
            {
                // A length octet of 0x80 gives n = 0 and so an empty content here. In BER that
                // octet opens the indefinite form, whose content runs up to two end-of-contents
                // zero octets.
                int n = length & 0x7f;
                length = 0;
                for (int i = 0; i < n; i++)
                    length = (length << 8) | data[pos++];
            }
            if (length < 0 || pos + length > data.Length)
                throw new InvalidDataException("BER length runs past the end of the message");
            byte[] content = new byte[length];
            Array.Copy(data, pos, content, 0, length);
            pos += length;
            return new BerValue(tag, content);
        }

        public static byte[] EncodeInteger(long value)
        {
            List<byte> bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)(value & 0xff));
                value >>= 8;
            }
            while (!((value == 0 && (bytes[0] & 0x80) == 0) || (value == -1 && (bytes[0] & 0x80) != 0)));
            return bytes.ToArray();
        }

        public static long DecodeInteger(byte[] content)
        {
            long value = (content.Length > 0 && (content[0] & 0x80) != 0) ? -1 : 0;
            foreach (byte b in content)
                value = (value << 8) | b;
            return value;
        }

        /// <summary>Parses dotted OID text; a leading dot is allowed.</summary>
        public static uint[] ParseOid(string text)
        {
            string[] parts = text.Trim().TrimStart('.').Split('.');
            uint[] oid = new uint[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                oid[i] = uint.Parse(parts[i]);
            return oid;
        }

        public static string OidToString(uint[] oid)
        {
            return string.Join(".", Array.ConvertAll(oid, x => x.ToString()));
        }

        public static byte[] EncodeOid(uint[] oid)
        {
            List<byte> bytes = new List<byte>();
            // The first two arcs are packed into one octet by a plain byte cast, while BER writes
            // oid[0] * 40 + oid[1] as a base-128 subidentifier. For example, 2.100 gives 180,
            // written here as the single octet 0xB4, where BER writes 0x81 0x34.
            bytes.Add((byte)(oid[0] * 40 + (oid.Length > 1 ? oid[1] : 0)));
            for (int i = 2; i < oid.Length; i++)
            {
                uint v = oid[i];
                List<byte> sub = new List<byte>();
                sub.Add((byte)(v & 0x7f));
                while ((v >>= 7) != 0)
                    sub.Insert(0, (byte)(0x80 | (v & 0x7f)));
                bytes.AddRange(sub);
            }
            return bytes.ToArray();
        }

        public static uint[] DecodeOid(byte[] content)
        {
            if (content.Length == 0)
                return new uint[0];
            List<uint> oid = new List<uint>();
            // A first octet of 120 to 127 splits here into a first arc of 3 and a second arc of 0
            // to 7. BER gives first arc 2 and second arc 40 to 47 for these, so 120 decodes here
            // as 3.0 rather than BER's 2.40.
            oid.Add((uint)(content[0] / 40));
            oid.Add((uint)(content[0] % 40));
            uint v = 0;
            for (int i = 1; i < content.Length; i++)
            {
                v = (v << 7) | (uint)(content[i] & 0x7f);
                if ((content[i] & 0x80) == 0)
                {
                    oid.Add(v);
                    v = 0;
                }
            }
            return oid.ToArray();
        }

        public static int CompareOid(uint[] a, uint[] b)
        {
            for (int i = 0; i < a.Length && i < b.Length; i++)
                if (a[i] != b[i])
                    return a[i].CompareTo(b[i]);
            return a.Length.CompareTo(b.Length);
        }

        /// <summary>True when oid lies under root (and is not root itself).</summary>
        public static bool IsUnder(uint[] oid, uint[] root)
        {
            if (oid.Length <= root.Length)
                return false;
            for (int i = 0; i < root.Length; i++)
                if (oid[i] != root[i])
                    return false;
            return true;
        }
    }

    /// <summary>An SNMP v1/v2c message: version, community and one PDU with its variable bindings.</summary>
    internal class SnmpMessage
    {
        public const byte GetRequest = 0xA0, GetNextRequest = 0xA1, Response = 0xA2, SetRequest = 0xA3, GetBulkRequest = 0xA5, Report = 0xA8;
        public const int NoError = 0, TooBig = 1, NoSuchName = 2, BadValue = 3, ReadOnly = 4, GenErr = 5;

        private static int nextRequestId = new Random().Next(1, 0x7fff);

        public int Version;                 // 0 = v1, 1 = v2c
        public byte[] Community;
        public byte PduType;
        public int RequestId;
        public int ErrorStatus;
        public int ErrorIndex;
        public List<KeyValuePair<uint[], BerValue>> Bindings = new List<KeyValuePair<uint[], BerValue>>();

        public static SnmpMessage Request(int version, byte[] community, byte pduType)
        {
            SnmpMessage m = new SnmpMessage();
            m.Version = version;
            m.Community = community;
            m.PduType = pduType;
            m.RequestId = System.Threading.Interlocked.Increment(ref nextRequestId);
            return m;
        }

        public byte[] Encode()
        {
            return Ber.Sequence(BerValue.Sequence,
                Ber.Encode(BerValue.Integer, Ber.EncodeInteger(Version)),
                Ber.Encode(BerValue.OctetString, Community),
                EncodePdu());
        }

        /// <summary>The PDU alone (an SNMPv3 scoped PDU carries it too).</summary>
        public byte[] EncodePdu()
        {
            List<byte[]> bindings = new List<byte[]>();
            foreach (KeyValuePair<uint[], BerValue> b in Bindings)
                bindings.Add(Ber.Sequence(BerValue.Sequence, Ber.Encode(BerValue.Oid, Ber.EncodeOid(b.Key)), b.Value.Encode()));
            return Ber.Sequence(PduType,
                Ber.Encode(BerValue.Integer, Ber.EncodeInteger(RequestId)),
                Ber.Encode(BerValue.Integer, Ber.EncodeInteger(ErrorStatus)),
                Ber.Encode(BerValue.Integer, Ber.EncodeInteger(ErrorIndex)),
                Ber.Sequence(BerValue.Sequence, bindings.ToArray()));
        }

        public static SnmpMessage Decode(byte[] data)
        {
            int pos = 0;
            BerValue message = Ber.Read(data, ref pos);
            if (message.Tag != BerValue.Sequence)
                throw new InvalidDataException("not an SNMP message");
            byte[] body = message.Content;
            pos = 0;
            SnmpMessage m = new SnmpMessage();
            m.Version = (int)Ber.DecodeInteger(Ber.Read(body, ref pos).Content);
            m.Community = Ber.Read(body, ref pos).Content;
            m.ReadPdu(Ber.Read(body, ref pos));
            return m;
        }

        /// <summary>Takes type, request id, error status and index, and the bindings of the PDU.</summary>
        public void ReadPdu(BerValue pdu)
        {
            SnmpMessage m = this;
            int pos = 0;
            m.PduType = pdu.Tag;
            m.RequestId = (int)Ber.DecodeInteger(Ber.Read(pdu.Content, ref pos).Content);
            m.ErrorStatus = (int)Ber.DecodeInteger(Ber.Read(pdu.Content, ref pos).Content);
            m.ErrorIndex = (int)Ber.DecodeInteger(Ber.Read(pdu.Content, ref pos).Content);
            byte[] list = Ber.Read(pdu.Content, ref pos).Content;
            pos = 0;
            while (pos < list.Length)
            {
                byte[] binding = Ber.Read(list, ref pos).Content;
                int bpos = 0;
                uint[] oid = Ber.DecodeOid(Ber.Read(binding, ref bpos).Content);
                m.Bindings.Add(new KeyValuePair<uint[], BerValue>(oid, Ber.Read(binding, ref bpos)));
            }
        }

        /// <summary>
        /// Sends the request and waits for the response with the same request id. Throws
        /// TimeoutException when none arrives in time.
        /// </summary>
        public SnmpMessage Exchange(IPEndPoint agent, int timeoutMs)
        {
            using (UdpClient udp = new UdpClient(agent.AddressFamily))
            {
                udp.Client.ReceiveTimeout = timeoutMs;
                byte[] request = Encode();
                udp.Send(request, request.Length, agent);
                DateTime until = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] reply;
                    try
                    {
                        reply = udp.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        throw new TimeoutException("no SNMP response from " + agent + " within " + timeoutMs + " ms");
                    }
                    SnmpMessage response = Decode(reply);
                    if (response.PduType == Response && response.RequestId == RequestId)
                        return response;
                    if (DateTime.UtcNow > until)
                        throw new TimeoutException("no SNMP response from " + agent + " within " + timeoutMs + " ms");
                }
            }
        }
    }
}
