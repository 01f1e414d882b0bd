// Stand-in for the OpenLDAP server (slapd) that the MFPs authenticate PrintUsage users against: an
// LDAP v3 server on TCP (port 389 by default) keeping its entries in memory and, after each change,
// in a text file (LDIF-like: "dn: ...", "attribute: value", a blank line between entries). It
// answers bind (simple; the manager's DN and password given at start may write, anyone may read),
// search (base, one level, subtree; filters and, or, not, equality, present), add, modify and
// delete, with LDAP's result codes. It starts with the entries dc=printusage and
// ou=users,dc=printusage. `OpenLdap.exe <dataFile> [port] [managerDn] [password]`.
// BER comes from stubs/Snmp/Ber.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SnmpStandIn;

namespace OpenLdap
{
    public class LdapServer : IDisposable
    {
        private class Entry
        {
            public string Dn;
            public Dictionary<string, List<string>> Attributes = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        }

        private const int Success = 0, NoSuchObject = 32, InvalidCredentials = 49, InsufficientAccessRights = 50,
            NotAllowedOnNonLeaf = 66, EntryAlreadyExists = 68, ProtocolError = 2;
        private readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        private readonly string dataFile;
        private readonly string managerDn;
        private readonly string password;
        private TcpListener listener;

        public LdapServer(string dataFile, string managerDn, string password)
        {
            this.dataFile = dataFile;
            this.managerDn = Normalize(managerDn);
            this.password = password;
            if (File.Exists(dataFile))
                Load();
            foreach (string dn in new[] { "dc=printusage", "ou=users,dc=printusage" })
                if (!entries.ContainsKey(dn))
                {
                    Entry e = new Entry { Dn = dn };
                    string[] rdn = dn.Split(',')[0].Split('=');
                    e.Attributes[rdn[0]] = new List<string> { rdn[1] };
                    e.Attributes["objectClass"] = new List<string> { rdn[0] == "dc" ? "dcObject" : "organizationalUnit" };
                    entries[dn] = e;
                }
        }

        /// <summary>The values of an attribute of an entry; null when there is no such entry.</summary>
        public List<string> Values(string dn, string attribute)
        {
            lock (entries)
            {
                Entry e;
                if (!entries.TryGetValue(Normalize(dn), out e))
                    return null;
                List<string> values;
                return e.Attributes.TryGetValue(attribute, out values) ? new List<string>(values) : new List<string>();
            }
        }

        /// <summary>The DNs of the entries right under dn.</summary>
        public List<string> Children(string dn)
        {
            lock (entries)
                return entries.Values.Where(e => Parent(Normalize(e.Dn)) == Normalize(dn)).Select(e => e.Dn).ToList();
        }

