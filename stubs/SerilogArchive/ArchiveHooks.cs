// Stand-in for Serilog.Sinks.File.Archive's ArchiveHooks, which NuGet does not serve: keeps each
// rolled log file that Serilog is about to delete in a target folder.
using System.IO;
using System.IO.Compression;

namespace Serilog.Sinks.File.Archive
{
    public class ArchiveHooks : FileLifecycleHooks
    {
        private readonly CompressionLevel _compressionLevel;
        private readonly string _targetFolder;

        public ArchiveHooks(CompressionLevel compressionLevel, string targetFolder)
        {
            _compressionLevel = compressionLevel;
            _targetFolder = targetFolder;
        }

        /// <summary>
        /// Copies the file into the target folder under its own name, gzip-compressed as name + ".gz"
        /// unless the level is NoCompression.
        /// </summary>
        public override void OnFileDeleting(string path)
        {
            Directory.CreateDirectory(_targetFolder);
            var target = Path.Combine(_targetFolder, Path.GetFileName(path));
            if (_compressionLevel == CompressionLevel.NoCompression)
            {
                System.IO.File.Copy(path, target, true);
                return;
            }

            using (var source = System.IO.File.OpenRead(path))
            using (var output = System.IO.File.Create(target + ".gz"))
            using (var gzip = new GZipStream(output, _compressionLevel))
            {
                source.CopyTo(gzip);
            }
        }
    }
}
