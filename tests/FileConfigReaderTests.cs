/*
 * Tests the shared FileConfigReader against five device files written to a config directory,
 * checking parameter lookup, per-device info, the area-to-device listing and failures for unknown
 * keys.
 */
using System.Collections.Generic;
using System.IO;
using IConfig;
using VideoConfig;
using Xunit;

namespace VideoConfig.Tests
{
    /// <summary>
    /// SingleConfig loads once in a process, so every file the reader's tests need is written here,
    /// before its first access.
    /// </summary>
    public class FileConfigReaderTests
    {
        static readonly IConfigReader reader = Load();

        static IConfigReader Load()
        {
            // Deleting the directory first keeps files left by an earlier run from adding areas or
            // devices to the counts asserted below.
            if (Directory.Exists("config")) Directory.Delete("config", true);
            Directory.CreateDirectory("config");
            File.WriteAllText(@"config/cam1.config", "area = North\ndevice = Cam1\nFrameRate = 25\n");
            File.WriteAllText(@"config/cam2.config", "area=North\ndevice=Cam2\n");
            File.WriteAllText(@"config/enc1.config", "area=South\ndevice=Enc1\nbitrate=4000\n");
            // Each of these two files lacks either area or device, so only North and South should
            // be listed.
            File.WriteAllText(@"config/noDevice.config", "area=West\nname=x\n");
            File.WriteAllText(@"config/noArea.config", "device=Cam9\nname=x\n");
            return FileConfigReader.SingleConfig;
        }

        [Fact]
        public void AnswersAParameterWhateverTheCaseOfItsName()
        {
            // cam1 declares FrameRate, so both lowercase and uppercase requests must find it.
            Assert.Equal("25", reader["North", "Cam1", "framerate"]);
            Assert.Equal("25", reader["North", "Cam1", "FRAMERATE"]);
        }

        [Fact]
        public void GivesTheConfigInfoOfADevice()
        {
            Assert.Equal("4000", reader["South", "Enc1"]["bitrate"]);
        }

        [Fact]
        public void ListsEachAreaWithItsDevicesInFreshLists()
        {
            List<string> north = reader.GetAreaDeviceList()["North"];
            north.Sort();
            Assert.Equal(new[] { "Cam1", "Cam2" }, north);
            // Clearing the returned list must not reach the reader, so a later call still gives
            // North's two devices.
            north.Clear();
            Assert.Equal(new[] { "Enc1" }, reader.GetAreaDeviceList()["South"]);
            Assert.Equal(2, reader.GetAreaDeviceList()["North"].Count);
        }

        [Fact]
        public void LeavesOutAFileThatLacksAreaOrDevice()
        {
            Dictionary<string, List<string>> list = reader.GetAreaDeviceList();
            Assert.Equal(2, list.Count);
            Assert.False(list.ContainsKey("West"));
        }

        [Fact]
        public void ThrowsForAnUnknownAreaOrDevice()
        {
            Assert.Throws<KeyNotFoundException>(() => reader["East", "Cam1", "name"]);
            Assert.Throws<KeyNotFoundException>(() => reader["North", "Cam9"]);
        }
    }
}
