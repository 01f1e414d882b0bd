// Stand-in for a device's SNMP agent (no printer exists here): answers SNMP v1/v2c GET, GETNEXT, GETBULK
// and SET on UDP from a small in-memory MIB that its user fills. Requests with a wrong community get no
// answer; a SET needs the write community and an existing object of the same type. SNMPv3 requests of the
// USM users it is given (stubs/Snmp/Usm.cs) may read and write: the agent is an authoritative engine
// (its own engine ID, boots 1, time since its start) and answers the discovery, an unknown user, a
// security level other than the user's, a wrong digest, a request outside its time window or one that
// does not decrypt with the report of RFC 3414. Used by the tests
// of the Obrefen SNMP set-up and job monitor, and as a device's agent process (Program.cs).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SnmpStandIn;

namespace SnmpAgent
{
    public class SnmpAgent : IDisposable
    {
        private readonly SortedList<uint[], BerValue> mib = new SortedList<uint[], BerValue>(Comparer<uint[]>.Create(Ber.CompareOid));
        private readonly string readCommunity;
        private readonly string writeCommunity;
        private readonly List<UsmUser> users = new List<UsmUser>();
        private readonly byte[] engineId = { 0x80, 0, 0, 0, 4, (byte)'s', (byte)'n', (byte)'m', (byte)'p', (byte)'-', (byte)'a', (byte)'g', (byte)'e', (byte)'n', (byte)'t' };
        private readonly DateTime started = DateTime.UtcNow;
        private readonly int[] usmStats = new int[7];
        private UdpClient udp;
        private Thread thread;

        public SnmpAgent(string readCommunity, string writeCommunity)
        {
            this.readCommunity = readCommunity;
            this.writeCommunity = writeCommunity;
        }

        public void SetInteger(string oid, int value)
        {
            Put(oid, new BerValue(BerValue.Integer, Ber.EncodeInteger(value)));
        }

        public void SetString(string oid, string value)
        {
            Put(oid, new BerValue(BerValue.OctetString, Encoding.UTF8.GetBytes(value)));
        }

        public void SetOid(string oid, string value)
        {
            Put(oid, new BerValue(BerValue.Oid, Ber.EncodeOid(Ber.ParseOid(value))));
        }

        /// <summary>
        /// Lets the SNMPv3 user in: auth MD5, SHA or none, priv DES, AES or none (privacy needs authentication).
        /// </summary>
        public void AddUser(string name, string auth, string authPassword, string priv, string privPassword)
        {
            lock (users)
                users.Add(new UsmUser
                {
                    Name = Encoding.UTF8.GetBytes(name),
                    Auth = auth == "MD5" ? AuthProtocol.MD5 : auth == "SHA" ? AuthProtocol.SHA1 : AuthProtocol.None,
                    AuthPassword = Encoding.UTF8.GetBytes(authPassword ?? ""),
                    Priv = priv == "DES" ? PrivProtocol.DES : priv == "AES" ? PrivProtocol.AES : PrivProtocol.None,
                    PrivPassword = Encoding.UTF8.GetBytes(privPassword ?? "")
                });
        }

        /// <summary>Called after each SET that the agent took.</summary>
        public event Action Changed;

        /// <summary>The MIB as lines "oid type value" (type int, string or oid), in OID order.</summary>
        public string[] Lines()
        {
            List<string> lines = new List<string>();
            lock (mib)
                foreach (KeyValuePair<uint[], BerValue> o in mib)
                    lines.Add(Ber.OidToString(o.Key) + " " + (o.Value.Tag == BerValue.Integer ? "int" : o.Value.Tag == BerValue.Oid ? "oid" : "string") + " " + o.Value);
            return lines.ToArray();
        }

