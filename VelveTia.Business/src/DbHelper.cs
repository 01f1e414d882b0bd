/*
 * Each call opens its own SqlConnection, runs one statement whose parameters come as name/value
 * pairs, and closes the connection again. Query maps every row through a caller-supplied function,
 * and First keeps only the first mapped row. The record extensions read a column by name and turn
 * DBNull into null or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VelveTia.Common;

namespace VelveTia.Business
{
    /// <summary>
    /// Runs the business layer's statements on the PrintUsage database that the registry names
    /// (Utility.GetDbConnStr), with their values as parameters (name, value, name, value, ...).
    /// </summary>
    internal static class DbHelper
    {
        private static SqlCommand Command(SqlConnection connection, string sql, object[] parameters)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            // Pairs are read two at a time; with an odd count, the last name has no value and is
            // skipped. A null value becomes DBNull.Value, because a parameter whose Value is null
            // is not sent as SQL NULL. Example: ("@A", 1, "@B", null) gives @A = 1 and @B = NULL.
            // Each name must be a string, or the cast throws.
            for (int i = 0; i + 1 < parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            return command;
        }

        private static SqlConnection Open()
        {
            string server;
            // Opened before it is returned, so callers only run their command and dispose the
            // connection.
            SqlConnection connection = new SqlConnection(Utility.GetDbConnStr(out server));
            connection.Open();
            return connection;
        }

        /// <summary>The rows of a query, each made by read.</summary>
        public static List<T> Query<T>(string sql, Func<IDataRecord, T> read, params object[] parameters)
        {
            // The reader and connection stay open while read runs for each row, and all rows are
            // gathered before the method returns.
            List<T> rows = new List<T>();
            using (SqlConnection connection = Open())
            using (SqlDataReader reader = Command(connection, sql, parameters).ExecuteReader())
                while (reader.Read())
                    rows.Add(read(reader));
            return rows;
        }

        /// <summary>The first row of a query, or the default when there is none.</summary>
        public static T First<T>(string sql, Func<IDataRecord, T> read, params object[] parameters)
        {
            List<T> rows = Query(sql, read, parameters);
            // Still reads every row the query returns. With no rows, default(T) is null for the
            // entity types and 0 for int.
            return rows.Count > 0 ? rows[0] : default(T);
        }

        /// <summary>
        /// Each call uses its own connection, so separate Execute calls do not share a transaction.
        /// </summary>
        public static int Execute(string sql, params object[] parameters)
        {
            using (SqlConnection connection = Open())
                return Command(connection, sql, parameters).ExecuteNonQuery();
        }

        public static string Text(this IDataRecord record, string name)
        {
            object value = record[name];
            // DBNull gives null. Any other value goes through ToString, so a number comes back as
            // text.
            return value is DBNull ? null : value.ToString();
        }

        public static int Int(this IDataRecord record, string name)
        {
            object value = record[name];
            // DBNull gives 0, so NULL and a stored 0 read the same. A value outside the int range
            // makes Convert.ToInt32 throw OverflowException.
            return value is DBNull ? 0 : Convert.ToInt32(value);
        }

        public static decimal Decimal(this IDataRecord record, string name)
        {
            object value = record[name];
            return value is DBNull ? 0 : Convert.ToDecimal(value);
        }
    }
}
