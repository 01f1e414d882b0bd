// Shared by the Lextm.SharpSnmpLib stand-in and the SNMP agent stand-in: SNMPv3 messages (RFC 3412) with the
// user-based security model (RFC 3414): the engine's ID, boots and time, a user's keys made from its
// passwords and localized to the engine, HMAC-MD5-96 and HMAC-SHA-96 authentication, DES-CBC privacy and
// AES-128-CFB privacy (RFC 3826). The PDU inside is an SnmpMessage of Ber.cs. Compiled into both assemblies
// as internal classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

namespace SnmpStandIn
{
    internal enum AuthProtocol { None, MD5, SHA1 }

    internal enum PrivProtocol { None, DES, AES }

    /// <summary>A USM user: its name, protocols and passwords.</summary>
    internal class UsmUser
    {
        private static readonly Dictionary<string, byte[]> Keys = new Dictionary<string, byte[]>();

        public byte[] Name = new byte[0];
        public AuthProtocol Auth;
        public byte[] AuthPassword = new byte[0];
        public PrivProtocol Priv;
        public byte[] PrivPassword = new byte[0];

        /// <summary>The message flags of the user's security level (without reportable).</summary>
        public byte Level
        {
            get { return (byte)((Auth != AuthProtocol.None ? 1 : 0) | (Auth != AuthProtocol.None && Priv != PrivProtocol.None ? 2 : 0)); }
        }

        public byte[] AuthKey(byte[] engineId)
        {
            return Localized(AuthPassword, engineId);
        }

        public byte[] PrivKey(byte[] engineId)
        {
            return Localized(PrivPassword, engineId);
        }

        /// <summary>RFC 3414 A.2: the password repeated to a megabyte and hashed, then hashed with the engine ID.</summary>
        private byte[] Localized(byte[] password, byte[] engineId)
        {
            string cacheKey = Auth + ":" + Convert.ToBase64String(password) + ":" + Convert.ToBase64String(engineId);
            lock (Keys)
            {
                byte[] key;
                if (Keys.TryGetValue(cacheKey, out key))
                    return key;
                using (HashAlgorithm hash = Hash())
                {
                    byte[] buffer = new byte[1048576];
                    for (int i = 0; password.Length > 0 && i < buffer.Length; i++)
                        buffer[i] = password[i % password.Length];
                    byte[] ku = hash.ComputeHash(buffer);
                    MemoryStream ms = new MemoryStream();
                    ms.Write(ku, 0, ku.Length);
                    ms.Write(engineId, 0, engineId.Length);
                    ms.Write(ku, 0, ku.Length);
                    key = hash.ComputeHash(ms.ToArray());
                }
                Keys[cacheKey] = key;
                return key;
            }
        }

        private HashAlgorithm Hash()
        {
            return Auth == AuthProtocol.SHA1 ? (HashAlgorithm)SHA1.Create() : MD5.Create();
        }

        /// <summary>The first 12 octets of the HMAC of the message under the localized key.</summary>
        public byte[] Mac(byte[] engineId, byte[] message)
        {
            byte[] key = AuthKey(engineId);
            using (HMAC hmac = Auth == AuthProtocol.SHA1 ? (HMAC)new HMACSHA1(key) : new HMACMD5(key))
            {
                byte[] mac = new byte[12];
                Array.Copy(hmac.ComputeHash(message), mac, 12);
                return mac;
            }
        }

        /// <summary>Encrypts a scoped PDU; salt becomes msgPrivacyParameters.</summary>
        public byte[] Encrypt(byte[] engineId, int boots, int time, byte[] salt, byte[] plain)
        {
            return Crypt(true, engineId, boots, time, salt, plain);
        }

        public byte[] Decrypt(byte[] engineId, int boots, int time, byte[] salt, byte[] cipher)
        {
            return Crypt(false, engineId, boots, time, salt, cipher);
        }

