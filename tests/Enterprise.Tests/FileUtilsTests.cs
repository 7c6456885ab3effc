using System.IO;
using garnotro.Util;
using Xunit;

namespace Enterprise.Tests
{
    public class FileUtilsTests
    {
        [Fact]
        public void ConvertedFileGetsTheNextFreeNumber()
        {
            string folder = TestEnvironment.NewFolder();
            foreach (string name in new[] { "clip.mp3", "clip-3.mp3", "clip-2023.mp3", "clip-1.mp3" })
                File.WriteAllText(Path.Combine(folder, name), "");
            string Resolve(string name) => Path.GetFileName(FileUtils.ResolveDuplicateNumberedFileName(folder + "\\" + name, "-").Replace('\\', '/'));
            Assert.Equal("free.mp3", Resolve("free.mp3"));
            Assert.Equal("clip-2.mp3", Resolve("clip.mp3"));
            Assert.Equal("clip-2.mp3", Resolve("clip-3.mp3"));
            Assert.Equal("clip-2023-1.mp3", Resolve("clip-2023.mp3"));
        }
    }
}
