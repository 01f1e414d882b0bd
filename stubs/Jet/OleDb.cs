// Stand-in for the Microsoft Jet OLE DB provider (System.Data.OleDb), which Mono does not implement
// (it throws NotImplementedException, and its finalizer then ends the process). It is compiled into
// the assembly that uses it, so its types take the place of System.Data's. Only the members 116's
// MinoTix and 069's EvraTix call. Two kinds of Jet source:
// - an Access file (Data Source=...\Name.mdb): the statements go to the SQL Server stand-in
//   (stubs/SqlServer), database Name, at the server the setting JetServer names (127.0.0.1 when
//   unset; Jet's user Admin); the tables are in db/. Parameters bind by position, as OLE DB's do.
// - the text driver (Extended Properties TEXT): Data Source is a folder, "select * from [file]"
//   reads that delimited file; with HDR=Yes its first line names the columns.
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection : IDisposable
    {
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private SqlConnection sql;

        public OleDbConnection(string connectionString)
        {
            foreach (Match m in Regex.Matches(connectionString, @"\s*([^=;]+?)\s*=\s*('[^']*'|[^;]*)"))
                settings[m.Groups[1].Value] = m.Groups[2].Value.Trim('\'');
        }

        internal string DataSource
        {
            get { string s; return settings.TryGetValue("Data Source", out s) ? s : ""; }
        }

        internal bool IsText
        {
            get { string s; return settings.TryGetValue("Extended Properties", out s) && s.IndexOf("TEXT", StringComparison.OrdinalIgnoreCase) >= 0; }
        }

        internal bool HasHeader
        {
            get { return Regex.IsMatch(settings.ContainsKey("Extended Properties") ? settings["Extended Properties"] : "", @"HDR\s*=\s*Yes", RegexOptions.IgnoreCase); }
        }

        internal SqlConnection Sql
        {
            get { return sql; }
        }

        public void Open()
        {
            if (IsText)
                return;
            string database = Path.GetFileNameWithoutExtension(DataSource.Replace('\\', '/'));
            string server = ConfigurationManager.AppSettings["JetServer"] ?? "127.0.0.1";
            sql = new SqlConnection("server=" + server + ";uid=Admin;pwd=;database=" + database + ";");
            sql.Open();
        }

        public void Close()
        {
            if (sql != null)
                sql.Close();
        }

        public void Dispose()
        {
            if (sql != null)
                sql.Dispose();
            sql = null;
        }
    }

    internal sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    internal sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public void AddRange(OleDbParameter[] values)
        {
            Items.AddRange(values);
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            Items.Add(value);
            return value;
        }
    }

    internal sealed class OleDbCommand
    {
        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqlCommand cmd = ToSql())
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqlCommand cmd = ToSql())
                return cmd.ExecuteScalar();
        }

        /// <summary>The statement for the SQL Server stand-in: the n-th placeholder takes the n-th parameter.</summary>
        internal SqlCommand ToSql()
        {
            if (Connection.Sql == null)
                throw new InvalidOperationException("The connection is not open.");
            SqlCommand cmd = new SqlCommand { Connection = Connection.Sql };
            int n = 0;
            cmd.CommandText = Regex.Replace(CommandText, @"@\w+|\?", m =>
            {
                if (n >= Parameters.Items.Count)
                    throw new InvalidOperationException("No value given for one or more required parameters.");
                string name = "@p" + n;
                // A null Value is sent as DBNull here, whereas System.Data.OleDb sends no value
                // for such a parameter and the statement fails for want of it.
                cmd.Parameters.AddWithValue(name, Parameters.Items[n].Value ?? DBNull.Value);
                n++;
                return name;
            });
            return cmd;
        }
    }

    internal sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            command = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
            : this(new OleDbCommand(selectCommandText, connection))
        {
        }

        public int Fill(DataSet dataSet)
        {
            DataTable table = new DataTable("Table");
            int rows = Fill(table);
            dataSet.Tables.Add(table);
            return rows;
        }

        public int Fill(DataTable dataTable)
        {
            if (command.Connection.IsText)
                return FillFromText(dataTable);
            bool opened = command.Connection.Sql == null;
            if (opened)
                command.Connection.Open();
            try
            {
                using (SqlCommand cmd = command.ToSql())
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    return adapter.Fill(dataTable);
            }
            finally
            {
                if (opened)
                    command.Connection.Close();
            }
        }

        private int FillFromText(DataTable table)
        {
            Match m = Regex.Match(command.CommandText, @"^\s*select\s+\*\s+from\s+\[([^\]]+)\]\s*$", RegexOptions.IgnoreCase);
            // Any other statement is refused here; Jet's text driver runs full SQL against the
            // file, with chosen columns, WHERE and ORDER BY.
            if (!m.Success)
                throw new NotSupportedException("The text driver stand-in reads whole files only: " + command.CommandText);
            string path = Path.Combine(command.Connection.DataSource, m.Groups[1].Value);
            string[] lines = File.ReadAllLines(path, Encoding.Default);
            int first = 0;
            List<string[]> rows = new List<string[]>();
            foreach (string line in lines)
                if (line.Length > 0)
                    rows.Add(SplitCsv(line));
            if (rows.Count == 0)
                return 0;
            int columns = 0;
            foreach (string[] r in rows)
                columns = Math.Max(columns, r.Length);
            for (int c = 0; c < columns; c++)
            {
                string name = command.Connection.HasHeader && c < rows[0].Length && rows[0][c].Length > 0 ? rows[0][c] : "F" + (c + 1);
                while (table.Columns.Contains(name))
                    name += "1";
                // Every column is a string here; Jet's text driver guesses each column's type from
                // the rows it scans, unless a schema.ini file names the types.
                table.Columns.Add(name, typeof(string));
            }
            if (command.Connection.HasHeader)
                first = 1;
            for (int i = first; i < rows.Count; i++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < rows[i].Length; c++)
                    row[c] = rows[i][c];
                table.Rows.Add(row);
            }
            return rows.Count - first;
        }

        /// <summary>
        /// Always splits at commas; Jet's text driver takes the delimiter from schema.ini or its
        /// Format setting, so tab-delimited or other delimited files are not split apart here.
        /// </summary>
        private static string[] SplitCsv(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (quoted)
                {
                    if (ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                    else if (ch == '"') quoted = false;
                    else field.Append(ch);
                }
                else if (ch == '"') quoted = true;
                else if (ch == ',') { fields.Add(field.ToString()); field.Clear(); }
                else field.Append(ch);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
