/*
 * Drives a Windows Forms wizard from start to finish and checks what it writes. Submit first
 * builds a throwaway run folder holding a copied configuration, a file-based registry key and an
 * account list, and clears the database row the wizard is expected to write. It then starts a
 * virtual display if none is set, an LDAP server on loopback 389 and a WCF plug-in service on port
 * 8127. The wizard runs in a second application domain through WizardDriver, a MarshalByRefObject
 * that fills in the LDAP address, clicks submit and returns the captured message box texts. The
 * test checks the directory entries, the server's settings.txt and the database, and the finally
 * block tears everything down.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Runs VelveTia EvraTix's wizard (069) in an application domain of its own, with the program's
    /// configuration file, as scripts/start-evratix does: the PrintUsage server stand-in hosted here,
    /// the SQL Server stand-in with the PrintUsage database and the OpenLDAP stand-in on 127.0.0.1:389.
    /// The wizard's message boxes are read and closed as they open.
    /// </summary>
    [Collection("SqlServer")]
    public class VelveTiaEvraTixTests
    {
        /// <summary>
        /// Supplies the database connection strings, shared by every test class in the xUnit
        /// "SqlServer" collection.
        /// </summary>
        private readonly SqlServerFixture sql;

        public VelveTiaEvraTixTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>Drives the wizard inside the program's application domain.</summary>
        public class WizardDriver : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside the second domain, so the call arrives through a remoting proxy and only
            /// the string array crosses back. It returns one "title: text" entry for each message
            /// box closed while the click ran.
            /// </summary>
            public string[] Submit(string ldapAddress)
            {
                List<string> messages = new List<string>();
                Exception error = null;
                // Windows Forms needs a single-threaded apartment thread, which the test thread is
                // not, so the wizard gets a dedicated UI thread.
                Thread ui = new Thread(() =>
                {
                    try
                    {
                        // As Program.Main starts the wizard.
                        WindowsFormsSynchronizationContext.AutoInstall = false;
                        // Loads the wizard type by its assembly-qualified name, so the program's
                        // assembly is resolved from this domain's application base.
                        Form wizard = (Form)Activator.CreateInstance(Type.GetType("VelveTia.EvraTix.FrmWizard, VelveTia.EvraTix"));
                        // The timer ticks on the UI thread. Message boxes opened during
                        // PerformClick run their own modal loops on that thread, so the ticks
                        // still fire and can close them.
                        System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                        closer.Tick += (s, e) =>
                        {
                            // Copies OpenForms first, because closing a form changes the
                            // collection being enumerated.
                            foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                                if (form != wizard && form.Visible)
                                {
                                    // Mono's message box keeps its text in a field of its own.
                                    System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                                    // When the private field is absent, only the title is
                                    // recorded, followed by an empty text.
                                    messages.Add(form.Text + ": " + (text == null ? "" : text.GetValue(form)));
                                    form.Close();
                                }
                        };
                        closer.Start();
                        // Show and one DoEvents create the form and its controls before they are
                        // searched.
                        wizard.Show();
                        Application.DoEvents();
                        // Find searches child controls recursively. If the name is missing, [0]
                        // throws, and the catch below records the exception.
                        wizard.Controls.Find("txtLdapAddress", true)[0].Text = ldapAddress;
                        ((Button)wizard.Controls.Find("btnSubmit", true)[0]).PerformClick();
                        // PerformClick returns only after the click handler and any message boxes
                        // it opened have finished, so every message is already in the list here.
                        closer.Stop();
                        wizard.Dispose();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                });
                // The apartment state must be set before Start. Join also ensures that the list
                // and the error written on the UI thread are visible after it.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                ui.Join();
                // The full text of the inner failure, with its stack trace, is carried back across
                // the domain boundary inside a plain Exception.
                if (error != null)
                    throw new Exception(error.ToString());
                return messages.ToArray();
            }
        }

        /// <summary>
        /// Any failure is rethrown on the test thread so that xUnit reports it.
        /// </summary>
        [Fact]
        public void SubmitWritesTheAccountsToTheDirectoryAndTheEwbPageToTheDatabase()
        {
            // On a thread of its own: on Mono a run of the wizard leaves a finished transaction scope as the
            // ambient one of the thread, which would fail the database tests that run after it.
            Exception failure = null;
            Thread test = new Thread(() =>
            {
                try
                {
                    Submit();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            test.Start();
            test.Join();
            if (failure != null)
                throw failure;
        }

        /// <summary>
        /// Walks up from the test binaries to the folder that holds scripts/start-evratix.
        /// TrimEnd('/') makes GetDirectoryName drop the last folder name instead of only the
        /// trailing slash.
        /// </summary>
        private void Submit()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts", "start-evratix")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // A GUID in "N" format gives each run a folder of its own, without hyphens.
            string run = Path.Combine(Path.GetTempPath(), "velvetia-evratix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(run);
            string config = Path.Combine(run, "VelveTia.EvraTix.exe.config");
            // The program's configuration comes from its build output, and its service address is
            // moved from port 8116 to 8127 to match the host opened below.
            File.Copy(Path.Combine(root, "069_VelveTiaEvraTix", "bin", "Debug", "net48", "VelveTia.EvraTix.exe.config"), config);
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8116/", "127.0.0.1:8127/"));
            // This is the layout of a file-based registry under MONO_REGISTRY_PATH:
            // LocalMachine/software/printusage/values.xml. The LDAP user and password in it match
            // those given to the LDAP server below.
            string key = Path.Combine(run, "registry", "LocalMachine", "software", "printusage");
            Directory.CreateDirectory(key);
            // DBConnStr uses the same connection string that the test later queries, so the wizard
            // writes to the database that is checked.
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values>"
                + "<value name=\"InstallPath\" type=\"string\">" + run + "</value>"
                + "<value name=\"DBServer\" type=\"string\">2000</value>"
                + "<value name=\"DBConnStr\" type=\"string\">" + sql.ConnectionString("PrintUsage") + "</value>"
                + "<value name=\"OpenLdapUser\" type=\"string\">cn=admin,dc=printusage</value>"
                + "<value name=\"OpenLdapPassword\" type=\"string\">secret</value></values>");
            string server = Path.Combine(run, "server");
            Directory.CreateDirectory(server);
            // The account rows are tab-separated. The second row's fourth column is empty, and
            // that account is the one later expected to hold "null".
            File.WriteAllText(Path.Combine(server, "accounts.txt"), "1\talice\t0001\tpw1\tCC\n2\tbob\t\tpw2\tU\n");
            using (SqlConnection connection = new SqlConnection(sql.ConnectionString("PrintUsage")))
            {
                connection.Open();
                // Removing the row first means the final SELECT can only succeed if the wizard
                // wrote it.
                new SqlCommand("DELETE FROM Settings WHERE F0 = 'TopAccessEWBMainPage'", connection).ExecuteNonQuery();
            }

            Process xvfb = null;
            // A virtual X display is started on :65 only when none is configured. The one-second
            // sleep gives it time to accept connections before any form opens.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
            {
                xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":65 -screen 0 1024x768x24 -nolisten tcp") { UseShellExecute = false });
                Environment.SetEnvironmentVariable("DISPLAY", ":65");
                Thread.Sleep(1000);
            }
            // Environment variables are process-wide, so the second domain sees this registry
            // path. The old value is kept and restored in finally.
            string registry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(run, "registry"));
            OpenLdap.LdapServer directory = new OpenLdap.LdapServer(Path.Combine(run, "directory.txt"), "cn=admin,dc=printusage", "secret");
            directory.Start(new IPEndPoint(IPAddress.Loopback, 389));
            // Hosts the plug-in service over BasicHttpBinding at the address the rewritten
            // configuration points to. It writes into the server folder that the test reads
            // afterwards.
            ServiceHost host = new ServiceHost(new PrintUsageServer.PlugInService(server), new Uri("http://127.0.0.1:8127/PlugInService"));
            host.AddServiceEndpoint(typeof(VelveTia.Contracts.IPlugInService), new BasicHttpBinding(), "");
            host.Open();
            System.Transactions.Transaction.Current = null; // Mono's ServiceHost.Open leaves an ambient transaction on the thread
            // The new domain shares the test's application base but reads the copied configuration
            // file as its own.
            AppDomain domain = AppDomain.CreateDomain("EvraTix", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // Loads WizardDriver from the test assembly inside the new domain and returns a
                // proxy to that instance.
                WizardDriver driver = (WizardDriver)domain.CreateInstanceFromAndUnwrap(typeof(WizardDriver).Assembly.Location, typeof(WizardDriver).FullName);
                string[] messages = driver.Submit("127.0.0.1");

                Assert.Contains(messages, m => m.Contains("Configuration Success!"));
                // The employee number and type match the columns of the first account row.
                Assert.Equal(new[] { "0001" }, directory.Values("uid=alice,ou=users,dc=printusage", "employeeNumber"));
                Assert.Equal(new[] { "CC" }, directory.Values("uid=alice,ou=users,dc=printusage", "employeeType"));
                Assert.Equal(new[] { "null" }, directory.Values("uid=bob,ou=users,dc=printusage", "employeeNumber"));
                Assert.Contains("OpenLdapAddress=127.0.0.1", File.ReadAllLines(Path.Combine(server, "settings.txt")));
                using (SqlConnection connection = new SqlConnection(sql.ConnectionString("PrintUsage")))
                {
                    connection.Open();
                    Assert.Equal("http://{0}:88", new SqlCommand("SELECT F1 FROM Settings WHERE F0 = 'TopAccessEWBMainPage'", connection).ExecuteScalar());
                }
            }
            finally
            {
                // The domain is unloaded before the listeners close, so the wizard stops first.
                // Failing to delete the run folder is tolerated rather than failing the test.
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
                host.Close();
                directory.Dispose();
                if (xvfb != null)
                {
                    xvfb.Kill();
                    Environment.SetEnvironmentVariable("DISPLAY", null);
                }
                try
                {
                    Directory.Delete(run, true);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
