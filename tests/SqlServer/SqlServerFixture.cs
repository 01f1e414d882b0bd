using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The programs under test share the process's registry and ports, so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (scripts/start-sqlserver) once for the tests that talk to the
    /// database, and gives the connection string of a database on it.
    /// </summary>
    public class SqlServerFixture
    {
        public SqlServerFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "scripts", "start-sqlserver")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Assert.NotNull(dir);
            var start = new ProcessStartInfo("bash", Path.Combine(dir, "scripts", "start-sqlserver"))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (Process script = Process.Start(start))
            {
                string errors = script.StandardError.ReadToEnd();
                script.WaitForExit();
                Assert.True(script.ExitCode == 0, "scripts/start-sqlserver failed: " + errors);
            }
        }

        public string ConnectionString(string database)
        {
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            return "server=127.0.0.1," + port + ";uid=sa;pwd=stand-in;database=" + database + ";";
        }
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