        private byte[] Crypt(bool encrypt, byte[] engineId, int boots, int time, byte[] salt, byte[] data)
        {
            byte[] key = PrivKey(engineId);
            if (salt.Length != 8)
                throw new CryptographicException("privacy parameters must be 8 octets");
            if (Priv == PrivProtocol.DES)
            {
                // RFC 3414 8.1.1: key = first 8 octets, IV = last 8 octets XOR salt, CBC over 8-octet blocks.
                if (data.Length % 8 != 0)
                {
                    if (!encrypt)
                        throw new CryptographicException("DES data is not a multiple of 8 octets");
                    Array.Resize(ref data, data.Length + 8 - data.Length % 8);
                }
                byte[] iv = new byte[8];
                for (int i = 0; i < 8; i++)
                    iv[i] = (byte)(key[8 + i] ^ salt[i]);
                using (DES des = DES.Create())
                {
                    des.Mode = CipherMode.CBC;
                    des.Padding = PaddingMode.None;
                    byte[] desKey = new byte[8];
                    Array.Copy(key, desKey, 8);
                    using (ICryptoTransform t = encrypt ? des.CreateEncryptor(desKey, iv) : des.CreateDecryptor(desKey, iv))
                        return t.TransformFinalBlock(data, 0, data.Length);
                }
            }
            // RFC 3826 3.1: 128-bit key, IV = boots, time and salt, CFB with 128-bit segments (made here from ECB).
            byte[] register = new byte[16];
            Array.Copy(BigEndian(boots), 0, register, 0, 4);
            Array.Copy(BigEndian(time), 0, register, 4, 4);
            Array.Copy(salt, 0, register, 8, 8);
            byte[] result = new byte[data.Length];
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                byte[] aesKey = new byte[16];
                Array.Copy(key, aesKey, 16);
                using (ICryptoTransform t = aes.CreateEncryptor(aesKey, null))
                {
                    byte[] stream = new byte[16];
                    for (int offset = 0; offset < data.Length; offset += 16)
                    {
                        t.TransformBlock(register, 0, 16, stream, 0);
                        int n = Math.Min(16, data.Length - offset);
                        for (int i = 0; i < n; i++)
                            result[offset + i] = (byte)(data[offset + i] ^ stream[i]);
                        Array.Copy(encrypt ? result : data, offset, register, 0, n);
                    }
                }
            }
            return result;
        }

