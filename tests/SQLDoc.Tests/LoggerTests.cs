/*
 * These tests drive the static Logger through sections that write to a fresh temp folder for each
 * test. xUnit builds a new instance of the class for each test, so the constructor points the
 * shared logger at that test's folder and Dispose deletes the folder. The logger's settings are
 * static, so tests that ran at the same time would overwrite each other's folder and mode; the
 * assembly attribute in TestDirectory.cs turns parallel runs off.
 */
using System;
using System.IO;
using System.Linq;
using LoggerManager;
using LoggerManager.enums;
using Xunit;

namespace SQLDoc.Tests
{
    /// <summary>
    /// The logger's short and long formats, its trace line and its per-minute, hour and day file
    /// names are hidden strings, so these tests write unformatted messages into single files with
    /// trace off.
    /// </summary>
    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test, since xUnit constructs this class again for each test.
        /// </summary>
        private readonly TestDirectory dir = new TestDirectory();

        public LoggerTests()
        {
            // Both settings are static and stay in place until the next test's constructor sets
            // them again.
            Logger.SetLoggerDirectory(dir.Path);
            Logger.SetWriteMode(eWriteModes.FileOnly);
        }

        public void Dispose()
        {
            dir.Dispose();
        }

        /// <summary>
        /// With the default page length of 100, these small tests never fill a page, so a section's
        /// file appears only when the section is disposed.
        /// </summary>
        private static Section CreateSection(string name, eWriteModes mode, int pageLength = 100)
        {
            return Logger.CreateSection(name, eWriteFormats.UnFormat, eFileInterval.SingleFile, mode, pageLength);
        }

        [Fact]
        public void WritesMessagesAndBlocksWithSeparatorsIntoTheSectionFile()
        {
            string path;
            // The path is kept outside the using so the file can be read after disposal writes the
            // page.
            using (var section = CreateSection("App", eWriteModes.FileOnly))
            {
                path = section.FullPath;
                section.Write("started");
                using (var block = section.CreateBlock("Connect"))
                {
                    block.Write("server found");
                    block.Write("failed", new InvalidOperationException("no login"));
                }
                section.Write("done");
            }

            // the block is written when it ends, the section's page when the section ends
            var lines = File.ReadAllLines(path);
            // The block comes first: a blank separator line, a header that contains the block's
            // name, its two messages, then a line holding the exception's message.
            Assert.Equal("", lines[0]);
            Assert.Contains("Connect", lines[1]);
            Assert.Equal("server found", lines[2]);
            Assert.Equal("failed", lines[3]);
            Assert.Contains("no login", lines[4]);
            Assert.Equal(new[] { "started", "done" }, lines.Skip(lines.Length - 2));
            Assert.StartsWith(Path.Combine(dir.Path, "App"), path);
        }

        [Fact]
        public void SavesAPageOnlyWhenItIsFull()
        {
            // With a page of two lines, the first write leaves no file and the second fills the
            // page and saves it.
            using (var section = CreateSection("Paged", eWriteModes.FileOnly, 2))
            {
                section.Write("one");
                Assert.False(File.Exists(section.FullPath));
                section.Write("two");
                Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(section.FullPath));
            }
        }

        [Fact]
        public void WriteModeNoneWritesNoFile()
        {
            string path;
            using (var section = CreateSection("Silent", eWriteModes.None))
            {
                path = section.FullPath;
                section.Write("nothing");
            }
            // In mode None the file does not exist even after the section is disposed.
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void ClearRemovesOnlyFilesOlderThanTheHistory()
        {
            using (var section = CreateSection("Old", eWriteModes.FileOnly))
            {
                string folder = Path.GetDirectoryName(section.FullPath);
                string old = Path.Combine(folder, "old.log");
                string recent = Path.Combine(folder, "recent.log");
                File.WriteAllText(old, "x");
                File.WriteAllText(recent, "x");
                // The two files are 11 and 9 days old, so Clear(10) removes the first and keeps
                // the second.
                File.SetLastWriteTime(old, DateTime.Now.AddDays(-11));
                File.SetLastWriteTime(recent, DateTime.Now.AddDays(-9));

                section.Clear(10);

                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));
            }
        }
    }
}
