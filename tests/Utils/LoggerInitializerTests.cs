/*
 * Checks the Serilog setup made by LoggerInitializer. Messages go to the console and to one log
 * file in the given folder, and a file that passes 5 MiB rolls into archives/backend. Initialize
 * also prunes that archive folder. The tests swap Console.Out for a StringWriter and reset the
 * static Log.Logger, so they sit in the StaticState collection to keep them from running alongside
 * other tests that use that state.
 */
using System;
using System.IO;
using System.Linq;
using Serilog;
using TalriZo.Utils;
using Xunit;

namespace TalriZo.Tests.Utils
{
    [Collection("StaticState")]
    public class LoggerInitializerTests : IDisposable
    {
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
        private readonly TextWriter _console = Console.Out;
        private readonly StringWriter _output = new StringWriter();

        /// <summary>
        /// Set for each test instance before any Initialize call, so console output lands in
        /// _output.
        /// </summary>
        public LoggerInitializerTests() => Console.SetOut(_output);

        public void Dispose()
        {
            Console.SetOut(_console);
            // Restores the real console and installs the silent logger, so nothing keeps writing
            // into the folder deleted next.
            Log.Logger = Serilog.Core.Logger.None;
            Directory.Delete(_folder, true);
        }

        private string Archives => Path.Combine(_folder, "archives", "backend");

        /// <summary>
        /// CloseAndFlush runs before the file is read so the file is complete and released; Single
        /// also asserts that exactly one log file exists.
        /// </summary>
        private string LogOneLine(string message)
        {
            LoggerInitializer.Initialize(_folder);
            Logger.Info(message);
            LoggerInitializer.CloseAndFlush();
            return Directory.GetFiles(_folder).Single();
        }

        [Fact]
        public void WritesToTheConsoleAndTheLogFile()
        {
            var file = LogOneLine("Started");

            Assert.Contains("[INF] Started", _output.ToString());
            Assert.Contains("[INF] Started", File.ReadAllText(file));
        }

        [Fact]
        public void KeepsTheFileRolledPast5MiBInTheArchiveFolder()
        {
            var name = Path.GetFileName(LogOneLine("Started"));
            LoggerInitializer.Initialize(_folder);
            var line = new string('x', 64 * 1024);
            // 84 lines of 64 KiB come to 5.25 MiB, at 16 lines per MiB, which passes the 5 MiB
            // limit once and rolls exactly one file.
            for (var i = 0; i < 5 * 16 + 4; i++)
            {
                Logger.Info(line);
            }

            LoggerInitializer.CloseAndFlush();

            // The rolled file keeps its original name in the archive folder and still starts with
            // the first "Started" line, while a differently named file takes its place.
            var archived = Assert.Single(Directory.GetFiles(Archives));
            Assert.Equal(name, Path.GetFileName(archived));
            Assert.Contains("[INF] Started", File.ReadLines(archived).First());
            // The archive holds at least 5 MiB and at most two lines more, allowing for the line
            // that crosses the limit.
            Assert.InRange(new FileInfo(archived).Length, 5 * 1024 * 1024, 5 * 1024 * 1024 + 2 * line.Length);
            Assert.NotEqual(name, Path.GetFileName(Directory.GetFiles(_folder).Single()));
        }

        [Fact]
        public void InitializeLeavesOnlyTheNewestArchive()
        {
            var prefix = Path.GetFileNameWithoutExtension(LogOneLine("Started"));
            Directory.CreateDirectory(Archives);
            // Writes an archive under the given name with its write time set that many days back,
            // so age comes from the timestamp and not from the name.
            string Archive(string name, int daysAgo)
            {
                var path = Path.Combine(Archives, name);
                File.WriteAllText(path, name);
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddDays(-daysAgo));
                return path;
            }

            Archive(prefix + ".log", 3);
            var newest = Archive(prefix + "_002.log", 1);
            Archive(prefix + "_001.log", 2);
            var other = Archive("other.log", 5);

            LoggerInitializer.Initialize(_folder);
            LoggerInitializer.CloseAndFlush();

            // Of the three archives sharing the current log's prefix, only the most recently
            // written, _002, survives. other.log is the oldest but stays because it does not match
            // the prefix.
            Assert.Equal(new[] {newest, other}.OrderBy(p => p), Directory.GetFiles(Archives).OrderBy(p => p));
        }
    }
}
