/*
 * Reads installer-style command-line switches that name a server, a user and a password, encrypts
 * the password and writes the user name and the ciphertext as two rows of a parameters table. Main
 * parses the arguments into static fields, opens one connection and runs two parameterised
 * inserts. The user row is always written before the password row is checked. Any exception sets
 * exit code 1 and is logged to the Windows event log instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace InstallerTemporaryEncryption
{
    class Program
    {
         /// <summary>
         /// These static fields are filled during argument parsing and read afterwards. A switch
         /// given twice keeps its last value.
         /// </summary>
         static string connectionString;
         static string password;
         static string userName;
         static string encryptedPassword;

        static void Main(string[] args)
        {

            try
            {
                connectionString = "Data Source=LocalHost\\sqlexpress;Initial Catalog=BITS_ScanToSIMS;Persist Security Info=True;MultipleActiveResultSets=True;User ID=BITS_ScanToSIMSUser;Password=DB_PASSWORD_PLACEHOLDER";
                // Arguments that match none of the three prefixes are ignored.
                foreach( string s in args)
                {
                    if(s.StartsWith("/cs:"))
                    {
                        string ss = s.Remove(0,4).Trim();
                        // Only the literal server name is replaced. After the first /cs: switch it
                        // is gone, so later /cs: switches change nothing.
                        connectionString = connectionString.Replace("LocalHost\\sqlexpress", ss);
                    }
                    else if(s.StartsWith("/p:"))
                    {
                        password = s.Remove(0,3).Trim();
                        // Encryption happens as soon as the switch is parsed, so encryptedPassword
                        // always matches the last /p: value.
                        encryptedPassword = encrypt(password, "ENCRYPTION_KEY_PLACEHOLDER");
                    }
                    else if (s.StartsWith("/u:"))
                    {
                        userName = s.Remove(0,3).Trim();
                    }
                    
                }

                if(!string.IsNullOrEmpty(connectionString))
                {
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        con.Open();

                        string sqlInsert = null;
                        if (!string.IsNullOrEmpty(userName))
                        {
                            sqlInsert = "INSERT INTO [BITS_ScanToSIMS].[dbo].[Params] (Name, Value, Description)" + 
                                        "VALUES ('SimsUser',@Value,NULL)";
                            SqlCommand cmmd = new SqlCommand(sqlInsert, con);
                            cmmd.Parameters.AddWithValue("@Value", userName);
                            cmmd.ExecuteNonQuery();
                        }
                        else
                        {
                            // Both checks throw, so a missing user name means nothing is inserted.
                            throw new Exception("No username value to insert into Database");
                        }
                        if(!string.IsNullOrEmpty(encryptedPassword))
                        {
                            sqlInsert = "INSERT INTO [BITS_ScanToSIMS].[dbo].[Params] (Name, Value, Description)" + 
                                        "VALUES ('SimsPass',@Value,NULL)";
                            SqlCommand cmmd = new SqlCommand(sqlInsert, con);
                            cmmd.Parameters.AddWithValue("@Value", encryptedPassword);
                            cmmd.ExecuteNonQuery();
                        }
                        else
                        {
                            // There is no transaction around the inserts, so this failure leaves
                            // the SimsUser row already committed.
                            throw new Exception("No encrypted password to insert into database");
                        }

                    }
                }
                else
                {
                    throw new Exception("Connection String not passed in");
                }

            }
            catch(Exception ex)
            {
                // A non-zero exit code is the only failure signal the caller gets. A successful
                // run leaves it at 0.
                Environment.ExitCode = 1;
                if (ex.InnerException != null)
                {
                    // The inner exception is appended with its full ToString text, so the log
                    // entry includes its stack trace.
                    System.Diagnostics.EventLog.WriteEntry("DMSA for SIMS Installer Encryption", ex.Message + Environment.NewLine + ex.InnerException, System.Diagnostics.EventLogEntryType.Error, 0);
                }
                else
                {
                    System.Diagnostics.EventLog.WriteEntry("DMSA for SIMS Installer Encryption", ex.Message, System.Diagnostics.EventLogEntryType.Error, 0);
                }
            }
        }


        // The following method is used to encrypt the password. 
        public static string encrypt(string password, string encryptionKey)
        {
            // AES_128_CBC encryption
            Org.BouncyCastle.Crypto.BufferedBlockCipher cipher = new Org.BouncyCastle.Crypto.Paddings.PaddedBufferedBlockCipher(
                new Org.BouncyCastle.Crypto.Modes.CbcBlockCipher(
                    new Org.BouncyCastle.Crypto.Engines.AesEngine()));

            // The input and key must be converted from a string to a byte array.
            // UTF8 character encoding is used so special characters entered in the password are handled correctly.
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(password);
            // The key bytes come from UTF-8, so a non-ASCII character uses more than one of the 16
            // key bytes.
            byte[] userKey = System.Text.Encoding.UTF8.GetBytes(encryptionKey);

            // We can only use a key of a specified length (128bits)
            byte[] key = new byte[16];
            // The key is truncated or zero-filled to 16 bytes. A 20-byte key keeps its first 16
            // bytes, and a 5-byte key gets 11 trailing zero bytes.
            int length = userKey.Length;
            if (length > key.Length)
            {
                length = key.Length;
            }
            System.Array.Copy(userKey, key, length);

            Org.BouncyCastle.Crypto.Parameters.KeyParameter keyParam =
                new Org.BouncyCastle.Crypto.Parameters.KeyParameter(key);

            // To use the BouncyCastle cipher class, it is initialised with a parameter
            // indicating whether it is to encrypt (true) or decrypt (false) data.
            cipher.Init(true, keyParam);

            // The input and output data must have a set size of bytes.
            int size = cipher.GetOutputSize(inputBytes.Length);
            // With the padding cipher's default PKCS7 padding, a 5-byte password yields 16 bytes
            // and a 16-byte password yields 32, because a full extra block is added.
            byte[] outBytes = new byte[size];

            int bytesWritten = cipher.ProcessBytes(inputBytes, 0, inputBytes.Length, outBytes, 0);

            // DoFinal writes the padded last block, and bytesWritten then holds the true
            // ciphertext length.
            bytesWritten += cipher.DoFinal(outBytes, bytesWritten);

            // GetOutputSize can report more than DoFinal writes, so the array is trimmed to keep
            // stray zero bytes out of the Base64 text.
            if (bytesWritten < size)
            {
                byte[] trunc = new byte[bytesWritten];
                System.Array.Copy(outBytes, 0, trunc, 0, bytesWritten);
                outBytes = trunc;
            }

            // The encrypted value is returned encoded using "base64".
            return System.Convert.ToBase64String(outBytes);
        }
    }
}
