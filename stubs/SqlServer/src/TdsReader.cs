// Stand-in for Microsoft SQL Server (see README, "Stand-ins"): reads the parts of a TDS request,
// and turns an RPC parameter (TYPE_INFO and value) into an Npgsql parameter. Strings go to
// PostgreSQL untyped, so that PostgreSQL converts them as SQL Server converts nvarchar values.
using System;
using System.IO;
using System.Numerics;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    public class TdsReader
    {
        private readonly byte[] m;
        private int pos;

        public TdsReader(byte[] message, int start) { m = message; pos = start; }

        public bool End { get { return pos >= m.Length; } }
        public byte Peek() { return m[pos]; }
        public byte Byte() { return m[pos++]; }
        public ushort UInt16() { ushort v = BitConverter.ToUInt16(m, pos); pos += 2; return v; }
        public int Int32() { int v = BitConverter.ToInt32(m, pos); pos += 4; return v; }
        public byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(m, pos, b, 0, n); pos += n; return b; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(m, pos, chars * 2); pos += chars * 2; return s; }

        public NpgsqlParameter Parameter()
        {
            byte type = Byte();
            switch (type)
            {
                // A tinyint value goes to PostgreSQL as smallint, since PostgreSQL has no one-byte
                // integer type.
                case 0x30: return Typed(NpgsqlDbType.Smallint, (short)Byte());
                case 0x32: return Typed(NpgsqlDbType.Boolean, Byte() != 0);
                case 0x34: return Typed(NpgsqlDbType.Smallint, (short)UInt16());
                case 0x38: return Typed(NpgsqlDbType.Integer, Int32());
                case 0x7F: { long v = BitConverter.ToInt64(m, pos); pos += 8; return Typed(NpgsqlDbType.Bigint, v); }
                case 0x3E: { double v = BitConverter.ToDouble(m, pos); pos += 8; return Typed(NpgsqlDbType.Double, v); }
                case 0x3B: { float v = BitConverter.ToSingle(m, pos); pos += 4; return Typed(NpgsqlDbType.Real, v); }
                case 0x26: // INTN
                    {
                        Byte();
                        int len = Byte();
                        if (len == 0) return Typed(NpgsqlDbType.Integer, DBNull.Value);
                        if (len == 1) return Typed(NpgsqlDbType.Smallint, (short)Byte());
                        if (len == 2) return Typed(NpgsqlDbType.Smallint, (short)UInt16());
                        if (len == 4) return Typed(NpgsqlDbType.Integer, Int32());
                        long v = BitConverter.ToInt64(m, pos); pos += 8;
                        return Typed(NpgsqlDbType.Bigint, v);
                    }
                case 0x68: // BITN
                    {
                        Byte();
                        int len = Byte();
                        return Typed(NpgsqlDbType.Boolean, len == 0 ? (object)DBNull.Value : Byte() != 0);
                    }
                case 0x6D: // FLTN
                    {
                        Byte();
                        int len = Byte();
                        if (len == 0) return Typed(NpgsqlDbType.Double, DBNull.Value);
                        if (len == 4) { float f = BitConverter.ToSingle(m, pos); pos += 4; return Typed(NpgsqlDbType.Real, f); }
                        double d = BitConverter.ToDouble(m, pos); pos += 8;
                        return Typed(NpgsqlDbType.Double, d);
                    }
                case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                    {
                        Byte(); Byte();
                        byte scale = Byte();
                        int len = Byte();
                        if (len == 0) return Typed(NpgsqlDbType.Numeric, DBNull.Value);
                        bool positive = Byte() == 1;
                        byte[] raw = Bytes(len - 1);
                        byte[] unsigned = new byte[raw.Length + 1];
                        Array.Copy(raw, unsigned, raw.Length);
                        decimal v = (decimal)new BigInteger(unsigned);
                        for (int i = 0; i < scale; i++) v /= 10;
                        return Typed(NpgsqlDbType.Numeric, positive ? v : -v);
                    }
                case 0x24: // GUID
                    {
                        Byte();
                        int len = Byte();
                        return Typed(NpgsqlDbType.Uuid, len == 0 ? (object)DBNull.Value : new Guid(Bytes(16)));
                    }
                case 0x6F: // DATETIMN
                    {
                        Byte();
                        int len = Byte();
                        if (len == 0) return Typed(NpgsqlDbType.Timestamp, DBNull.Value);
                        if (len == 4)
                        {
                            int days4 = UInt16(), minutes = UInt16();
                            return Typed(NpgsqlDbType.Timestamp, new DateTime(1900, 1, 1).AddDays(days4).AddMinutes(minutes));
                        }
                        int days = Int32(), ticks = Int32();
                        return Typed(NpgsqlDbType.Timestamp, new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0)));
                    }
                case 0x28: // DATEN
                    {
                        int len = Byte();
                        return Typed(NpgsqlDbType.Date, len == 0 ? (object)DBNull.Value : new DateTime(Days()));
                    }
                case 0x2A: // DATETIME2N
                    {
                        byte scale = Byte();
                        int len = Byte();
                        if (len == 0) return Typed(NpgsqlDbType.Timestamp, DBNull.Value);
                        long time = Time(len - 3, scale);
                        return Typed(NpgsqlDbType.Timestamp, new DateTime(Days() + time));
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
                    {
                        ushort max = UInt16();
                        pos += 5; // collation
                        byte[] data = max == 0xFFFF ? Plp() : Short();
                        object value = data == null ? (object)DBNull.Value
                            : (type == 0xE7 || type == 0xEF) ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
                        return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = value };
                    }
                case 0xA5: case 0xAD: // VARBINARY, BINARY
                    {
                        ushort max = UInt16();
                        byte[] data = max == 0xFFFF ? Plp() : Short();
                        return Typed(NpgsqlDbType.Bytea, data == null ? (object)DBNull.Value : data);
                    }
                default:
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported by the SQL Server stand-in.");
            }
        }

        private static NpgsqlParameter Typed(NpgsqlDbType type, object value)
        {
            return new NpgsqlParameter { NpgsqlDbType = type, Value = value };
        }

        private long Days()
        {
            long days = m[pos] | (m[pos + 1] << 8) | (m[pos + 2] << 16);
            pos += 3;
            return days * TimeSpan.TicksPerDay;
        }

        private long Time(int length, byte scale)
        {
            long v = 0;
            for (int i = 0; i < length; i++) v |= (long)m[pos + i] << (8 * i);
            pos += length;
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }

        private byte[] Short()
        {
            ushort len = UInt16();
            return len == 0xFFFF ? null : Bytes(len);
        }

        private byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(m, pos);
            pos += 8;
            if (total == ulong.MaxValue) return null;
            MemoryStream data = new MemoryStream();
            while (true)
            {
                int chunk = Int32();
                if (chunk == 0) break;
                data.Write(m, pos, chunk);
                pos += chunk;
            }
            return data.ToArray();
        }
    }
}
