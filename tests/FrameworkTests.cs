/*
 * Tests SatelliteCacheSerilazer and LogManager. The cache tests round-trip a SatelliteCache
 * holding two one-table DataSets through a zip byte array, and check that bytes that are not a zip
 * are rejected. The log test writes an app.config naming a log folder, runs two Trace calls in a
 * new AppDomain that loads that config, and reads Trace.log afterwards.
 */
using System;
using System.Data;
using System.IO;
using Abacus.Data.Objects;
using MirrorPlus.FrameWork.LogManagement;
using Xunit;

namespace Backend.Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// A fresh folder under the system temp path for each call, so tests never share working
        /// files.
        /// </summary>
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The DataSet and its single table share one name, so a reader looks the table up by that
        /// name.
        /// </summary>
        static DataSet OneTable(string name, string column, params string[] values)
        {
            var ds = new DataSet(name);
            var table = ds.Tables.Add(name);
            table.Columns.Add(column, typeof(string));
            foreach (var v in values) table.Rows.Add(v);
            return ds;
        }

        [Fact]
        public void SatelliteCacheSurvivesZipRoundTrip()
        {
            string temp = NewFolder();
            var cache = new SatelliteCache
            {
                IsUsersDataChanged = true,
                IsDeviceCacheChanged = false,
                Users = OneTable("TR_Users", "UserName", "alice", "o'brien"),
                Devices = OneTable("TR_Devices", "IPAddress", "127.0.0.1"),
            };
            var serializer = new SatelliteCacheSerilazer();
            byte[] bytes = null;
            // Serilaze returns true on success and fills bytes through the ref parameter, using
            // temp as its working folder.
            Assert.True(serializer.Serilaze(cache, ref bytes, temp));
            Assert.Equal((byte)'P', bytes[0]);
            Assert.Equal((byte)'K', bytes[1]);

            SatelliteCache back = null;
            Assert.True(serializer.DeSerilaze(bytes, ref back, temp));
            Assert.True(back.IsUsersDataChanged);
            Assert.False(back.IsDeviceCacheChanged);
            // A value containing an apostrophe must survive the round trip unchanged.
            Assert.Equal(new[] { "alice", "o'brien" }, new[] { back.Users.Tables["TR_Users"].Rows[0]["UserName"], back.Users.Tables["TR_Users"].Rows[1]["UserName"] });
            Assert.Equal("127.0.0.1", back.Devices.Tables["TR_Devices"].Rows[0]["IPAddress"]);
        }

        [Fact]
        public void BytesThatAreNoZipDoNotDeserialize()
        {
            SatelliteCache back = null;
            // Three bytes are no zip, so DeSerilaze returns false and leaves back null.
            Assert.False(new SatelliteCacheSerilazer().DeSerilaze(new byte[] { 1, 2, 3 }, ref back, NewFolder()));
            Assert.Null(back);
        }

        [Fact]
        public void TraceLinesGoToTheConfiguredLogFolder()
        {
            string folder = NewFolder();
            string config = Path.Combine(folder, "app.config");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"LogPath\" value=\""
                + Path.Combine(folder, "logs") + "\" /></appSettings></configuration>");
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            // The configuration file is read per AppDomain, so a new domain is the way these Trace
            // calls see the LogPath setting written above.
            AppDomain domain = AppDomain.CreateDomain("trace-test", null, setup);
            // DoCallBack needs a static method, which runs in the new domain; the domain is
            // unloaded in finally even if the callback throws.
            try { domain.DoCallBack(WriteTraces); }
            finally { AppDomain.Unload(domain); }

            string[] lines = File.ReadAllLines(Path.Combine(folder, "logs", "Trace.log"));
            // The lines are expected to hold the category in brackets, then the source, then the
            // message; for an exception they hold "[Exception]" and its message.
            Assert.Contains(lines, l => l.Contains("[Error] Pin.ProcessEprLogin username and pin empty"));
            Assert.Contains(lines, l => l.Contains("[Exception] GetQuickSelectList") && l.Contains("disk full"));
        }

        static void WriteTraces()
        {
            LogManager.Trace("Pin.ProcessEprLogin", TraceCategoryType.Error, "username and pin empty");
            LogManager.Trace("GetQuickSelectList", new IOException("disk full"));
        }
    }
}
