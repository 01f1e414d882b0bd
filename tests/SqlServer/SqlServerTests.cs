/*
 * Runs the program's SQL statements through SqlHelper against the Abacus database on the shared
 * server, and checks the rows, counts and errors that come back. Every test makes its own rows,
 * keyed by Unique, so tests never see each other's data and need no cleanup. SaveDocumentSql
 * builds one job-store insert by concatenating text, and three tests reuse it. The rollback test
 * runs its statements on one SqlTransaction, then checks on a fresh connection that nothing was
 * kept.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The project's SQL, run through its own SqlHelper on the SQL Server stand-in (stubs/SqlServer)
    /// and the Abacus database of db/.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlServerTests
    {
        /// <summary>
        /// The connection string for the Abacus database, taken from the collection fixture.
        /// </summary>
        readonly string cs;

        public SqlServerTests(SqlServerFixture server) { cs = server.ConnectionString("Abacus"); }

        /// <summary>
        /// Returns the prefix followed by the first 12 of the GUID's 32 hex digits, for example
        /// "mru" plus 12 characters.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 12); }

        // The statement that AccessManager.SaveDocument builds.
        static string SaveDocumentSql(string user, Guid storeid, string createdate)
        {
            // Values are written into the text, not passed as parameters. Only user, storeid and
            // createdate vary. The duplicate test reuses the same storeid to make the second
            // insert fail, and trackmodule is built from the user so the cleanup steps reach only
            // this test's row.
            return "exec usp_JobStore_i @username='" + user + "',@docname='report.pdf',@copies=2,@pages=5,@colorpages=1" +
                   ",@duplex=1,@collate=1,@width=8.5,@length=11,@submitdate='" + createdate + "',@machinename='PC1'" +
                   ",@application='Word',@jobidentifier='7',@printerdriver='PCL6',@filepath='/spool/7.prn',@filesize=2048" +
                   ",@language=0,@entrytype=0,@createdate='" + createdate + "',@trackmodule='track-" + user + "',@status=0" +
                   ",@processed=0,@clienttrackingport=9091,@storeid='" + storeid + "'";
        }

        [Fact]
        public void QuickSelectQueryReturnsTheUsersNewestFiveRows()
        {
            string user = Unique("mru");
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Projects (ProjectNumber, ProjectName, Status, ActiveStatus) values (@number, @name, 0, 0)",
                new SqlParameter("@number", user), new SqlParameter("@name", "Project " + user));
            // Six rows on consecutive days. The query takes five, so the oldest, n0, is dropped.
            for (int i = 0; i < 6; i++)
                SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                    "insert into Tr_UsersMRU (UserName, ProjectNumber, Notes, IsFavourite, CreateTimeUtc) values (@user, @number, @notes, 0, @time)",
                    new SqlParameter("@user", user), new SqlParameter("@number", user), new SqlParameter("@notes", "n" + i),
                    new SqlParameter("@time", new DateTime(2026, 1, 1).AddDays(i)));

            // Global.GetQuickSelectListEx; the user name is matched without case, as SQL Server does.
            string sql = "select top 5 * from Tr_UsersMRU inner join TR_Projects ON Tr_UsersMRU.ProjectNumber=TR_Projects.ProjectNumber where UserName=@UserName "
                         + "order by IsFavourite, CreateTimeUtc desc";
            DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, sql, new SqlParameter("@UserName", user.ToUpperInvariant()));

            DataTable rows = ds.Tables[0];
            // Every row has IsFavourite 0, so ordering by it changes nothing. Newest first then
            // gives n5 down to n1.
            Assert.Equal(new[] { "n5", "n4", "n3", "n2", "n1" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["Notes"]));
            // DataRow looks up columns without regard to case, so "projectname" finds the joined
            // project name.
            Assert.Equal("Project " + user, rows.Rows[0]["projectname"]);
            // The id column must come back as int, not as a wider numeric type.
            Assert.IsType<int>(rows.Rows[0]["MRUID"]);
        }

        [Fact]
        public void StoredJobIsListedForItsUser()
        {
            string user = Unique("job");
            Guid storeid = Guid.NewGuid();
            // ExecuteNonQuery returns the number of rows affected, one for this insert.
            Assert.Equal(1, SqlHelper.ExecuteNonQuery(cs, CommandType.Text, SaveDocumentSql(user, storeid, "12/13/2026 7:35:42 PM")));

            // SqlDataAccess.GetJobStoreForUser
            DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text,
                "exec usp_JobStore_q @strCase='USER',@username='" + user + "',@storeid=NULL");

            DataRow job = Assert.Single(ds.Tables[0].Rows.Cast<DataRow>());
            // The GUID, width and date come back as typed values, so the column types are checked
            // as well as the contents.
            Assert.Equal(storeid, job["storeid"]);
            Assert.Equal("report.pdf", job["docname"]);
            Assert.Equal(8.5, job["width"]);
            // The text date, written month first with PM, is read back as 19:35:42.
            Assert.Equal(new DateTime(2026, 12, 13, 19, 35, 42), job["submitdate"]);
        }

        [Fact]
        public void FailingStatementRaisesSqlExceptionWithTheDatabaseMessage()
        {
            string user = Unique("dup");
            Guid storeid = Guid.NewGuid();
            // The first insert with this storeid succeeds.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text, SaveDocumentSql(user, storeid, "2026-12-13 10:00"));

            // The same storeid again is rejected by the unique constraint, and the exception
            // reaches the caller as SqlException.
            SqlException ex = Assert.Throws<SqlException>(() =>
                SqlHelper.ExecuteNonQuery(cs, CommandType.Text, SaveDocumentSql(user, storeid, "2026-12-13 10:00")));

            Assert.Contains("duplicate key value violates unique constraint", ex.Message);
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            string user = Unique("tx");
            Guid storeid = Guid.NewGuid();
            // All statements share one connection and one transaction, so the rollback undoes
            // every one of them.
            using (var connection = new SqlConnection(cs))
            {
                connection.Open();
                SqlTransaction transaction = connection.BeginTransaction();
                // The row is dated two days back, so it is older than the 24-hour window given to
                // the first cleanup call.
                SqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SaveDocumentSql(user, storeid, DateTime.Now.AddDays(-2).ToString("s")));
                // The two calls of AccessManager.CleanupJobStore; the second leaves @Hours to its default.
                int marked = SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, "usp_TR_JobStore_Cleanup",
                    new SqlParameter("@Case", "UPDATE"), new SqlParameter("@trackmodule", "track-" + user), new SqlParameter("@Hours", 24));
                int deleted = SqlHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, "usp_TR_JobStore_Cleanup",
                    new SqlParameter("@Case", "DELETE"), new SqlParameter("@trackmodule", "track-" + user));
                // Each cleanup step affects exactly this test's row, found by its trackmodule.
                Assert.Equal(new[] { 1, 1 }, new[] { marked, deleted });
                // The row is inserted again after the delete, so only the rollback can remove it.
                SqlHelper.ExecuteNonQuery(transaction, CommandType.Text, SaveDocumentSql(user, storeid, DateTime.Now.ToString("s")));
                transaction.Rollback();
            }

            // This check runs outside the transaction on a new connection. An empty result shows
            // that nothing was committed.
            DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, "exec usp_JobStore_q @strCase='STOREID',@storeid='" + storeid + "'");
            Assert.Empty(ds.Tables[0].Rows);
        }

        [Fact]
        public void DeviceListJoinsNameAndHostWithSpaces()
        {
            string serial = Unique("SN");
            // The Status 0 and DeviceType 2 values given here are the ones the query filters on.
            SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                "insert into TR_Devices (DeviceID, DeviceName, RemoteHost, SerialNumber, Status, DeviceType) values (@id, @name, @host, @serial, 0, 2)",
                new SqlParameter("@id", Guid.NewGuid()), new SqlParameter("@name", "MFP " + serial),
                new SqlParameter("@host", "host1"), new SqlParameter("@serial", serial));

            // AbacusSharpHelper.GetDeviceList
            string strCommand = "SELECT (DeviceName + SPACE(2) + '(' + SPACE(1) + RemoteHost + SPACE(1) + ')') AS DeviceName, ";
            strCommand += "SerialNumber FROM TR_Devices WHERE Status=0 AND DeviceType = 2  ORDER BY DeviceName";
            DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, strCommand);

            // Other tests may have added devices, so the row is found by its unique serial.
            DataRow device = ds.Tables[0].Rows.Cast<DataRow>().Single(r => r["SerialNumber"] as string == serial);
            // The name is followed by two spaces, then the host in parentheses with one space
            // inside each side.
            Assert.Equal("MFP " + serial + "  ( host1 )", device["DeviceName"]);
        }

        [Fact]
        public void PrinterSearchByGpsFindsOnlyPrintersWithinFiveMetres()
        {
            string near = Unique("near"), far = Unique("far");
            // Both printers share the search longitude. 0.00001 degrees of latitude is about 1.1
            // metres north of the search point and 0.0005 is about 55 metres, so only the first is
            // within five metres.
            foreach (var p in new[] { Tuple.Create(near, 51.50001), Tuple.Create(far, 51.5005) })
                SqlHelper.ExecuteNonQuery(cs, CommandType.Text,
                    "insert into TR_MasterDeviceList (Name, SerialNumber, FollowmeDriverName, Lat, Lon) values (@name, @name, 'FM', @lat, -0.12)",
                    new SqlParameter("@name", p.Item1), new SqlParameter("@lat", p.Item2));

            // mSelectPrinter.GetDeviceList with a "GPS:" search
            string sqlText = "SELECT Name as PrinterName, SerialNumber, FollowmeDriverName, PrinterCode FROM TR_MasterDeviceList ";
            sqlText += "Where FollowmeDriverName is not null And FollowmeDriverName<>''";
            // WKT points are written longitude first, while GEOGRAPHY::Point takes latitude first.
            // With SRID 4326, STDistance measures in metres.
            sqlText += " and geography::STPointFromText('POINT(' + CAST([Lon] AS VARCHAR(20)) + ' ' + CAST([Lat] AS VARCHAR(20)) + ')', 4326).STDistance(GEOGRAPHY::Point(@lat, @lon, 4326)) < 5";
            sqlText += " Order By Name";
            DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, sqlText,
                new SqlParameter("@lat", 51.5), new SqlParameter("@lon", -0.12));

            // The table may hold other rows, so only the presence of one name and the absence of
            // the other are checked.
            var names = ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["PrinterName"]).ToList();
            Assert.Contains(near, names);
            Assert.DoesNotContain(far, names);
        }
    }
}
