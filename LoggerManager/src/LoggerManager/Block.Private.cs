/*
 * Buffers a block's log messages in memory and writes them out together. WritePrivate formats each
 * message, traces it at once and adds it to messages under locker. SaveMessages later appends the
 * whole buffer through Section.AppendLines, which takes the shared file lock, and then empties it.
 */
using System;
using LoggerManager.enums;

namespace LoggerManager
{
    public partial class Block
    {
        #region Private Methods
        private void WritePrivate(string Message, Exception Exception)
        {
            // An exception is appended after a line break in its full string form, so its stack
            // trace reaches the log.
            string message = Logger.FormatMessage(Exception == null ? Message : Message + Environment.NewLine + Exception, WriteFormat);
            TraceMessage(message);

            lock (locker)
                messages.Add(message);
        }

        /// <summary>
        /// Writes the block, its separator first, into the section's file when the logger writes files.
        /// </summary>
        private void SaveMessages()
        {
            lock (locker)
            {
                // In the other write modes the buffer is still cleared, so those messages exist
                // only as traces.
                if (Logger.WriteMode == eWriteModes.FileOnly || Logger.WriteMode == eWriteModes.TraceAndFile)
                    Section.AppendLines(FullPath, messages);
                messages.Clear();
            }
        }
        #endregion
    }
}