        public void Start(IPEndPoint endpoint)
        {
            listener = new TcpListener(endpoint);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (listener != null)
                listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            bool manager = false;
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte[] message = ReadMessage(stream);
                        if (message == null)
                            return;
                        int pos = 0;
                        byte[] body = Ber.Read(message, ref pos).Content;
                        pos = 0;
                        long id = Ber.DecodeInteger(Ber.Read(body, ref pos).Content);
                        BerValue op = Ber.Read(body, ref pos);
                        switch (op.Tag)
                        {
                            case 0x60:
                                manager = Bind(stream, id, op.Content);
                                break;
                            case 0x42:
                                return;
                            case 0x63:
                                Search(stream, id, op.Content);
                                break;
                            case 0x66:
                                Reply(stream, id, 0x67, manager ? Modify(op.Content) : InsufficientAccessRights);
                                break;
                            case 0x68:
                                Reply(stream, id, 0x69, manager ? Add(op.Content) : InsufficientAccessRights);
                                break;
                            case 0x4A:
                                Reply(stream, id, 0x6B, manager ? Delete(Encoding.UTF8.GetString(op.Content)) : InsufficientAccessRights);
                                break;
                            default:
                                // Compare, modify DN and extended requests such as StartTLS all
                                // get protocolError here, whereas slapd carries them out; an
                                // abandon request also gets a reply here, though LDAP sends no
                                // response to abandon.
                                Reply(stream, id, (byte)(op.Tag + 1), ProtocolError);
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static byte[] ReadMessage(Stream stream)
        {
            List<byte> head = new List<byte>();
            int b = stream.ReadByte();
            if (b < 0)
                return null;
            head.Add((byte)b);
            int len = stream.ReadByte();
            head.Add((byte)len);
            if ((len & 0x80) != 0)
            {
                int n = len & 0x7f;
                len = 0;
                for (int i = 0; i < n; i++)
                {
                    int x = stream.ReadByte();
                    head.Add((byte)x);
                    len = (len << 8) | x;
                }
            }
            byte[] data = new byte[head.Count + len];
            head.CopyTo(data);
            int read = head.Count;
            while (read < data.Length)
            {
                int n = stream.Read(data, read, data.Length - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return data;
        }

        private static string Text(BerValue v)
        {
            return Encoding.UTF8.GetString(v.Content);
        }

        private static byte[] Octets(string s)
        {
            return Ber.Encode(0x04, Encoding.UTF8.GetBytes(s));
        }

        private static void Send(Stream stream, long id, byte[] op)
        {
            byte[] message = Ber.Sequence(0x30, Ber.Encode(0x02, Ber.EncodeInteger(id)), op);
            stream.Write(message, 0, message.Length);
        }

        private static void Reply(Stream stream, long id, byte tag, int code)
        {
            Send(stream, id, Ber.Sequence(tag, Ber.Encode(0x0A, Ber.EncodeInteger(code)), Octets(""), Octets("")));
        }

        private bool Bind(Stream stream, long id, byte[] content)
        {
            int pos = 0;
            Ber.Read(content, ref pos);
            string name = Normalize(Text(Ber.Read(content, ref pos)));
            string secret = Text(Ber.Read(content, ref pos));
            // Only the manager's DN and password succeed, so binding as any other entry gives
            // invalidCredentials even when that entry holds a matching userPassword, whereas slapd
            // checks the entry's own userPassword.
            bool isManager = name.Length > 0 && name == managerDn && secret == password;
            bool ok = name.Length == 0 || isManager;
            Reply(stream, id, 0x61, ok ? Success : InvalidCredentials);
            return isManager;
        }

        private void Search(Stream stream, long id, byte[] content)
        {
            int pos = 0;
            string baseDn = Normalize(Text(Ber.Read(content, ref pos)));
            int scope = (int)Ber.DecodeInteger(Ber.Read(content, ref pos).Content);
            // Skips derefAliases, sizeLimit, timeLimit and typesOnly, and never reads the
            // requested attribute list, so every matching entry comes back with all of its
            // attributes and without limits, unlike slapd, which honours them.
            Ber.Read(content, ref pos);
            Ber.Read(content, ref pos);
            Ber.Read(content, ref pos);
            Ber.Read(content, ref pos);
            BerValue filter = Ber.Read(content, ref pos);
            List<Entry> found;
            lock (entries)
            {
                if (!entries.ContainsKey(baseDn))
                {
                    Reply(stream, id, 0x65, NoSuchObject);
                    return;
                }
                found = entries.Values.Where(e =>
                {
                    string dn = Normalize(e.Dn);
                    bool inScope = scope == 0 ? dn == baseDn : scope == 1 ? Parent(dn) == baseDn : dn == baseDn || dn.EndsWith("," + baseDn);
                    return inScope && Matches(e, filter);
                }).ToList();
            }
            foreach (Entry e in found)
            {
                List<byte[]> attributes = new List<byte[]>();
                foreach (KeyValuePair<string, List<string>> a in e.Attributes)
                    attributes.Add(Ber.Sequence(0x30, Octets(a.Key), Ber.Sequence(0x31, a.Value.Select(Octets).ToArray())));
                Send(stream, id, Ber.Sequence(0x64, Octets(e.Dn), Ber.Sequence(0x30, attributes.ToArray())));
            }
            Reply(stream, id, 0x65, Success);
        }

        private static bool Matches(Entry e, BerValue filter)
        {
            int pos = 0;
            List<string> values;
            switch (filter.Tag)
            {
                case 0xA0:
                case 0xA1:
                    List<bool> results = new List<bool>();
                    while (pos < filter.Content.Length)
                        results.Add(Matches(e, Ber.Read(filter.Content, ref pos)));
                    return filter.Tag == 0xA0 ? results.All(r => r) : results.Any(r => r);
                case 0xA2:
                    return !Matches(e, Ber.Read(filter.Content, ref pos));
                case 0xA3:
                    string attribute = Text(Ber.Read(filter.Content, ref pos));
                    string value = Text(Ber.Read(filter.Content, ref pos));
                    return e.Attributes.TryGetValue(attribute, out values) && values.Any(v => string.Equals(v, value, StringComparison.OrdinalIgnoreCase));
                case 0x87:
                    string name = Encoding.UTF8.GetString(filter.Content);
                    return name.Equals("objectClass", StringComparison.OrdinalIgnoreCase) || e.Attributes.ContainsKey(name);
                // Substring, greaterOrEqual, lessOrEqual, approxMatch and extensible filters match
                // nothing here, whereas slapd evaluates them.
                default:
                    return false;
            }
        }

        private int Add(byte[] content)
        {
            int pos = 0;
            Entry e = new Entry { Dn = Text(Ber.Read(content, ref pos)) };
            byte[] list = Ber.Read(content, ref pos).Content;
            pos = 0;
            while (pos < list.Length)
            {
                byte[] attribute = Ber.Read(list, ref pos).Content;
                int apos = 0;
                string type = Text(Ber.Read(attribute, ref apos));
                e.Attributes[type] = ReadSet(Ber.Read(attribute, ref apos).Content);
            }
            string dn = Normalize(e.Dn);
            lock (entries)
            {
                if (entries.ContainsKey(dn))
                    return EntryAlreadyExists;
                if (!entries.ContainsKey(Parent(dn)))
                    return NoSuchObject;
                // No schema check is done, so an entry may lack an objectClass or carry any
                // attribute, where slapd rejects such entries with objectClassViolation or
                // undefinedAttributeType.
                entries[dn] = e;
                Save();
            }
            return Success;
        }

        private int Modify(byte[] content)
        {
            int pos = 0;
            string dn = Normalize(Text(Ber.Read(content, ref pos)));
            byte[] changes = Ber.Read(content, ref pos).Content;
            lock (entries)
            {
                Entry e;
                if (!entries.TryGetValue(dn, out e))
                    return NoSuchObject;
                pos = 0;
                while (pos < changes.Length)
                {
                    byte[] change = Ber.Read(changes, ref pos).Content;
                    int cpos = 0;
                    int operation = (int)Ber.DecodeInteger(Ber.Read(change, ref cpos).Content);
                    byte[] modification = Ber.Read(change, ref cpos).Content;
                    int mpos = 0;
                    string type = Text(Ber.Read(modification, ref mpos));
                    List<string> values = ReadSet(Ber.Read(modification, ref mpos).Content);
                    List<string> current;
                    if (!e.Attributes.TryGetValue(type, out current))
                        e.Attributes[type] = current = new List<string>();
                    // Adding a value that is already present stores a duplicate here, whereas
                    // slapd answers attributeOrValueExists.
                    if (operation == 0)
                        current.AddRange(values);
                    else if (operation == 1)
                        current.RemoveAll(v => values.Count == 0 || values.Contains(v));
                    else
                    {
                        current.Clear();
                        current.AddRange(values);
                    }
                    if (current.Count == 0)
                        e.Attributes.Remove(type);
                }
                Save();
            }
            return Success;
        }

        private int Delete(string dn)
        {
            dn = Normalize(dn);
            lock (entries)
            {
                if (!entries.ContainsKey(dn))
                    return NoSuchObject;
                if (entries.Keys.Any(k => Parent(k) == dn))
                    return NotAllowedOnNonLeaf;
                entries.Remove(dn);
                Save();
            }
            return Success;
        }

        private static List<string> ReadSet(byte[] content)
        {
            List<string> values = new List<string>();
            int pos = 0;
            while (pos < content.Length)
                values.Add(Text(Ber.Read(content, ref pos)));
            return values;
        }

        private static string Normalize(string dn)
        {
            return string.Join(",", (dn ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim().ToLowerInvariant().Replace(" = ", "=")));
        }

        private static string Parent(string normalizedDn)
        {
            int comma = normalizedDn.IndexOf(',');
            return comma < 0 ? "" : normalizedDn.Substring(comma + 1);
        }

        private void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (Entry e in entries.Values)
            {
                text.Append("dn: ").Append(e.Dn).Append('\n');
                foreach (KeyValuePair<string, List<string>> a in e.Attributes)
                    foreach (string v in a.Value)
                        text.Append(a.Key).Append(": ").Append(v).Append('\n');
                text.Append('\n');
            }
            File.WriteAllText(dataFile, text.ToString());
        }

        private void Load()
        {
            Entry e = null;
            foreach (string line in File.ReadAllLines(dataFile))
            {
                int colon = line.IndexOf(": ");
                if (colon < 0)
                    continue;
                string name = line.Substring(0, colon), value = line.Substring(colon + 2);
                if (name == "dn")
                {
                    e = new Entry { Dn = value };
                    entries[Normalize(value)] = e;
                }
                else if (e != null)
                {
                    List<string> values;
                    if (!e.Attributes.TryGetValue(name, out values))
                        e.Attributes[name] = values = new List<string>();
                    values.Add(value);
                }
            }
        }

        public static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : "directory.txt";
            int port = args.Length > 1 ? int.Parse(args[1]) : 389;
            LdapServer server = new LdapServer(file, args.Length > 2 ? args[2] : "cn=admin,dc=printusage", args.Length > 3 ? args[3] : "secret");
            // Listens on the loopback address only, whereas slapd by default listens on all
            // interfaces.
            server.Start(new IPEndPoint(IPAddress.Loopback, port));
            Console.WriteLine("LDAP stand-in on 127.0.0.1:" + port + ", entries in " + Path.GetFullPath(file));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
