/*
 * xUnit tests that fix the expected behaviour of the settings classes through their public API.
 * Each test works in its own temporary folder. The tests round-trip CiuSettings and NmsSettings
 * through Save and Load and check defaults for left-out elements, the wording of wrapped errors,
 * topic filtering and forcing ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DRAVEVIA.CIU.Common;
using DRAVEVIA.CIU.Configuration;
using Xunit;

namespace DRAVEVIA.CIU.Config.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own randomly named
        /// folder, created in the constructor.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            // The recursive delete removes the folder together with every file a test wrote.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CiuSettingsRoundTrip()
        {
            var file = Path.Combine(folder, "CiuSettings.xml");
            new CiuSettings
            {
                CraneId = "QC01",
                AccsClient_CMSH = new AccsClientConfig { Host = "cmsh", Port = 5001, HexDumpInput = HexDumpType.Ascii },
                Forcing = new ForcingConfig { Index_ACCS = new Common.Range { Min = 1, Max = 9 }, Index_NMS_CAMERA = new Common.Range { Min = 10, Max = 19 } },
                LinkupErrors = new List<LinkupError> { new LinkupError { Name = "ACCS", Code = 101 }, new LinkupError { Name = "WMS", Code = 102 } },
                CmsDatacenter = new DcCmsConfig { MqttClient = new MqttClientConfig { SubscriberTopics = new List<string> { "cms/a", "cms/b" } } }
            }.Save(file);

            var loaded = CiuSettings.Load(file);

            Assert.Equal("QC01", loaded.CraneId);
            Assert.Equal(("cmsh", 5001, HexDumpType.Ascii), (loaded.AccsClient_CMSH.Host, loaded.AccsClient_CMSH.Port, loaded.AccsClient_CMSH.HexDumpInput));
            Assert.Equal((1, 9, 10, 19), (loaded.Forcing.Index_ACCS.Min, loaded.Forcing.Index_ACCS.Max, loaded.Forcing.Index_NMS_CAMERA.Min, loaded.Forcing.Index_NMS_CAMERA.Max));
            // ConvertAll turns the loaded list into name and code tuples, so both the order and
            // the contents must match.
            Assert.Equal(new[] { ("ACCS", 101), ("WMS", 102) }, loaded.LinkupErrors.ConvertAll(e => (e.Name, e.Code)));
            Assert.Equal(new[] { "cms/a", "cms/b" }, loaded.CmsDatacenter.MqttClient.SubscriberTopics);
        }

        [Fact]
        public void NmsSettingsRoundTrip()
        {
            var file = Path.Combine(folder, "NmsSettings.xml");
            new NmsSettings
            {
                CraneId = "QC01",
                LogFileCacheDays = 7,
                NmsCameras = new List<NmsCameraConfig> { new NmsCameraConfig { Id = "CAM1", ControlMode = CameraControlMode.Snmp, SwitchPort = "3", ForceIndex = 12 } },
                NmsComputers = new List<NmsComputerConfig> { new NmsComputerConfig { Id = "PC1", OsPlatform = AppPlatform.Linux } }
            }.Save(file);

            var loaded = NmsSettings.Load(file);

            // LogFileCleanInterval was never set, so 1 is the value the class is expected to start
            // with and keep through a save.
            Assert.Equal(("QC01", 1, 7), (loaded.CraneId, loaded.LogFileCleanInterval, loaded.LogFileCacheDays));
            Assert.Equal(("CAM1", CameraControlMode.Snmp, "3", 12), (loaded.NmsCameras[0].Id, loaded.NmsCameras[0].ControlMode, loaded.NmsCameras[0].SwitchPort, loaded.NmsCameras[0].ForceIndex));
            Assert.Equal(("PC1", AppPlatform.Linux), (loaded.NmsComputers[0].Id, loaded.NmsComputers[0].OsPlatform));
        }

        [Fact]
        public void NmsSettingsLeftOutKeepDefaults()
        {
            var file = Path.Combine(folder, "NmsSettings.xml");
            // Only CraneId is present, so the other values must fall back to their defaults:
            // interval 1 and cache days 20.
            File.WriteAllText(file, "<NmsSettings><CraneId>QC02</CraneId></NmsSettings>");

            var loaded = NmsSettings.Load(file);

            Assert.Equal(("QC02", 1, 20), (loaded.CraneId, loaded.LogFileCleanInterval, loaded.LogFileCacheDays));
        }

        /// <summary>
        /// Each row pairs one class's save with its load, so the error test below runs once for
        /// CiuSettings and once for NmsSettings.
        /// </summary>
        public static TheoryData<Action<string>, Action<string>> SaveAndLoad => new TheoryData<Action<string>, Action<string>>
        {
            { f => new CiuSettings().Save(f), f => CiuSettings.Load(f) },
            { f => new NmsSettings().Save(f), f => NmsSettings.Load(f) }
        };

        [Theory]
        [MemberData(nameof(SaveAndLoad))]
        public void ErrorsNameTheFile(Action<string> save, Action<string> load)
        {
            var missing = Path.Combine(folder, "missing.xml");
            // A missing file raises a plain Exception whose message embeds the full path.
            Assert.Equal($"File {missing} not exist.", Assert.Throws<Exception>(() => load(missing)).Message);

            var broken = Path.Combine(folder, "broken.xml");
            File.WriteAllText(broken, "not settings");
            var loadError = Assert.Throws<Exception>(() => load(broken));
            Assert.Equal($"Loading settings from file '{broken}' fail.", loadError.Message);
            // Content that is not settings must be reported with the path, and the
            // InvalidOperationException must be kept as the inner exception.
            Assert.IsType<InvalidOperationException>(loadError.InnerException);

            // The parent folder is never created, so the write fails with
            // DirectoryNotFoundException, which Save is expected to wrap the same way.
            var unwritable = Path.Combine(folder, "no-such-folder", "out.xml");
            var saveError = Assert.Throws<Exception>(() => save(unwritable));
            Assert.Equal($"Saving settings to file '{unwritable}' fail.", saveError.Message);
            Assert.IsType<DirectoryNotFoundException>(saveError.InnerException);
        }

        [Fact]
        public void SubscriberTopicsLeaveOutEmpty()
        {
            // With no list set, the method returns null rather than an empty sequence.
            Assert.Null(new MqttClientConfig().GetSubscriberTopics());
            var config = new MqttClientConfig { SubscriberTopics = new List<string> { "a", "", null, "b" } };
            // Empty and null entries are dropped and the rest keep their order, so a, "", null, b
            // gives a, b.
            Assert.Equal(new[] { "a", "b" }, config.GetSubscriberTopics());
        }

        [Fact]
        public void ForcingIsWithinRangeBothEndsIncluded()
        {
            var forcing = new ForcingConfig();
            // A fresh ForcingConfig must treat index 5 as not forced for both cameras and
            // computers.
            Assert.False(forcing.IsCameraForcing(5));
            Assert.False(forcing.IsComputerForcing(5));

            forcing.Index_NMS_CAMERA = new Common.Range { Min = 10, Max = 19 };
            forcing.Index_NMS_COMPUTER = new Common.Range { Min = 20, Max = 29 };
            // With the camera span 10 to 19, 9 and 20 fall outside while 10, 15 and 19 fall
            // inside, which proves both ends are included.
            Assert.Equal(new[] { false, true, true, true, false }, Array.ConvertAll(new[] { 9, 10, 15, 19, 20 }, forcing.IsCameraForcing));
            // The same check runs for computers on 20 to 29, where 19 and 30 are the nearest
            // values outside.
            Assert.Equal(new[] { false, true, true, true, false }, Array.ConvertAll(new[] { 19, 20, 25, 29, 30 }, forcing.IsComputerForcing));
        }
    }
}
