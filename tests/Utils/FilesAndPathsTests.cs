/*
 * Covers the Files helpers for comparing and checking absolute paths and the Paths helpers for
 * folders. The system temp folder serves as an absolute root, so the tests run on any machine.
 */
using System;
using System.IO;
using TalriZo.Utils;
using Xunit;

namespace TalriZo.Tests.Utils
{
    public class FilesAndPathsTests
    {
        private static readonly string Root = Path.GetTempPath();

        [Theory]
        [InlineData("a/b", "a/b", true)]
        [InlineData("a/b/", "A/B", true)]
        [InlineData("a/b", "a/c", false)]
        public void ComparesAbsolutePathsIgnoringCaseAndTrailingSeparators(string first, string second, bool equal)
        {
            // Once combined with Root, the paths differ only by case or by a trailing separator,
            // which ArePathEqual ignores.
            Assert.Equal(equal, Files.ArePathEqual(Path.Combine(Root, first), Path.Combine(Root, second)));
        }

        [Fact]
        public void ArePathEqualRefusesBlankAndRelativePaths()
        {
            Assert.Throws<ArgumentException>(() => Files.ArePathEqual(" ", Root));
            // A blank path is refused with ArgumentException, while relative paths fail to parse
            // as URIs and throw UriFormatException.
            Assert.Throws<UriFormatException>(() => Files.ArePathEqual("a/b", "a/b"));
        }

        [Fact]
        public void IsValidAbsolutePathAcceptsAnyAbsoluteUri()
        {
            Assert.True(Files.IsValidAbsolutePath(Root));
            // Any absolute URI passes, an http address included, so the check is not limited to
            // file-system paths.
            Assert.True(Files.IsValidAbsolutePath("http://host/page"));
            Assert.False(Files.IsValidAbsolutePath("var/log"));
        }

        [Fact]
        public void EnsureDirectoryExistsCreatesMissingParents()
        {
            // A random subfolder name under temp keeps separate runs from colliding.
            var folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Paths.EnsureDirectoryExists(Path.Combine(folder, "a", "b"));
            // Calling again on a directory that already exists does not throw.
            Paths.EnsureDirectoryExists(Path.Combine(folder, "a", "b"));

            Assert.True(Directory.Exists(Path.Combine(folder, "a", "b")));
            Directory.Delete(folder, true);
            // An empty path is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => Paths.EnsureDirectoryExists(""));
        }

        [Fact]
        public void ConfigFilesLiveInTheConfigFolderOfTheAppData()
        {
            // A config path is the application data folder, then "Config", then the file name; a
            // null name throws ArgumentException.
            Assert.Equal(Path.Combine(Paths.GetApplicationDataFolderPath(), "Config", Paths.LinksFileName),
                Paths.CombineConfigPath(Paths.LinksFileName));
            Assert.Throws<ArgumentException>(() => Paths.CombineConfigPath(null));
        }
    }
}
