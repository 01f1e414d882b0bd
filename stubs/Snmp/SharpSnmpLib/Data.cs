// Stand-in for the data types of #SNMP (Lextm.SharpSnmpLib), which no registry serves: the variable,
// its object identifier and the values that 011's Obrefen SNMP helper and 104's SNMP helpers read and write. Only the
// members the callers use; the encoding is stubs/Snmp/Ber.cs.
using System;
using SnmpStandIn;

namespace Lextm.SharpSnmpLib
{
    public enum VersionCode
    {
        V1 = 0,
        V2 = 1,
        V3 = 3
    }

    public enum WalkMode
    {
        /// <summary>
        /// Only WithinSubtree is declared here, so it is the enum's zero value; #SNMP's WalkMode
        /// also has Default.
        /// </summary>
        WithinSubtree
    }

    /// <summary>An SNMP value.</summary>
    public interface ISnmpData
    {
        /// <summary>The BER encoding: tag, length and content.</summary>
        byte[] ToBytes();
    }

    public sealed class Variable
    {
        public Variable(ObjectIdentifier id)
            : this(id, null)
        {
        }

        public Variable(ObjectIdentifier id, ISnmpData data)
        {
            Id = id;
            // When no data is given, this stub stores an internal OtherData that holds a BER Null,
            // where #SNMP stores an instance of its public Null class.
            Data = data ?? new OtherData(BerValue.NullValue);
        }

        public ObjectIdentifier Id { get; private set; }

        public ISnmpData Data { get; private set; }

        internal static ISnmpData FromBer(BerValue value)
        {
            switch (value.Tag)
            {
                case BerValue.Integer:
                    return new Integer32((int)Ber.DecodeInteger(value.Content));
                case BerValue.OctetString:
                    return new OctetString(value.Content);
                case BerValue.Oid:
                    return new ObjectIdentifier(Ber.DecodeOid(value.Content));
                case BerValue.NoSuchObject:
                    return new NoSuchObject();
                case BerValue.NoSuchInstance:
                    return new NoSuchInstance();
                case BerValue.EndOfMibView:
                    return new EndOfMibView();
                default:
                    return new OtherData(value);
            }
        }

        internal static BerValue ToBer(ISnmpData data)
        {
            byte[] bytes = data.ToBytes();
            int pos = 0;
            return Ber.Read(bytes, ref pos);
        }
    }

    public sealed class ObjectIdentifier : ISnmpData
    {
        internal readonly uint[] Numbers;

        public ObjectIdentifier(string text)
        {
            Numbers = Ber.ParseOid(text);
        }

        internal ObjectIdentifier(uint[] numbers)
        {
            Numbers = numbers;
        }

        public byte[] ToBytes()
        {
            return Ber.Encode(BerValue.Oid, Ber.EncodeOid(Numbers));
        }

        /// <summary>Dotted text with a leading dot, e.g. ".1.3.6.1.2.1.1.2.0".</summary>
        public override string ToString()
        {
            return "." + Ber.OidToString(Numbers);
        }

        public override bool Equals(object obj)
        {
            ObjectIdentifier other = obj as ObjectIdentifier;
            return other != null && Ber.CompareOid(Numbers, other.Numbers) == 0;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public static bool operator ==(ObjectIdentifier left, ObjectIdentifier right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ObjectIdentifier left, ObjectIdentifier right)
        {
            return !Equals(left, right);
        }
    }

    public sealed class OctetString : ISnmpData
    {
        private readonly byte[] raw;

        public OctetString(string text)
        {
            raw = System.Text.Encoding.UTF8.GetBytes(text);
        }

        internal OctetString(byte[] raw)
        {
            this.raw = raw;
        }

        internal byte[] Raw
        {
            get { return raw; }
        }

        public byte[] ToBytes()
        {
            return Ber.Encode(BerValue.OctetString, raw);
        }

        public override string ToString()
        {
            return System.Text.Encoding.UTF8.GetString(raw);
        }
    }

    public sealed class Integer32 : ISnmpData
    {
        private readonly int value;

        public Integer32(int value)
        {
            this.value = value;
        }

        public byte[] ToBytes()
        {
            return Ber.Encode(BerValue.Integer, Ber.EncodeInteger(value));
        }

        public int ToInt32()
        {
            return value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    /// <summary>The exception values of SNMP v2c and v3: the agent has no such object or instance, or the walk ended.</summary>
    public sealed class NoSuchObject : ISnmpData
    {
        public byte[] ToBytes()
        {
            return Ber.Encode(BerValue.NoSuchObject, new byte[0]);
        }

        /// <summary>
        /// This stub's ToString gives an empty string for NoSuchObject, NoSuchInstance and
        /// EndOfMibView alike, where #SNMP returns the type's name as text.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }

    public sealed class NoSuchInstance : ISnmpData
    {
        public byte[] ToBytes()
        {
            return Ber.Encode(BerValue.NoSuchInstance, new byte[0]);
        }

        public override string ToString()
        {
            return "";
        }
    }

    public sealed class EndOfMibView : ISnmpData
    {
        public byte[] ToBytes()
        {
            return Ber.Encode(BerValue.EndOfMibView, new byte[0]);
        }

        public override string ToString()
        {
            return "";
        }
    }

    /// <summary>A received value of another type (Null, counters, time ticks, addresses, exceptions).</summary>
    internal sealed class OtherData : ISnmpData
    {
        private readonly BerValue value;

        internal OtherData(BerValue value)
        {
            this.value = value;
        }

        public byte[] ToBytes()
        {
            return value.Encode();
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    /// <summary>An error status answered by the agent.</summary>
    public class SharpErrorException : Exception
    {
        public SharpErrorException(string message, string details)
            : base(message)
        {
            Details = details;
        }

        public string Details { get; private set; }
    }
}
