// Stand-in for a device's SNMP agent (no printer exists here): answers SNMP v1/v2c GET, GETNEXT and
// SET on UDP from a small in-memory MIB that its user fills. Requests with a wrong community get no
// answer; a SET needs the write community and an existing object of the same type. Used by the tests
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
                    SnmpMessage response = Answer(SnmpMessage.Decode(data));
                    if (response != null)
                    {
                        byte[] reply = response.Encode();
                        udp.Send(reply, reply.Length, from);
                    }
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
                            int next = 0;
                            while (next < mib.Count && Ber.CompareOid(mib.Keys[next], oid) <= 0)
                                next++;
                            if (next < mib.Count)
                                response.Bindings.Add(new KeyValuePair<uint[], BerValue>(mib.Keys[next], mib.Values[next]));
                            else
                            {
                                if (v1)
                                    Fail(response, SnmpMessage.NoSuchName, i);
                                response.Bindings.Add(new KeyValuePair<uint[], BerValue>(oid, new BerValue(BerValue.EndOfMibView, new byte[0])));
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
