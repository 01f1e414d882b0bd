/*
 * Drives the satellite server settings form against a running web site (AbacusAuthSiteFixture)
 * and, in one test, a second site started as its satellite. The constructor writes the ports and
 * server address to the registry and points the static default Settings at the site's web service
 * URL before the form is shown, so the form's start reads both. The form's start registers with
 * the main server, which the first test checks in the sync service's satellites file. Other tests
 * invoke the form's handlers through FormDriver and check either the single message shown or a
 * label.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AbacusMFPCommonLib;
using AbacusSatelliteServerSettings;
using MirrorPlus.FrameWork.DataAccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// AbacusSatelliteServerSettings (010) against the satellite server (the AbacusAuth site, see
    /// AbacusAuthSiteFixture) and the central server's sync service stand-in, through the form's own
    /// start and handlers.
    /// </summary>
    [Collection("AbacusToolsWinForms")]
    public class SatelliteSettingsTests : IClassFixture<AbacusAuthSiteFixture>, IDisposable
    {
        private readonly AbacusAuthSiteFixture site;
        private readonly MainFrm form;

        public SatelliteSettingsTests(AbacusAuthSiteFixture site)
        {
            this.site = site;
            SettingsWriter writer = new SettingsWriter(eModuleType.SatelliteServer);
            writer.WriteDWORDValue("SatelliteServerPort", site.Port);
            writer.WriteStringValue("ServerAddress", "127.0.0.1");
            // The main server port is recorded as the site's port plus one; txtServerPort must
            // later show that same number.
            writer.WriteDWORDValue("ServerPort", site.Port + 1);
            // The generated Settings class is reached by reflection; its indexer overrides the web
            // service URL that the form's proxy uses.
            var settings = (ApplicationSettingsBase)typeof(MainFrm).Assembly
                .GetType("AbacusSatelliteServerSettings.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["AbacusSatelliteServerSettings_AbacusSatelliteServerWS_AbacusSatelliteServer"] = site.Url("AbacusSatelliteServer.asmx");
            form = new MainFrm();
            // The program's start: the form loads (tray icon, settings, registration, counts request).
            Assert.Empty(FormDriver.Run(form.Show));
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void StartShowsTheSettingsAndRegistersWithTheMainServer()
        {
            string registered = Path.Combine("/tmp/AbacusSyncServices", "satellites.txt");

            Assert.Equal(site.Port.ToString(), FormDriver.Field<TextBox>(form, "txtPort").Text);
            Assert.Equal("127.0.0.1", FormDriver.Field<Label>(form, "lblServerAddress").Text);
            Assert.Equal((site.Port + 1).ToString(), FormDriver.Field<Label>(form, "txtServerPort").Text);
            // Registration is seen as a line ending in a tab, the satellite port, a tab and "1.0".
            Assert.Contains(File.ReadAllLines(registered), line => line.EndsWith("\t" + site.Port + "\t1.0"));
        }

        [Fact]
        public void RefreshShowsWhyTheServerGivesNoCounts()
        {
            // The site runs as the main server (web.config ServerMode), so it keeps no satellite counts.
            var messages = FormDriver.Click(form, "btnRefresh_Click");

            // The one message names the reason no counts were returned, since the site runs in
            // server mode.
            Assert.Contains("not Running in Satellite Mode", Assert.Single(messages));
        }

        [Fact]
        public void OnASatelliteDownloadCopiesTheMainServersUsersThatVerifyFinds()
        {
            string user = "sat" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // A user that exists only on the main server; finding it later through the satellite
            // proves that the download copied it.
            SqlHelper.ExecuteNonQuery(site.ConnectionString, CommandType.Text, "insert into TR_Users (UserID, UserName, Status) values (@p0, @p1, 0)",
                new SqlParameter("@p0", Guid.NewGuid()), new SqlParameter("@p1", user));
            // A satellite of the fixture's main server (scripts/start-abacusauth <port> <main port>), which the form now manages.
            int port;
            // Only a port whose port+2 and port+3 also test free is accepted for the satellite
            // site.
            do port = AbacusAuthSiteFixture.FreePort(); while (!AbacusAuthSiteFixture.Free(port + 2) || !AbacusAuthSiteFixture.Free(port + 3));
            Process satellite = Process.Start(new ProcessStartInfo("setsid", "bash scripts/start-abacusauth " + port + " " + site.Port) { WorkingDirectory = site.Root, UseShellExecute = false });
            var settings = (ApplicationSettingsBase)typeof(MainFrm).Assembly
                .GetType("AbacusSatelliteServerSettings.Properties.Settings").GetProperty("Default").GetValue(null);
            // Settings.Default is static, so this retargets the form to the satellite until the
            // finally block points it back at the main site for the other tests.
            settings["AbacusSatelliteServerSettings_AbacusSatelliteServerWS_AbacusSatelliteServer"] = site.Url("AbacusSatelliteServer.asmx", port);
            try
            {
                // Polls for up to 240 × 500 ms = 120 s until the satellite answers; the test goes
                // on either way, and the next assert fails if the site never came up.
                for (int i = 0; i < 240 && !AbacusAuthSiteFixture.Answers(site.Url("AJAXHandler.aspx?tp=notifyevent", port)); i++)
                    System.Threading.Thread.Sleep(500);
                Assert.Equal("Download Cache request submitted to satellite server status=True", Assert.Single(FormDriver.Click(form, "button1_Click")));

                using (var verify = new VerifySatelliteData())
                {
                    FormDriver.Field<TextBox>(verify, "txtValue").Text = user;
                    Label result = FormDriver.Field<Label>(verify, "lblResult");
                    // The download runs in the background, so the lookup is repeated up to 120
                    // times, 60 s in all, until the label starts with "Found".
                    for (int i = 0; i < 120 && !result.Text.StartsWith("Found"); i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        FormDriver.Click(verify, "btnLookup_Click");
                    }
                    Assert.StartsWith("Found, ID=", result.Text);
                }
                Assert.Empty(FormDriver.Click(form, "btnRefresh_Click"));
                // After a successful download the satellite's user count must be non-zero.
                Assert.NotEqual("0", FormDriver.Field<Label>(form, "txtUsers").Text);
            }
            finally
            {
                settings["AbacusSatelliteServerSettings_AbacusSatelliteServerWS_AbacusSatelliteServer"] = site.Url("AbacusSatelliteServer.asmx");
                AbacusAuthSiteFixture.Stop(satellite);
            }
        }

        [Fact]
        public void VerifyDownloadSavesTheMainServersCache()
        {
            string file = Path.Combine(AbacusHelper.GetTempPath(), "verifydownload_file.zip");
            // The old file is deleted first, so the reads below can only see what this click
            // downloaded.
            File.Delete(file);
            var messages = FormDriver.Click(form, "buttonVerifyDownload_Click");

            Assert.Equal("Downloaded to " + file, Assert.Single(messages));
            byte[] zip = File.ReadAllBytes(file);
            // A zip file starts with the bytes 'P' 'K', which confirms the download saved the zip
            // archive rather than an error page.
            Assert.Equal((byte)'P', zip[0]);
            Assert.Equal((byte)'K', zip[1]);
        }
    }
}
