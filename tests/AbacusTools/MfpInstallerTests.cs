/*
 * Tests a WinForms device installer against a SQL Server database and the DradevioMfp.exe device
 * process. The constructor writes the database server, name and login to the registry, so every
 * MainFrm built afterwards reads its devices from the Abacus database. Rows inserted into
 * TR_Devices appear in the dgDevices grid, ticking a row's first cell selects it, and the install
 * and uninstall handlers are invoked through FormDriver. Outcomes are read from each row's result
 * cell and from the device process's status text. The second test saves settings in one form and
 * checks that a fresh form shows them.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using AbacusMFPCommonLib;
using AbacusMFPInstaller;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// AbacusMFPInstaller (009): the Konica devices of the Abacus database (SQL Server stand-in) in its
    /// grid, and the Abacus app installed on and removed from MFPs of the DRADEVIO MFP stand-in process,
    /// through the form's own handlers.
    /// </summary>
    [Collection("AbacusToolsWinForms")]
    public class MfpInstallerTests
    {
        private readonly string cs;

        /// <summary>
        /// Runs before every test, so the registry always points at the database on SQLSERVER_PORT,
        /// which falls back to 1433 when the variable is unset.
        /// </summary>
        public MfpInstallerTests(SqlServerFixture server)
        {
            cs = server.ConnectionString("Abacus");
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            SettingsWriter writer = new SettingsWriter(eModuleType.Registry);
            writer.WriteStringValue("DBServer", "127.0.0.1," + port);
            writer.WriteStringValue("DBName", "Abacus");
            writer.WriteStringValue("DBUID", "sa");
            writer.WriteStringValue("DBPassword", "stand-in");
        }

        /// <summary>
        /// Inserts one device with a fresh GUID as its DeviceID and returns that GUID, so the grid
        /// row can be found again by it.
        /// </summary>
        private string AddKonica(string ip)
        {
            string id = Guid.NewGuid().ToString();
            using (var con = new SqlConnection(cs))
            {
                con.Open();
                var cmd = new SqlCommand("INSERT INTO TR_Devices (DeviceID, DeviceName, SerialNumber, IPAddress, DeviceType, Status) " +
                    "VALUES (@id, @name, @serial, @ip, 2, 0)", con);
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@name", "bizhub " + ip);
                cmd.Parameters.AddWithValue("@serial", "SN" + id.Substring(0, 8));
                cmd.Parameters.AddWithValue("@ip", ip);
                cmd.ExecuteNonQuery();
            }
            return id;
        }

        /// <summary>
        /// Finds the grid row whose seventh cell holds the device id and ticks its first cell;
        /// First throws if the form's grid has no such row.
        /// </summary>
        private static DataGridViewRow Tick(MainFrm form, string id)
        {
            DataGridViewRow row = FormDriver.Field<DataGridView>(form, "dgDevices").Rows.Cast<DataGridViewRow>()
                .First(r => (string)r.Cells[6].Value == id);
            row.Cells[0].Value = true;
            return row;
        }

        [Fact]
        public void InstallsOnTheTickedDevicesAndShowsTheRefusalOfAWrongAdministratorPassword()
        {
            // The form collects no administrator password: the first two devices have none, the third refuses.
            string[] ips = { DradevioMfpStandIn.Address(), DradevioMfpStandIn.Address(), DradevioMfpStandIn.Address() };
            string[] ids = ips.Select(AddKonica).ToArray();
            // The third device is served with a password option, so the form, which sends no
            // administrator password, is refused on it while the other two accept the install.
            using (new DradevioMfpStandIn(ips[0], ips[1], ips[2] + " password=secret"))
            using (MainFrm form = new MainFrm())
            {
                // Every device is ticked before the click, so one install pass covers all three
                // rows.
                DataGridViewRow[] rows = ids.Select(id => Tick(form, id)).ToArray();
                // The fourth cell shows the device address.
                Assert.Equal(ips[0], rows[0].Cells[3].Value);

                Assert.Empty(FormDriver.Click(form, "btnInstaller_Click"));
                // The sixth cell holds each row's result text, either "Success" or a "Failed:"
                // message carrying the device's refusal.
                Assert.Equal(new[] { "Success", "Success" }, rows.Take(2).Select(r => r.Cells[5].Value));
                Assert.StartsWith("Failed:", (string)rows[2].Cells[5].Value);
                Assert.Contains("The administrator password is wrong.", (string)rows[2].Cells[5].Value);
                foreach (string ip in ips.Take(2))
                {
                    string status = DradevioMfpStandIn.Status(ip);
                    Assert.Contains("\napplication 1: Abacus (ID ", status);
                    Assert.Contains("\nrelay authentication on ", status);
                }
                Assert.DoesNotContain("\napplication ", DradevioMfpStandIn.Status(ips[2]));

                // The third row is unticked so that uninstall runs only on the two devices that
                // got the app.
                rows[2].Cells[0].Value = false;
                Assert.Empty(FormDriver.Click(form, "btnUnInstall_Click"));
                Assert.Equal("Success", rows[0].Cells[5].Value);
                string removed = DradevioMfpStandIn.Status(ips[0]);
                Assert.DoesNotContain("\napplication ", removed);
                Assert.Contains("\nrelay authentication off ", removed);
            }
        }

        [Fact]
        public void SavedSettingsAreShownAtTheNextStart()
        {
            using (MainFrm form = new MainFrm())
            {
                FormDriver.Field<TextBox>(form, "txtAppPort").Text = "50123";
                FormDriver.Field<CheckBox>(form, "chkUseSSL").Checked = false;
                FormDriver.Field<ComboBox>(form, "cmbSDKVersion").SelectedItem = "3.5";
                Assert.Empty(FormDriver.Click(form, "btnSave_Click"));
            }
            using (MainFrm form = new MainFrm())
            {
                Assert.Equal("50123", FormDriver.Field<TextBox>(form, "txtAppPort").Text);
                Assert.False(FormDriver.Field<CheckBox>(form, "chkUseSSL").Checked);
                Assert.Equal("3.5", FormDriver.Field<ComboBox>(form, "cmbSDKVersion").SelectedItem);
            }
            // Writes these values to the Konica settings after the test, because saved settings
            // persist into every MainFrm created later.
            SettingsWriter defaults = new SettingsWriter(eModuleType.Konica);
            defaults.WriteStringValue("konicaapiversion", "2.0");
            defaults.WriteDWORDValue("konicaappport", 50003);
            defaults.WriteDWORDValue("usesslforkonica", 1);
        }
    }
}
