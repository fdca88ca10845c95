/*
 * Configures the global Serilog logger with console and rolling-file output, each behind an
 * asynchronous queue. Initialize prunes old archives before building the logger, and CloseAndFlush
 * should run at shutdown so queued and buffered entries get written.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Serilog;
using Serilog.Core;
using Serilog.Sinks.File;
using Serilog.Sinks.File.Archive;

namespace TalriZo.Utils
{
    public static class LoggerInitializer
    {
        /// <summary>
        /// Files in the archive folder whose names start with this prefix, the log file name
        /// without extension, are the ones considered for pruning.
        /// </summary>
        private static readonly string FilePrefix = Path.GetFileNameWithoutExtension(LogFilename);

        private const string Template = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}";
        /// <summary>
        /// 5 × 1024 × 1024 bytes, i.e. 5 MiB; the log file rolls over on reaching it.
        /// </summary>
        private const int FileSizeLimitBytes = 5_242_880;
        private const string LogFilename = "audiorelay.backend.log";

        public static void Initialize(string logsFolder)
        {
            var archivePath = Path.Combine(logsFolder, "archives/backend");
            var logFilePath = Path.Combine(logsFolder, LogFilename);

            // Pruning runs before the logger exists, so its progress and failures go to Console.
            DeleteObsoleteFiles(archivePath);

            Log.Logger = CreateLogger(logFilePath, archivePath);
        }

        private static Serilog.Core.Logger CreateLogger(
            string filePath,
            string archiveFolder)
        {
            // Both sinks queue up to 10000 events and, with blockWhenFull false, drop new ones
            // when full instead of stalling callers. The file sink buffers writes, flushing every
            // 10 s, keeps one live file, and hands rolled-out files to ArchiveHooks for
            // archiveFolder, uncompressed.
            return new LoggerConfiguration()
                .MinimumLevel.Information() // Default level is information. Debug logs are not required
                .WriteTo.Async(a => a.Console(outputTemplate: Template), 10000, blockWhenFull: false)
                .WriteTo.Async(a => a.File(filePath,
                        outputTemplate: Template, rollingInterval: RollingInterval.Infinite,
                        rollOnFileSizeLimit: true, buffered: true,
                        fileSizeLimitBytes: FileSizeLimitBytes, flushToDiskInterval: TimeSpan.FromSeconds(10),
                        retainedFileCountLimit: 1, hooks: new ArchiveHooks(CompressionLevel.NoCompression, archiveFolder)),
                    10000, blockWhenFull: false)
                .CreateLogger();
        }

        private static void DeleteObsoleteFiles(string archiveFolder)
        {
            // Errors are caught so a pruning failure does not stop logger setup.
            try
            {
                if (Directory.Exists(archiveFolder))
                {
                    var filesWithDates = Directory.EnumerateFiles(archiveFolder)
                                                  .Where(t => Path.GetFileName(t).StartsWith(FilePrefix))
                                                  .OrderByDescending(File.GetLastWriteTimeUtc)
                                                  .ToList();
                    // Keeps only the newest archive whose file name starts like the log file's, by
                    // last write time, and deletes the rest.
                    if (filesWithDates.Count > 1)
                    {
                        foreach (var fileToDelete in filesWithDates.Skip(1))
                        {
                            Console.WriteLine($"Deleting {fileToDelete}...");
                            File.Delete(fileToDelete);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to delete archived files");
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Log.CloseAndFlush drains the async queues and flushes buffered file output, after which
        /// Log.Logger no longer writes to these sinks.
        /// </summary>
        public static void CloseAndFlush()
        {
            Log.CloseAndFlush();
        }
    }
}
