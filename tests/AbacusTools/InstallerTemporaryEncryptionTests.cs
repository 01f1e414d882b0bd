/*
 * Runs the installer's entry point in this process with a server, user and password on its command
 * line, then passes only if some SimsPass row in Params decrypts to that password while a SimsUser
 * row holds that user. Decrypt returns null for values that do not decrypt, so unrelated rows are
 * skipped rather than failing the test.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// InstallerTemporaryEncryption (085): its start writes the SIMS user and the encrypted password
    /// into BITS_ScanToSIMS on the SQL Server stand-in (db/20-bits_scantosims.sql).
    /// </summary>
    [Collection("SqlServer")]
    public class InstallerTemporaryEncryptionTests
    {
        readonly SqlServerFixture server;

        public InstallerTemporaryEncryptionTests(SqlServerFixture server) { this.server = server; }

        [Fact]
        public void StartStoresUserAndAesEncryptedPassword()
        {
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            // The random ten-character suffix makes the user unique to this run, so the EXISTS
            // clause is only met by the SimsUser row this run wrote.
            string user = "sims" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Assembly.Load("InstallerTemporaryEncryption").EntryPoint.Invoke(null,
                new object[] { new[] { "/cs:127.0.0.1," + port, "/u:" + user, "/p:Pässword1" } });

            string stored;
            using (var con = new SqlConnection(server.ConnectionString("BITS_ScanToSIMS")))
            {
                con.Open();
                var cmd = new SqlCommand("SELECT Value FROM Params WHERE Name = 'SimsPass' AND " +
                    "EXISTS (SELECT 1 FROM Params WHERE Name = 'SimsUser' AND Value = @user) ORDER BY Value", con);
                cmd.Parameters.AddWithValue("@user", user);
                stored = null;
                // Every SimsPass row is tried because the table can hold rows from earlier runs;
                // stored keeps the last one that decrypts to the password given.
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        if (Decrypt((string)reader[0]) == "Pässword1") stored = (string)reader[0];
            }
            Assert.NotNull(stored);
        }

        static string Decrypt(string base64)
        {
            byte[] key = new byte[16];
            Array.Copy(Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER"), key, 16);
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = new byte[16];
                try
                {
                    byte[] data = Convert.FromBase64String(base64);
                    // A wrong key or a value from another cipher normally fails padding, which
                    // lands in the catch as null; text that is not base64 throws FormatException,
                    // which is not caught.
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
                }
                catch (CryptographicException) { return null; }
            }
        }
    }
}
