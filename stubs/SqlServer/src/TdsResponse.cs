// Stand-in for Microsoft SQL Server (see README, "Stand-ins"): writes the TDS 7.4 tokens of a
// server response (LOGINACK, ENVCHANGE, COLMETADATA, ROW, RETURNSTATUS, DONE*, ERROR, INFO).
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    public class TdsResponse
    {
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneInXact = 0x04, DoneCount = 0x10, DoneAttention = 0x20;
        public const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        // SQL_Latin1_General_CP1_CI_AS: case-insensitive, as SQL Server installs by default.
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream buffer = new MemoryStream();
        private readonly BinaryWriter w;

        public TdsResponse() { w = new BinaryWriter(buffer, Encoding.Unicode); }

        public byte[] ToArray() { return buffer.ToArray(); }

        public void LoginAck(string programName)
        {
            byte[] name = Encoding.Unicode.GetBytes(programName);
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write((byte)1);                                  // interface: T-SQL
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });    // TDS 7.4
            w.Write((byte)programName.Length);
            w.Write(name);
            // The version reported is always this fixed value, while SQL Server reports its own
            // build number.
            w.Write(new byte[] { 11, 0, 0, 1 });               // server version 11.0.0.1
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue ?? ""), o = Encoding.Unicode.GetBytes(oldValue ?? "");
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + n.Length + 1 + o.Length));
            w.Write(type);
            w.Write((byte)(n.Length / 2)); w.Write(n);
            w.Write((byte)(o.Length / 2)); w.Write(o);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
            w.Write(type);
            w.Write((byte)newValue.Length); w.Write(newValue);
            w.Write((byte)oldValue.Length); w.Write(oldValue);
        }

        public void Info(int number, string message) { Message(0xAB, number, 0, message); }

        public void Error(int number, byte severity, string message) { Message(0xAA, number, severity, message); }

        private void Message(byte token, int number, byte severity, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            // Every INFO and ERROR token carries this fixed server name, a state and line number
            // of 1 and an empty procedure name, whereas SQL Server fills these with its real name,
            // the error's state and the procedure and line that raised it.
            byte[] server = Encoding.Unicode.GetBytes("SqlServerStandIn");
            w.Write(token);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            w.Write(number);
            w.Write((byte)1);                                  // state
            w.Write(severity);
            w.Write((ushort)message.Length); w.Write(text);
            w.Write((byte)(server.Length / 2)); w.Write(server);
            w.Write((byte)0);                                  // procedure name
            w.Write(1);                                        // line number
        }

        public void Done(byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        public void ReturnStatus(int value)
        {
            w.Write((byte)0x79);
            w.Write(value);
        }

        /// <summary>A whole result set: COLMETADATA and one ROW per row.</summary>
        public void ResultSet(string[] names, Type[] types, List<object[]> rows)
        {
            TdsColumn[] columns = new TdsColumn[names.Length];
            for (int c = 0; c < names.Length; c++)
                columns[c] = TdsColumn.For(types[c], rows, c);
            w.Write((byte)0x81);
            w.Write((ushort)names.Length);
            for (int c = 0; c < names.Length; c++)
            {
                w.Write(0);                                     // user type
                // Every column is flagged nullable whatever the query returns, unlike SQL Server,
                // which sets this flag from each column's actual nullability.
                w.Write((ushort)0x0001);                        // nullable
                columns[c].WriteTypeInfo(w);
                w.Write((byte)names[c].Length);
                w.Write(Encoding.Unicode.GetBytes(names[c]));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < names.Length; c++)
                    columns[c].WriteValue(w, row[c]);
            }
        }
    }

    /// <summary>How one result column travels: its TDS type and its value encoding.</summary>
    public class TdsColumn
    {
        private byte type;
        private int length;
        private byte scale;

        public static TdsColumn For(Type clr, List<object[]> rows, int c)
        {
            TdsColumn col = new TdsColumn();
            if (clr == typeof(short)) { col.type = 0x26; col.length = 2; }
            else if (clr == typeof(int)) { col.type = 0x26; col.length = 4; }
            else if (clr == typeof(long)) { col.type = 0x26; col.length = 8; }
            else if (clr == typeof(byte)) { col.type = 0x26; col.length = 1; }
            else if (clr == typeof(bool)) { col.type = 0x68; col.length = 1; }
            else if (clr == typeof(float)) { col.type = 0x6D; col.length = 4; }
            else if (clr == typeof(double)) { col.type = 0x6D; col.length = 8; }
            else if (clr == typeof(Guid)) { col.type = 0x24; col.length = 16; }
            else if (clr == typeof(DateTime)) { col.type = 0x2A; col.scale = 7; }
            else if (clr == typeof(decimal))
            {
                col.type = 0x6C;
                foreach (object[] row in rows)
                    if (row[c] is decimal)
                        col.scale = Math.Max(col.scale, (byte)((decimal.GetBits((decimal)row[c])[3] >> 16) & 0xFF));
            }
            else if (clr == typeof(byte[]))
            {
                col.type = 0xA5;
                col.length = 8000;
                foreach (object[] row in rows)
                    if (row[c] is byte[] && ((byte[])row[c]).Length > 8000)
                        col.length = 0xFFFF;
            }
            else
            {
                // Any type not matched above goes out as nvarchar text formatted in the invariant
                // culture, while SQL Server sends each column in its own type.
                col.type = 0xE7;
                col.length = 8000;
                foreach (object[] row in rows)
                    if (row[c] != null && row[c] != DBNull.Value && Convert.ToString(row[c]).Length > 4000)
                        col.length = 0xFFFF;
            }
            return col;
        }

        public void WriteTypeInfo(BinaryWriter w)
        {
            w.Write(type);
            switch (type)
            {
                case 0x2A: w.Write(scale); break;
                // Decimal columns always declare precision 38 and take the largest scale found
                // among the rows, where SQL Server sends the column's declared precision and
                // scale.
                case 0x6C: w.Write((byte)17); w.Write((byte)38); w.Write(scale); break;
                case 0xA5: w.Write((ushort)length); break;
                case 0xE7: w.Write((ushort)length); w.Write(TdsResponse.Collation); break;
                default: w.Write((byte)length); break;
            }
        }

        public void WriteValue(BinaryWriter w, object value)
        {
            bool isNull = value == null || value == DBNull.Value;
            if (type == 0xE7 || type == 0xA5)
            {
                byte[] data = isNull ? null : type == 0xA5 ? (byte[])value : Encoding.Unicode.GetBytes(Text(value));
                if (length == 0xFFFF)
                {
                    if (data == null) { w.Write(ulong.MaxValue); return; }
                    w.Write((ulong)data.Length);
                    if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                    w.Write(0);
                }
                else
                {
                    if (data == null) { w.Write((ushort)0xFFFF); return; }
                    w.Write((ushort)data.Length); w.Write(data);
                }
                return;
            }
            if (isNull) { w.Write((byte)0); return; }
            switch (type)
            {
                case 0x26:
                    w.Write((byte)length);
                    if (length == 1) w.Write(Convert.ToByte(value));
                    else if (length == 2) w.Write(Convert.ToInt16(value));
                    else if (length == 4) w.Write(Convert.ToInt32(value));
                    else w.Write(Convert.ToInt64(value));
                    break;
                case 0x68: w.Write((byte)1); w.Write((byte)((bool)value ? 1 : 0)); break;
                case 0x6D:
                    w.Write((byte)length);
                    if (length == 4) w.Write(Convert.ToSingle(value)); else w.Write(Convert.ToDouble(value));
                    break;
                case 0x24: w.Write((byte)16); w.Write(((Guid)value).ToByteArray()); break;
                case 0x2A:
                    {
                        DateTime d = (DateTime)value;
                        long ticks = d.TimeOfDay.Ticks;
                        int days = (int)(d.Date.Ticks / TimeSpan.TicksPerDay);
                        w.Write((byte)8);
                        for (int i = 0; i < 5; i++) w.Write((byte)(ticks >> (8 * i)));
                        for (int i = 0; i < 3; i++) w.Write((byte)(days >> (8 * i)));
                        break;
                    }
                case 0x6C:
                    {
                        decimal d = (decimal)value;
                        int[] bits = decimal.GetBits(d);
                        int own = (bits[3] >> 16) & 0xFF;
                        BigInteger m = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | new BigInteger((uint)bits[0]);
                        m *= BigInteger.Pow(10, scale - own);
                        byte[] raw = m.ToByteArray();
                        byte[] mantissa = new byte[16];
                        Array.Copy(raw, mantissa, Math.Min(raw.Length, 16));
                        w.Write((byte)17);
                        w.Write((byte)(d < 0 ? 0 : 1));
                        w.Write(mantissa);
                        break;
                    }
            }
        }

        private static string Text(object value)
        {
            return value is IFormattable ? ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value.ToString();
        }
    }
}
