using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using AbacusMFPCommonLib;
using AbacusSatelliteServerSettings;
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
            writer.WriteDWORDValue("ServerPort", site.Port + 1);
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
            Assert.Contains(File.ReadAllLines(registered), line => line.EndsWith("\t" + site.Port + "\t1.0"));
        }

        [Fact]
        public void RefreshShowsWhyTheServerGivesNoCounts()
        {
            // The site runs as the main server (web.config ServerMode), so it keeps no satellite counts.
            var messages = FormDriver.Click(form, "btnRefresh_Click");

            Assert.Contains("not Running in Satellite Mode", Assert.Single(messages));
        }

        [Fact]
        public void VerifyDownloadSavesTheMainServersCache()
        {
            string file = Path.Combine(AbacusHelper.GetTempPath(), "verifydownload_file.zip");
            File.Delete(file);
            var messages = FormDriver.Click(form, "buttonVerifyDownload_Click");

            Assert.Equal("Downloaded to " + file, Assert.Single(messages));
            byte[] zip = File.ReadAllBytes(file);
            Assert.Equal((byte)'P', zip[0]);
            Assert.Equal((byte)'K', zip[1]);
        }
    }
}
