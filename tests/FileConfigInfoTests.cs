/*
 * Checks FileConfigInfo parsing by writing text to a temporary file and reading parameters back
 * through its indexer.
 */
using System.IO;
using VideoConfig;
using Xunit;

namespace VideoConfig.Tests
{
    public class FileConfigInfoTests
    {
        static FileConfigInfo Parse(string text)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            return new FileConfigInfo(new FileInfo(file));
        }

        [Fact]
        public void ParsesAFileIntoItsParameters()
        {
            FileConfigInfo info = Parse("area=North\ndevice=Cam1\n");
            Assert.Equal("North", info["area"]);
            Assert.Equal("Cam1", info["device"]);
        }

        [Fact]
        public void StripsSpacesAndTabsAndCutsComments()
        {
            FileConfigInfo info = Parse("na me = a b\t c // note\n");
            Assert.Equal("abc", info["name"]);
        }

        [Fact]
        public void SkipsShortLinesAndTwoEqualsAndKeepsTheFirstValue()
        {
            // Expects a line with an empty name or two equals signs to be dropped, names to match
            // whatever their case so "Dup" answers "dup" with the first value, and an unknown name
            // to give an empty string.
            FileConfigInfo info = Parse("=b\nx=1=2\nDup=first\ndup=second\n");
            Assert.Equal(string.Empty, info[""]);
            Assert.Equal(string.Empty, info["x"]);
            Assert.Equal("first", info["dup"]);
            Assert.Equal(string.Empty, info["missing"]);
        }
    }
}
