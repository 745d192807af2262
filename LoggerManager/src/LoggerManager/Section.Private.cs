/*
 * Logs a section's messages to its file in pages and removes old files. WritePrivate always traces
 * and, in the two file modes, buffers the message under messageLocker. SaveMessages appends the
 * buffer once PageLength messages have gathered, or at once when forced. SaveBlock disposes the
 * section's blocks under blocksLocker. Every file append, from this class and from Block, goes
 * through the static AppendLines under FileWriteLocker, and ClearPrivate deletes under the same
 * lock. Appends and deletions therefore never run at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LoggerManager.enums;

namespace LoggerManager
{
    public partial class Section
    {
        #region Constructor
        protected Section(string Name, eWriteFormats WriteFormat, eFileInterval FileInterval, eWriteModes WriteMode, int PageLength)
        {
            this.Name = Name;
            this.WriteFormat = WriteFormat;
            this.FileInterval = FileInterval;
            this.WriteMode = WriteMode;
            this.PageLength = PageLength;
            // Both formats fill their name into {0}.
            separatorFormat = "---------- {0} ----------";
            blockFormat = "========== {0} ==========";
            blocks = new List<Block>();
            // Blocks and messages have separate locks, so disposing blocks does not hold up
            // writing messages.
            blocksLocker = new object();
            messages = new List<string>();
            messageLocker = new object();
        }
        #endregion

        #region Private Methods
        private void WritePrivate(string Message, Exception Exception)
        {
            string message = Logger.FormatMessage(Exception == null ? Message : Message + Environment.NewLine + Exception, WriteFormat);
            TraceMessage(message);

            // Trace-only modes stop here, so nothing is buffered or written to a file.
            if (WriteMode != eWriteModes.FileOnly && WriteMode != eWriteModes.TraceAndFile)
                return;

            lock (messageLocker)
                messages.Add(message);

            // The flush is not forced: with a PageLength of 3, the first two messages wait and the
            // third writes all three. A PageLength of 0 or 1 writes every message at once.
            SaveMessages(false);
        }

        /// <summary>
        /// Writes the kept messages to the section's file once a page is full, or at once when Force is set.
        /// </summary>
        private void SaveMessages(bool Force)
        {
            lock (messageLocker)
            {
                // An empty buffer is never written, even when Force is set.
                if (messages.Count == 0 || (!Force && messages.Count < PageLength))
                    return;

                AppendLines(FullPath, messages);
                messages.Clear();
            }
        }

        private void SaveBlock()
        {
            lock (blocksLocker)
            {
                // The blocks are disposed under blocksLocker and cleared afterwards, so none is
                // disposed twice by a second call.
                foreach (Block block in blocks)
                    block.Dispose();
                blocks.Clear();
            }
        }

        /// <summary>
        /// Deletes the section's files last written more than HistoryDeep days ago.
        /// </summary>
        private void ClearPrivate(int HistoryDeep)
        {
            string loggerPath = Path.Combine(Logger.Directory, Name);
            if (!Directory.Exists(loggerPath))
                return;

            // With a HistoryDeep of 7, files last written before this moment minus seven days are
            // deleted; 0 deletes every file not written in the current instant.
            DateTime limit = DateTime.Now.AddDays(-HistoryDeep);
            lock (FileWriteLocker)
            {
                foreach (string file in Directory.GetFiles(loggerPath))
                    if (File.GetLastWriteTime(file) < limit)
                        File.Delete(file);
            }
        }

        /// <summary>
        /// Static, so all sections and blocks share the one FileWriteLocker, whatever file they
        /// write.
        /// </summary>
        internal static void AppendLines(string FullPath, IEnumerable<string> Lines)
        {
            lock (FileWriteLocker)
                File.AppendAllLines(FullPath, Lines);
        }
        #endregion
    }
}
