// Stand-in for the static Manager API of #SNMP (Lextm.SharpSnmpLib), which no registry serves. It
// really speaks SNMP v1/v2c over UDP (stubs/Snmp/Ber.cs): Get, Set, GetNext-based Walk and HasNext,
// and GetTable built from a walk of the table. Only the members 011's Obrefen SNMP helper and
// ConnectionInfo call.
using System;
using System.Collections.Generic;
using System.Net;
using SnmpStandIn;

namespace Lextm.SharpSnmpLib
{
    public class Manager
    {
        private static readonly string[] ErrorNames = { "noError", "tooBig", "noSuchName", "badValue", "readOnly", "genErr" };

        /// <summary>The object registry GetTable takes; this stand-in resolves no names, so it is empty.</summary>
        public object Objects
        {
            get { return new object(); }
        }

        public static IList<Variable> Get(VersionCode version, IPEndPoint endpoint, OctetString community, IList<Variable> variables, int timeout)
        {
            return Send(version, endpoint, community, SnmpMessage.GetRequest, variables, timeout);
        }

        public static IList<Variable> Set(VersionCode version, IPEndPoint endpoint, OctetString community, IList<Variable> variables, int timeout)
        {
            return Send(version, endpoint, community, SnmpMessage.SetRequest, variables, timeout);
        }

        /// <summary>
        /// GETNEXT of the variable's id: true with the next variable, or false at the end of the MIB
        /// (noSuchName in v1, endOfMibView in v2c).
        /// </summary>
        public static bool HasNext(VersionCode version, IPEndPoint endpoint, OctetString community, Variable seed, int timeout, out Variable next)
        {
            next = null;
            try
            {
                next = Send(version, endpoint, community, SnmpMessage.GetNextRequest, new Variable[] { new Variable(seed.Id) }, timeout)[0];
            }
            catch (SharpErrorException)
            {
                return false;
            }
            return !Variable.ToBer(next.Data).IsException;
        }

        /// <summary>Walks the subtree under table with GETNEXT, adding each variable to list; returns the count.</summary>
        public static int Walk(VersionCode version, IPEndPoint endpoint, OctetString community, ObjectIdentifier table, IList<Variable> list, int timeout, WalkMode mode)
        {
            int count = 0;
            Variable seed = new Variable(table);
            Variable next;
            while (HasNext(version, endpoint, community, seed, timeout, out next) && Ber.IsUnder(next.Id.Numbers, table.Numbers))
            {
                list.Add(next);
                count++;
                seed = next;
            }
            return count;
        }

        /// <summary>
        /// Reads a table (entries table.1.column.row) and returns it as [row, column]; rows in the
        /// order of the first column, columns in ascending order. maxRepetitions only matters for
        /// GETBULK, which v1 does not have.
        /// </summary>
        public static Variable[,] GetTable(VersionCode version, IPEndPoint endpoint, OctetString community, ObjectIdentifier table, int timeout, int maxRepetitions, object registry)
        {
            List<Variable> cells = new List<Variable>();
            Walk(version, endpoint, community, table, cells, timeout, WalkMode.WithinSubtree);
            int depth = table.Numbers.Length;
            List<uint> columns = new List<uint>();
            List<string> rows = new List<string>();
            foreach (Variable cell in cells)
            {
                uint[] id = cell.Id.Numbers;
                if (id.Length < depth + 3)
                    continue;
                if (!columns.Contains(id[depth + 1]))
                    columns.Add(id[depth + 1]);
                string row = RowKey(id, depth);
                if (!rows.Contains(row))
                    rows.Add(row);
            }
            columns.Sort();
            Variable[,] result = new Variable[rows.Count, columns.Count];
            foreach (Variable cell in cells)
            {
                uint[] id = cell.Id.Numbers;
                if (id.Length >= depth + 3)
                    result[rows.IndexOf(RowKey(id, depth)), columns.IndexOf(id[depth + 1])] = cell;
            }
            return result;
        }

        private static string RowKey(uint[] id, int depth)
        {
            uint[] row = new uint[id.Length - depth - 2];
            Array.Copy(id, depth + 2, row, 0, row.Length);
            return Ber.OidToString(row);
        }

        private static IList<Variable> Send(VersionCode version, IPEndPoint endpoint, OctetString community, byte pduType, IList<Variable> variables, int timeout)
        {
            if (endpoint == null)
                throw new ArgumentNullException("endpoint");
            SnmpMessage request = SnmpMessage.Request((int)version, Variable.ToBer(community).Content, pduType);
            foreach (Variable v in variables)
                request.Bindings.Add(new KeyValuePair<uint[], BerValue>(v.Id.Numbers, Variable.ToBer(v.Data)));
            SnmpMessage response = request.Exchange(endpoint, timeout);
            if (response.ErrorStatus != SnmpMessage.NoError)
            {
                string name = response.ErrorStatus < ErrorNames.Length ? ErrorNames[response.ErrorStatus] : response.ErrorStatus.ToString();
                string on = response.ErrorIndex > 0 && response.ErrorIndex <= variables.Count ? variables[response.ErrorIndex - 1].Id.ToString() : "";
                throw new SharpErrorException("error in response: " + name,
                    "error status " + name + " (" + response.ErrorStatus + "), index " + response.ErrorIndex + " " + on + " from " + endpoint);
            }
            List<Variable> result = new List<Variable>();
            foreach (KeyValuePair<uint[], BerValue> b in response.Bindings)
                result.Add(new Variable(new ObjectIdentifier(b.Key), Variable.FromBer(b.Value)));
            return result;
        }
    }
}
