// Stand-in for Microsoft SQL Server (see README, "Stand-ins"): one client connection. It reads the
// TDS requests that System.Data.SqlClient sends (PRELOGIN without encryption, LOGIN7, SQL batch,
// RPC, transaction manager, attention) and runs them on PostgreSQL through Npgsql. Each SQL Server
// database is a PostgreSQL schema of the same name, lower-cased; the login's database selects it.
// A procedure is a PostgreSQL function: one that returns rows gives a result set, one that returns
// an integer gives that number as the count of rows it changed, one that returns void gives nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    public class TdsSession
    {
        private const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdOther = 0xE0;

        private readonly Stream stream;
        private readonly string pgConnectionString;
        private NpgsqlConnection pg;
        private NpgsqlTransaction transaction;
        private long transactionId;
        private string database;
        private int packetSize = 4096;

        public TdsSession(Stream stream, string pgConnectionString)
        {
            this.stream = stream;
            this.pgConnectionString = pgConnectionString;
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] message;
                while ((message = ReadMessage(out type, out status)) != null)
                {
                    if ((status & 0x08) != 0 && pg != null)
                        ResetConnection();
                    TdsResponse response = new TdsResponse();
                    switch (type)
                    {
                        case 0x12: Send(PreLogin()); continue;
                        case 0x10: Login(message, response); break;
                        case 0x01: Batch(message, response); break;
                        case 0x03: Rpc(message, response); break;
                        case 0x0E: TransactionRequest(message, response); break;
                        // The attention reply is sent without cancelling anything, because each
                        // request here runs to completion before the next message is read.
                        case 0x06: response.Done(TdsResponse.TokenDone, TdsResponse.DoneAttention, 0, 0); break;
                        default:
                            response.Error(50000, 16, "Request type " + type + " is not supported by the SQL Server stand-in.");
                            response.Done(TdsResponse.TokenDone, TdsResponse.DoneError, 0, 0);
                            break;
                    }
                    Send(response.ToArray());
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
            finally
            {
                if (pg != null) pg.Dispose();
                stream.Dispose();
            }
        }

        // ---- packets ----

        private byte[] ReadMessage(out byte type, out byte status)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0; status = 0;
            bool first = true;
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                if (first) { type = header[0]; status = header[1]; first = false; }
                int length = (header[2] << 8) | header[3];
                byte[] payload = new byte[length - 8];
                if (!ReadExactly(payload, payload.Length)) return null;
                message.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        private void Send(byte[] data)
        {
            int chunk = packetSize - 8;
            byte packetId = 1;
            int offset = 0;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                byte[] packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                // Header bytes 4 and 5, the session id, stay zero in every packet, while SQL
                // Server puts the connection's SPID there.
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }

        // ---- PRELOGIN and LOGIN7 ----

        private static byte[] PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off), terminator
            byte[][] values = { new byte[] { 11, 0, 0, 1, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            MemoryStream ms = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                ms.WriteByte((byte)i);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(values[i].Length >> 8)); ms.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] v in values) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        private void Login(byte[] m, TdsResponse response)
        {
            // Only the packet size and the database name are read from LOGIN7, and user name and
            // password are never checked, so a login succeeds whenever the schema exists, unlike
            // SQL Server, which authenticates the login.
            int requested = BitConverter.ToInt32(m, 8);
            string name = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), BitConverter.ToUInt16(m, 70) * 2);
            if (name.Length == 0) name = "master";
            try
            {
                pg = new NpgsqlConnection(pgConnectionString);
                pg.Open();
                if (!UseDatabase(name))
                {
                    response.Error(4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
                    response.Done(TdsResponse.TokenDone, TdsResponse.DoneError, 0, 0);
                    return;
                }
            }
            catch (Exception ex)
            {
                response.Error(18456, 14, "Login failed: " + ex.Message);
                response.Done(TdsResponse.TokenDone, TdsResponse.DoneError, 0, 0);
                return;
            }
            if (requested >= 512 && requested <= 32767) packetSize = requested;
            response.EnvChange(1, name, "master");
            response.EnvChangeBytes(7, TdsResponse.Collation, new byte[0]);
            response.Info(5701, "Changed database context to '" + name + "'.");
            response.LoginAck("Microsoft SQL Server");
            response.EnvChange(4, packetSize.ToString(), "4096");
            response.Done(TdsResponse.TokenDone, 0, 0, 0);
        }

        private bool UseDatabase(string name)
        {
            string schema = name.ToLowerInvariant();
            using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT count(*) FROM pg_namespace WHERE nspname = @s", pg))
            {
                cmd.Parameters.AddWithValue("s", schema);
                if (Convert.ToInt64(cmd.ExecuteScalar()) == 0)
                    return false;
            }
            using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT set_config('search_path', @p, false)", pg))
            {
                cmd.Parameters.AddWithValue("p", "\"" + schema + "\", public");
                cmd.ExecuteNonQuery();
            }
            database = name;
            return true;
        }

        /// <summary>
        /// SQL Server's reset also clears session state such as temporary tables and SET options,
        /// but here it only rolls back an open transaction and re-applies the database's
        /// search_path.
        /// </summary>
        private void ResetConnection()
        {
            if (transaction != null) { transaction.Rollback(); transaction = null; }
            UseDatabase(database);
        }

        // ---- requests ----

        private static int SkipAllHeaders(byte[] m)
        {
            return BitConverter.ToInt32(m, 0);
        }

        private void Batch(byte[] m, TdsResponse response)
        {
            int start = SkipAllHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            Execute(sql, new List<NpgsqlParameter>(), response, false);
        }

        private void Rpc(byte[] m, TdsResponse response)
        {
            TdsReader r = new TdsReader(m, SkipAllHeaders(m));
            ushort nameLength = r.UInt16();
            string procedure = null;
            int procId = 0;
            if (nameLength == 0xFFFF) procId = r.UInt16();
            else procedure = r.Unicode(nameLength);
            r.UInt16(); // option flags
            List<KeyValuePair<string, NpgsqlParameter>> parameters = new List<KeyValuePair<string, NpgsqlParameter>>();
            while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF)
            {
                string name = r.Unicode(r.Byte());
                byte flags = r.Byte();
                NpgsqlParameter p = r.Parameter();
                if ((flags & 0x02) == 0) // not "use the default value"
                    parameters.Add(new KeyValuePair<string, NpgsqlParameter>(name.TrimStart('@'), p));
            }
            // Among system procedures only sp_executesql, by name or by id 10, is handled; every
            // other procedure id gets an error below, while SQL Server runs them.
            if (procId == 10 || (procedure != null && procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)))
            {
                string sql = Convert.ToString(parameters[0].Value.Value);
                List<NpgsqlParameter> values = new List<NpgsqlParameter>();
                for (int i = 2; i < parameters.Count; i++)
                {
                    parameters[i].Value.ParameterName = parameters[i].Key;
                    values.Add(parameters[i].Value);
                }
                Execute(sql, values, response, true);
            }
            else if (procedure != null)
            {
                PgStatement call = new PgStatement { Kind = "SELECT", Procedure = TSqlRewriter.ObjectName(procedure) };
                List<string> args = new List<string>();
                List<NpgsqlParameter> values = new List<NpgsqlParameter>();
                for (int i = 0; i < parameters.Count; i++)
                {
                    args.Add("\"" + parameters[i].Key.ToLowerInvariant() + "\" => @p" + i);
                    parameters[i].Value.ParameterName = "p" + i;
                    values.Add(parameters[i].Value);
                }
                call.Sql = "SELECT * FROM " + call.Procedure + "(" + string.Join(", ", args.ToArray()) + ")";
                // No RETURNVALUE tokens are ever written, so output parameters come back
                // unchanged, and the return status below is always 0 instead of the procedure's
                // own RETURN value, which SQL Server sends.
                if (Run(call, values, response, true, true))
                {
                    response.ReturnStatus(0);
                    response.Done(TdsResponse.TokenDoneProc, 0, CmdOther, 0);
                }
            }
            else
            {
                response.Error(50000, 16, "Procedure id " + procId + " is not supported by the SQL Server stand-in.");
                response.Done(TdsResponse.TokenDoneProc, TdsResponse.DoneError, 0, 0);
            }
        }

        private void TransactionRequest(byte[] m, TdsResponse response)
        {
            TdsReader r = new TdsReader(m, SkipAllHeaders(m));
            ushort request = r.UInt16();
            try
            {
                // The isolation level and transaction name carried by a begin request are never
                // read, so the requested level is not applied as SQL Server would apply it.
                if (request == 5) // begin
                {
                    transaction = pg.BeginTransaction();
                    transactionId++;
                    response.EnvChangeBytes(8, BitConverter.GetBytes(transactionId), new byte[0]);
                }
                else if (request == 7 || request == 8) // commit, rollback
                {
                    if (transaction != null)
                    {
                        if (request == 7) transaction.Commit(); else transaction.Rollback();
                        transaction = null;
                    }
                    response.EnvChangeBytes((byte)(request == 7 ? 9 : 10), new byte[0], BitConverter.GetBytes(transactionId));
                }
                else
                    throw new NotSupportedException("Transaction request " + request + " is not supported by the SQL Server stand-in.");
                response.Done(TdsResponse.TokenDone, 0, 0, 0);
            }
            catch (Exception ex)
            {
                response.Error(50000, 16, ex.Message);
                response.Done(TdsResponse.TokenDone, TdsResponse.DoneError, 0, 0);
            }
        }

        // ---- execution ----

        private void Execute(string sql, List<NpgsqlParameter> parameters, TdsResponse response, bool inProc)
        {
            List<PgStatement> statements;
            try { statements = TSqlRewriter.Rewrite(sql); }
            catch (Exception ex) { statements = new List<PgStatement> { new PgStatement { Kind = "OTHER", Sql = sql } }; Console.Error.WriteLine(ex); }
            bool ok = true;
            for (int i = 0; i < statements.Count && ok; i++)
                ok = Run(statements[i], parameters, response, inProc, !inProc && i == statements.Count - 1);
            if (!ok)
                return;
            if (inProc)
            {
                response.ReturnStatus(0);
                response.Done(TdsResponse.TokenDoneProc, 0, CmdOther, 0);
            }
            else if (statements.Count == 0)
                response.Done(TdsResponse.TokenDone, 0, 0, 0);
        }

        /// <summary>Runs one statement and writes its result; false (with an ERROR token) when it failed.</summary>
        private bool Run(PgStatement statement, List<NpgsqlParameter> parameters, TdsResponse response, bool inProc, bool last)
        {
            byte doneToken = inProc ? TdsResponse.TokenDoneInProc : TdsResponse.TokenDone;
            ushort more = last ? (ushort)0 : TdsResponse.DoneMore;
            try
            {
                string returns = statement.Procedure != null ? ProcedureReturns(statement.Procedure) : null;
                using (NpgsqlCommand cmd = new NpgsqlCommand(statement.Sql, pg, transaction))
                {
                    foreach (NpgsqlParameter p in parameters)
                        cmd.Parameters.Add(p.Clone());
                    BlankStringsToZero(cmd);
                    using (NpgsqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.FieldCount > 0 && returns != "void" && returns != "integer")
                        {
                            string[] names = new string[reader.FieldCount];
                            Type[] types = new Type[reader.FieldCount];
                            for (int c = 0; c < names.Length; c++)
                            {
                                names[c] = reader.GetName(c);
                                types[c] = reader.GetFieldType(c);
                            }
                            List<object[]> rows = new List<object[]>();
                            while (reader.Read())
                            {
                                object[] row = new object[names.Length];
                                for (int c = 0; c < names.Length; c++)
                                    row[c] = ReadValue(reader, c);
                                rows.Add(row);
                            }
                            response.ResultSet(names, types, rows);
                            response.Done(doneToken, (ushort)(TdsResponse.DoneCount | more), CmdSelect, rows.Count);
                        }
                        else if (returns == "integer")
                        {
                            long count = reader.Read() && !reader.IsDBNull(0) ? Convert.ToInt64(reader.GetValue(0)) : 0;
                            response.Done(doneToken, (ushort)(TdsResponse.DoneCount | more), CmdUpdate, count);
                        }
                        else
                        {
                            while (reader.Read()) { }
                            reader.Close();
                            ushort command = statement.Kind == "INSERT" ? CmdInsert : statement.Kind == "UPDATE" ? CmdUpdate : statement.Kind == "DELETE" ? CmdDelete : CmdOther;
                            if (command == CmdOther || returns == "void")
                                response.Done(doneToken, more, command, 0);
                            else
                                response.Done(doneToken, (ushort)(TdsResponse.DoneCount | more), command, reader.RecordsAffected);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                PostgresException pex = ex as PostgresException;
                string message = pex != null ? pex.MessageText : ex.Message;
                // Only three SQLSTATEs are mapped to SQL Server error numbers (undefined table,
                // unique violation and undefined function), and all others become 50000; severity
                // is always 16, unlike the varied numbers and severities SQL Server reports.
                int number = pex == null ? 50000 : pex.SqlState == "42P01" ? 208 : pex.SqlState == "23505" ? 2627 : pex.SqlState == "42883" ? 2812 : 50000;
                response.Error(number, 16, message);
                response.Done(doneToken, TdsResponse.DoneError, CmdOther, 0);
                if (inProc)
                    response.Done(TdsResponse.TokenDoneProc, TdsResponse.DoneError, CmdOther, 0);
                return false;
            }
        }

        // SQL Server converts a blank string to 0 where a number is expected ('' into an integer column
        // stores 0); PostgreSQL refuses it. When a string parameter is blank, the statement's parameter
        // types are asked first, and a blank one that stands for a number becomes 0.
        private void BlankStringsToZero(NpgsqlCommand cmd)
        {
            Func<NpgsqlParameter, bool> blank = p => p.NpgsqlDbType == NpgsqlDbType.Unknown && p.Value is string && ((string)p.Value).Trim().Length == 0;
            if (!cmd.Parameters.Any(blank))
                return;
            using (NpgsqlCommand probe = new NpgsqlCommand(cmd.CommandText, pg, transaction))
            {
                NpgsqlCommandBuilder.DeriveParameters(probe);
                foreach (NpgsqlParameter derived in probe.Parameters)
                {
                    NpgsqlDbType type = derived.NpgsqlDbType;
                    if (!cmd.Parameters.Contains(derived.ParameterName) || !(type == NpgsqlDbType.Smallint || type == NpgsqlDbType.Integer
                        || type == NpgsqlDbType.Bigint || type == NpgsqlDbType.Real || type == NpgsqlDbType.Double))
                        continue;
                    NpgsqlParameter p = cmd.Parameters[derived.ParameterName];
                    if (blank(p))
                    {
                        p.NpgsqlDbType = NpgsqlDbType.Integer;
                        p.Value = 0;
                    }
                }
            }
        }

        private static object ReadValue(NpgsqlDataReader reader, int c)
        {
            if (reader.IsDBNull(c)) return DBNull.Value;
            try { return reader.GetValue(c); }
            catch (InvalidCastException) { return reader.GetProviderSpecificValue(c); }
        }

        /// <summary>"setof", "integer", "void" or another type name: what the procedure's function returns.</summary>
        private string ProcedureReturns(string procedure)
        {
            string[] parts = procedure.Replace("\"", "").Split('.');
            string sql = "SELECT CASE WHEN p.proretset THEN 'setof' ELSE format_type(p.prorettype, NULL) END " +
                         "FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace " +
                         "WHERE p.proname = @name AND (@schema = '' OR n.nspname = @schema) " +
                         "ORDER BY array_position(current_schemas(true), n.nspname) LIMIT 1";
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, pg, transaction))
            {
                cmd.Parameters.AddWithValue("name", parts[parts.Length - 1]);
                cmd.Parameters.AddWithValue("schema", parts.Length > 1 ? parts[parts.Length - 2] : "");
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }
    }
}