        /// <summary>Fills the MIB from lines as Lines() gives them.</summary>
        public void Load(string[] lines)
        {
            foreach (string line in lines)
            {
                string[] parts = line.Split(new[] { ' ' }, 3);
                if (parts.Length < 2)
                    continue;
                string value = parts.Length > 2 ? parts[2] : "";
                if (parts[1] == "int") SetInteger(parts[0], int.Parse(value));
                else if (parts[1] == "oid") SetOid(parts[0], value);
                else SetString(parts[0], value);
            }
        }

        /// <summary>The object's value as text, or null when the MIB lacks it.</summary>
        public string GetText(string oid)
        {
            lock (mib)
            {
                BerValue value;
                return mib.TryGetValue(Ber.ParseOid(oid), out value) ? value.ToString() : null;
            }
        }

        private void Put(string oid, BerValue value)
        {
            lock (mib)
                mib[Ber.ParseOid(oid)] = value;
        }

        /// <summary>Listens on endpoint (for a device, port 161 of a local address).</summary>
        public void Start(IPEndPoint endpoint)
        {
            udp = new UdpClient(endpoint);
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            if (udp != null)
                udp.Close();
        }

        private void Serve()
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] data;
                try
                {
                    data = udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    byte[] reply = null;
                    if (SnmpV3Message.IsV3(data))
                        reply = AnswerV3(data);
                    else
                    {
                        SnmpMessage response = Answer(SnmpMessage.Decode(data));
                        if (response != null)
                            reply = response.Encode();
                    }
                    if (reply != null)
                        udp.Send(reply, reply.Length, from);
                }
                catch (Exception)
                {
                    // A message that does not decode is dropped, as an agent does.
                }
            }
        }

        private SnmpMessage Answer(SnmpMessage request)
        {
            string community = Encoding.UTF8.GetString(request.Community);
            bool set = request.PduType == SnmpMessage.SetRequest;
            if (community != (set ? writeCommunity : readCommunity))
                return null;
            return AnswerPdu(request);
        }

        /// <summary>
        /// Answers a v3 message: a report when the USM refuses it (usmStats counter 1.3.6.1.6.3.15.1.1.n.0),
        /// else the PDU's answer, with the request's security level. Null when it gets no answer.
        /// </summary>
        private byte[] AnswerV3(byte[] data)
        {
            SnmpV3Message request = SnmpV3Message.Decode(data);
            int time = (int)(DateTime.UtcNow - started).TotalSeconds;
            UsmUser user;
            lock (users)
                user = users.Find(u => Same(u.Name, request.UserName));
            byte level = (byte)(request.Flags & 3);
            int refused = 0;
            if (request.EngineId.Length == 0)
                refused = 4;                                            // unknownEngineIDs: the discovery
            else if (!Same(request.EngineId, engineId))
                refused = 4;
            else if (user == null)
                refused = 3;                                            // unknownUserNames
            else if (level != user.Level)
                refused = 1;                                            // unsupportedSecLevels
            else if (level != 0 && !request.Authentic(user, data))
                refused = 5;                                            // wrongDigests
            else if (level != 0 && (request.Boots != 1 || Math.Abs(request.Time - time) > 150))
                refused = 2;                                            // notInTimeWindows
            else
            {
                try
                {
                    request.Decrypt(user);
                }
                catch (Exception)
                {
                    refused = 6;                                        // decryptionErrors
                }
            }

            SnmpV3Message reply = new SnmpV3Message
            {
                MessageId = request.MessageId,
                EngineId = engineId,
                Boots = 1,
                Time = time,
                UserName = request.UserName,
                ContextEngineId = engineId,
                ContextName = request.ContextName
            };
            if (refused != 0)
            {
                if ((request.Flags & SnmpV3Message.ReportableFlag) == 0)
                    return null;
                // A report goes back unauthenticated, except notInTimeWindow, which the user can check.
                reply.Flags = refused == 2 ? (byte)SnmpV3Message.AuthFlag : (byte)0;
                reply.Pdu.PduType = SnmpMessage.Report;
                reply.Pdu.RequestId = request.Pdu.RequestId;
                int count;
                lock (usmStats)
                    count = ++usmStats[refused];
                reply.Pdu.Bindings.Add(new KeyValuePair<uint[], BerValue>(Ber.ParseOid("1.3.6.1.6.3.15.1.1." + refused + ".0"),
                    new BerValue(BerValue.Counter32, Ber.EncodeInteger(count))));
                return reply.Encode(user);
            }
            request.Pdu.Version = 1;
            reply.Flags = level;
            reply.Pdu = AnswerPdu(request.Pdu);
            return reply.Encode(user);
        }

        private static bool Same(byte[] a, byte[] b)
        {
            return Convert.ToBase64String(a) == Convert.ToBase64String(b);
        }

        private SnmpMessage AnswerPdu(SnmpMessage request)
        {
            bool v1 = request.Version == 0;

            SnmpMessage response = new SnmpMessage();
            response.Version = request.Version;
            response.Community = request.Community;
            response.PduType = SnmpMessage.Response;
            response.RequestId = request.RequestId;

            lock (mib)
            {
                for (int i = 0; i < request.Bindings.Count && response.ErrorStatus == SnmpMessage.NoError; i++)
                {
                    uint[] oid = request.Bindings[i].Key;
                    BerValue value;
                    switch (request.PduType)
                    {
                        case SnmpMessage.GetRequest:
                            if (!mib.TryGetValue(oid, out value))
                            {
                                if (v1)
                                    Fail(response, SnmpMessage.NoSuchName, i);
                                value = new BerValue(BerValue.NoSuchObject, new byte[0]);
                            }
                            response.Bindings.Add(new KeyValuePair<uint[], BerValue>(oid, value));
                            break;
                        case SnmpMessage.GetNextRequest:
                        case SnmpMessage.GetBulkRequest:
                            // GETBULK: the first ErrorStatus bindings once, the others ErrorIndex rows each.
                            int rows = request.PduType == SnmpMessage.GetBulkRequest && i >= request.ErrorStatus ? Math.Max(request.ErrorIndex, 1) : 1;
                            for (int row = 0; row < rows; row++)
                            {
                                int next = 0;
                                while (next < mib.Count && Ber.CompareOid(mib.Keys[next], oid) <= 0)
                                    next++;
                                if (next < mib.Count)
                                {
                                    response.Bindings.Add(new KeyValuePair<uint[], BerValue>(mib.Keys[next], mib.Values[next]));
                                    oid = mib.Keys[next];
                                }
                                else
                                {
                                    if (v1)
                                        Fail(response, SnmpMessage.NoSuchName, i);
                                    response.Bindings.Add(new KeyValuePair<uint[], BerValue>(oid, new BerValue(BerValue.EndOfMibView, new byte[0])));
                                    break;
                                }
                            }
                            break;
                        case SnmpMessage.SetRequest:
                            BerValue newValue = request.Bindings[i].Value;
                            if (!mib.TryGetValue(oid, out value))
                                Fail(response, v1 ? SnmpMessage.NoSuchName : 17 /* notWritable */, i);
                            else if (value.Tag != newValue.Tag)
                                Fail(response, v1 ? SnmpMessage.BadValue : 7 /* wrongType */, i);
                            response.Bindings.Add(request.Bindings[i]);
                            break;
                        default:
                            Fail(response, SnmpMessage.GenErr, i);
                            break;
                    }
                }
                if (response.ErrorStatus != SnmpMessage.NoError)
                    response.Bindings = request.Bindings;
                else if (request.PduType == SnmpMessage.SetRequest)
                    foreach (KeyValuePair<uint[], BerValue> b in request.Bindings)
                        mib[b.Key] = b.Value;
            }
            if (request.PduType == SnmpMessage.SetRequest && response.ErrorStatus == SnmpMessage.NoError && Changed != null)
                Changed();
            return response;
        }

        private static void Fail(SnmpMessage response, int status, int index)
        {
            response.ErrorStatus = status;
            response.ErrorIndex = index + 1;
        }
    }
}