        public static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }

    /// <summary>
    /// An SNMPv3 message: header (message id, maximum size, flags, security model 3), USM security parameters
    /// and the scoped PDU (context engine ID, context name, PDU), encrypted when the privacy flag is set.
    /// </summary>
    internal class SnmpV3Message
    {
        public const byte AuthFlag = 1, PrivFlag = 2, ReportableFlag = 4;
        public static readonly byte[] Unauthenticated = new byte[0];
        private static int nextSalt = new Random().Next();

        public int MessageId;
        public int MaxSize = 65507;
        public byte Flags;
        public byte[] EngineId = new byte[0];
        public int Boots;
        public int Time;
        public byte[] UserName = new byte[0];
        public byte[] ContextEngineId = new byte[0];
        public byte[] ContextName = new byte[0];
        public SnmpMessage Pdu = new SnmpMessage();

        // As received: the authentication parameters and where they stand in the message, the privacy
        // parameters and the still encrypted scoped PDU.
        private byte[] authParams = new byte[0];
        private int authOffset;
        private byte[] privParams = new byte[0];
        private byte[] encrypted;

        public static bool IsV3(byte[] data)
        {
            try
            {
                int pos = 0;
                byte[] body = Ber.Read(data, ref pos).Content;
                pos = 0;
                return Ber.DecodeInteger(Ber.Read(body, ref pos).Content) == 3;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Encodes the message for the user (authenticated and encrypted as Flags say; user null for none).</summary>
        public byte[] Encode(UsmUser user)
        {
            bool auth = (Flags & AuthFlag) != 0, priv = (Flags & PrivFlag) != 0;
            byte[] scoped = Ber.Sequence(BerValue.Sequence,
                Ber.Encode(BerValue.OctetString, ContextEngineId),
                Ber.Encode(BerValue.OctetString, ContextName),
                Pdu.EncodePdu());
            byte[] salt = new byte[0];
            if (priv)
            {
                salt = new byte[8];
                Array.Copy(UsmUser.BigEndian(Boots), salt, 4);
                Array.Copy(UsmUser.BigEndian(Interlocked.Increment(ref nextSalt)), 0, salt, 4, 4);
                scoped = Ber.Encode(BerValue.OctetString, user.Encrypt(EngineId, Boots, Time, salt, scoped));
            }
            byte[] security = Ber.Sequence(BerValue.Sequence,
                Ber.Encode(BerValue.OctetString, EngineId),
                Ber.Encode(BerValue.Integer, Ber.EncodeInteger(Boots)),
                Ber.Encode(BerValue.Integer, Ber.EncodeInteger(Time)),
                Ber.Encode(BerValue.OctetString, UserName),
                Ber.Encode(BerValue.OctetString, new byte[auth ? 12 : 0]),
                Ber.Encode(BerValue.OctetString, salt));
            byte[] message = Ber.Sequence(BerValue.Sequence,
                Ber.Encode(BerValue.Integer, Ber.EncodeInteger(3)),
                Ber.Sequence(BerValue.Sequence,
                    Ber.Encode(BerValue.Integer, Ber.EncodeInteger(MessageId)),
                    Ber.Encode(BerValue.Integer, Ber.EncodeInteger(MaxSize)),
                    Ber.Encode(BerValue.OctetString, new[] { Flags }),
                    Ber.Encode(BerValue.Integer, Ber.EncodeInteger(3))),
                Ber.Encode(BerValue.OctetString, security),
                scoped);
            if (auth)
            {
                SnmpV3Message parsed = Decode(message);
                Array.Copy(user.Mac(EngineId, message), 0, message, parsed.authOffset, 12);
            }
            return message;
        }

        /// <summary>Reads the header and security parameters; the scoped PDU too when it is not encrypted.</summary>
        public static SnmpV3Message Decode(byte[] data)
        {
            SnmpV3Message m = new SnmpV3Message();
            int pos = 0;
            BerValue whole = Ber.Read(data, ref pos);
            int p = pos - whole.Content.Length;
            if (Ber.DecodeInteger(Ber.Read(data, ref p).Content) != 3)
                throw new InvalidDataException("not an SNMPv3 message");
            byte[] header = Ber.Read(data, ref p).Content;
            int h = 0;
            m.MessageId = (int)Ber.DecodeInteger(Ber.Read(header, ref h).Content);
            m.MaxSize = (int)Ber.DecodeInteger(Ber.Read(header, ref h).Content);
            byte[] flags = Ber.Read(header, ref h).Content;
            m.Flags = flags.Length > 0 ? flags[0] : (byte)0;
            if (Ber.DecodeInteger(Ber.Read(header, ref h).Content) != 3)
                throw new InvalidDataException("not the user-based security model");
            BerValue securityString = Ber.Read(data, ref p);
            int securityStart = p - securityString.Content.Length;
            int s = 0;
            BerValue security = Ber.Read(securityString.Content, ref s);
            int q = s - security.Content.Length;
            byte[] sp = securityString.Content;
            m.EngineId = Ber.Read(sp, ref q).Content;
            m.Boots = (int)Ber.DecodeInteger(Ber.Read(sp, ref q).Content);
            m.Time = (int)Ber.DecodeInteger(Ber.Read(sp, ref q).Content);
            m.UserName = Ber.Read(sp, ref q).Content;
            m.authParams = Ber.Read(sp, ref q).Content;
            m.authOffset = securityStart + q - m.authParams.Length;
            m.privParams = Ber.Read(sp, ref q).Content;
            BerValue data2 = Ber.Read(data, ref p);
            if (data2.Tag == BerValue.OctetString)
                m.encrypted = data2.Content;
            else
                m.ReadScoped(data2);
            return m;
        }

        private void ReadScoped(BerValue scoped)
        {
            int pos = 0;
            ContextEngineId = Ber.Read(scoped.Content, ref pos).Content;
            ContextName = Ber.Read(scoped.Content, ref pos).Content;
            Pdu.ReadPdu(Ber.Read(scoped.Content, ref pos));
        }

        /// <summary>Checks the message's authentication parameters against the user's key (data is the message as received).</summary>
        public bool Authentic(UsmUser user, byte[] data)
        {
            // Only the MAC is checked here. An RFC 3414 receiver also rejects an authenticated
            // message that is outside its time window: one whose engine boots differ from the
            // local engine's, or whose time is more than 150 seconds off. Nothing in this stub
            // compares Boots or Time, so such messages still pass.
            if (authParams.Length != 12)
                return false;
            byte[] copy = (byte[])data.Clone();
            Array.Clear(copy, authOffset, 12);
            byte[] mac = user.Mac(EngineId, copy);
            for (int i = 0; i < 12; i++)
                if (mac[i] != authParams[i])
                    return false;
            return true;
        }

        /// <summary>Decrypts the scoped PDU of a private message.</summary>
        public void Decrypt(UsmUser user)
        {
            if (encrypted == null)
                return;
            byte[] plain = user.Decrypt(EngineId, Boots, Time, privParams, encrypted);
            if (plain.Length == 0 || plain[0] != BerValue.Sequence)
                throw new CryptographicException("the scoped PDU does not decrypt");
            int pos = 0;
            ReadScoped(Ber.Read(plain, ref pos));
            encrypted = null;
        }

        /// <summary>Sends the message and returns the first reply with the same message id.</summary>
        public static byte[] Exchange(byte[] request, int messageId, IPEndPoint agent, int timeoutMs)
        {
            using (UdpClient udp = new UdpClient(agent.AddressFamily))
            {
                udp.Client.ReceiveTimeout = timeoutMs;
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
                    try
                    {
                        if (Decode(reply).MessageId == messageId)
                            return reply;
                    }
                    catch (Exception)
                    {
                        // Not a v3 message: not the reply.
                    }
                    if (DateTime.UtcNow > until)
                        throw new TimeoutException("no SNMP response from " + agent + " within " + timeoutMs + " ms");
                }
            }
        }
    }
}
