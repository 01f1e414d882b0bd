/*
 * Thin helpers over ADO.NET. Each call either opens and closes its own SqlConnection from a
 * connection string, or runs on a connection the caller supplies through a transaction or an OLE
 * DB connection. Every SQL Server command is built by CreateCommand, so parameters are attached
 * the same way everywhere. Results come back as a filled DataSet or as a row count.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace MirrorPlus.FrameWork.DataAccess
{
    /// <summary>
    /// Runs commands on SQL Server through System.Data.SqlClient (and on an OLE DB connection for
    /// ExecuteDatasetFromOleDB).
    /// </summary>
    public static class SqlHelper
    {
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // The connection is opened here and disposed when the method returns. The DataSet is
            // filled before that happens, so it stays usable after the connection is closed.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlCommand command = CreateCommand(connection, null, commandType, commandText, commandParameters))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    DataSet dataSet = new DataSet();
                    // Fill adds one DataTable for each result set the command returns.
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlCommand command = CreateCommand(connection, null, commandType, commandText, commandParameters))
                    return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses the transaction's own connection and neither opens nor closes it. The caller keeps
        /// that connection open and commits or rolls back.
        /// </summary>
        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlCommand command = CreateCommand(transaction.Connection, transaction, commandType, commandText, commandParameters))
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// The caller owns the connection. Fill opens a closed connection for the call and closes
        /// it again, and leaves an open one open. No parameters are taken, so any values must
        /// already be in commandText.
        /// </summary>
        public static DataSet ExecuteDatasetFromOleDB(OleDbConnection connection, CommandType commandType, string commandText)
        {
            using (OleDbCommand command = new OleDbCommand(commandText, connection))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
            {
                command.CommandType = commandType;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>
        /// Doubles the single quotes of a value that the caller puts inside a quoted literal, in SQL
        /// text (mode 2) or in a DataView RowFilter expression (mode 1). Null gives an empty string.
        /// </summary>
        public static string ReplaceSingleQuote(string value, int mode)
        {
            if (value == null)
                return string.Empty;
            // Each ' becomes '', so O'Brien becomes O''Brien. A value without quotes comes back as
            // it is.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Binds the command to the connection and, when given, to the transaction. Null entries in
        /// commandParameters are skipped, and a null array adds no parameters.
        /// </summary>
        private static SqlCommand CreateCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection, transaction);
            command.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter parameter in commandParameters)
                {
                    if (parameter != null)
                        command.Parameters.Add(parameter);
                }
            }
            return command;
        }
    }
}
