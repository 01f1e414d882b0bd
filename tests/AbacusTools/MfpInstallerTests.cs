using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using AbacusMFPCommonLib;
using AbacusMFPInstaller;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// AbacusMFPInstaller (009): the Konica devices of the Abacus database (SQL Server stand-in) in its
    /// grid, and the Abacus app installed on and removed from an in-memory MFP of the DRADEVIO SDK
    /// stand-in, through the form's own handlers.
    /// </summary>
    [Collection("AbacusToolsWinForms")]
    public class MfpInstallerTests
    {
        private readonly string cs;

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

        private static DataGridViewRow Tick(MainFrm form, string id)
        {
            DataGridViewRow row = FormDriver.Field<DataGridView>(form, "dgDevices").Rows.Cast<DataGridViewRow>()
                .First(r => (string)r.Cells[6].Value == id);
            row.Cells[0].Value = true;
            return row;
        }

        [Fact]
        public void InstallsAndUninstallsTheAppOnTheTickedDevice()
        {
            // The form collects no administrator password.
            MfpDevice mfp = MfpDevice.Add("127.0.0.41", string.Empty);
            string id = AddKonica("127.0.0.41");
            using (MainFrm form = new MainFrm())
            {
                DataGridViewRow row = Tick(form, id);
                Assert.Equal("127.0.0.41", row.Cells[3].Value);

                Assert.Empty(FormDriver.Click(form, "btnInstaller_Click"));
                Assert.Equal("Success", row.Cells[5].Value);
                Assert.Equal("Abacus", Assert.Single(mfp.Applications).Name);
                Assert.True(mfp.RelayAuthentication);

                Assert.Empty(FormDriver.Click(form, "btnUnInstall_Click"));
                Assert.Equal("Success", row.Cells[5].Value);
                Assert.Empty(mfp.Applications);
                Assert.False(mfp.RelayAuthentication);
            }
        }

        [Fact]
        public void DeviceWithAnAdministratorPasswordShowsTheFailure()
        {
            MfpDevice mfp = MfpDevice.Add("127.0.0.42", "secret");
            string id = AddKonica("127.0.0.42");
            using (MainFrm form = new MainFrm())
            {
                DataGridViewRow row = Tick(form, id);
                Assert.Empty(FormDriver.Click(form, "btnInstaller_Click"));

                Assert.StartsWith("Failed:", (string)row.Cells[5].Value);
                Assert.Contains("administrator password", (string)row.Cells[5].Value);
                Assert.Empty(mfp.Applications);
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
            SettingsWriter defaults = new SettingsWriter(eModuleType.Konica);
            defaults.WriteStringValue("konicaapiversion", "2.0");
            defaults.WriteDWORDValue("konicaappport", 50003);
            defaults.WriteDWORDValue("usesslforkonica", 1);
        }
    }
}
