/*
 * Checks three FileUtils helpers against real files in fresh folders: choosing a free numbered
 * name, hashing a file held open by another reader, and creating distinct desktop folders. Paths
 * are joined with backslashes and then converted to forward slashes, so Path.GetFileName and
 * Directory.Exists work where '/' is the separator.
 */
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
            // Suffixes 1 and 3 exist, so 2 is the lowest free number.
            foreach (string name in new[] { "clip.mp3", "clip-3.mp3", "clip-2023.mp3", "clip-1.mp3" })
                File.WriteAllText(Path.Combine(folder, name), "");
            string Resolve(string name) => Path.GetFileName(FileUtils.ResolveDuplicateNumberedFileName(folder + "\\" + name, "-").Replace('\\', '/'));
            Assert.Equal("free.mp3", Resolve("free.mp3"));
            Assert.Equal("clip-2.mp3", Resolve("clip.mp3"));
            // The -3 suffix is stripped and counting restarts from clip, which gives clip-2 again.
            // The four-digit suffix on the next line is kept as part of the base, which gives -1.
            Assert.Equal("clip-2.mp3", Resolve("clip-3.mp3"));
            Assert.Equal("clip-2023-1.mp3", Resolve("clip-2023.mp3"));
        }

        [Fact]
        public void HashesAFileAnotherProgramIsReading()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "a.txt");
            File.WriteAllText(path, "abc");
            // The open read handle forces GetSha1 to share the file. The expected hex is the SHA-1
            // digest of the three bytes abc.
            using (File.OpenRead(path))
                Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", FileUtils.GetSha1(path));
        }

        [Fact]
        public void DesktopFolderOfTheSameMinuteGetsANumber()
        {
            // Pointing the desktop at a fresh folder makes two calls in the same minute collide on
            // the name. The second call must then get a numbered folder that exists.
            System.Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", TestEnvironment.NewFolder());
            Assert.True(FileUtils.CreateDesktopFolder("Converted", out string first));
            Assert.True(FileUtils.CreateDesktopFolder("Converted", out string second));
            Assert.NotEqual(first, second);
            Assert.True(Directory.Exists(second.Replace('\\', '/')));
        }
    }
}
