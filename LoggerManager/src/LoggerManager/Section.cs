/*
 * A named logging area that writes to a file under Logger.Directory/Name and keeps the blocks
 * created from it. Logger creates sections through Section.Create, and the name, format, interval,
 * mode and page length cannot change afterwards. FullPath is rebuilt on each read: it makes sure
 * the folder exists and derives the file name from the current time according to FileInterval, so
 * under PerDay two reads a day apart give different files. Write overloads end in WritePrivate.
 * CreateBlock registers blocks under blocksLocker, and Dispose saves the section's messages and
 * then its blocks, once.
 */
using System.Collections.Generic;
using System.IO;
using LoggerManager.enums;
using System;
using static StringProtection.StringDecoder;

namespace LoggerManager
{
    /// <summary>
    /// Different usages are identified as sections;
    /// for instance FileManagement can be a different section rather than ExceptionHandler or IO operations.
    /// Required Params:
    /// Name
    /// WriteFormat: How many parameters should be added with the message;
    ///         ShortFormat:  "message",
    ///         LongFormat:  "timestamp message" (default),
    ///         UnFormat: "message"
    /// WriteMode: How the messages should be affected by different modes;
    ///     TraceOnly - Only .Net Trace
    ///     FileOnly - Only File Write
    ///     TraceAndFile - Both ( Default )
    ///     None -  Nothing
    /// FileInterval: How often the filenames should be changed;
    ///     PerMinute - Different name for each minute
    ///     PerHour - Different name for each hour
    ///     PerDay - Different name for each day ( Default )
    ///     SingleFile - Single file named after the section
    /// PageLength
    /// 
    /// Usage:
    /// using( Section myLog = Logger.CreateSection(***) )
    /// {
    ///     myLog.Write(***);
    ///     myLog.Write(***);
    ///     myLog.Write(***);
    ///     myLog.Write(***);
    /// }
    /// </summary>
    public partial class Section : IWritable, IClearable, IDisposable
    {
        #region Members
        private string separatorFormat;
        private string blockFormat;
        private List<Block> blocks;
        private object blocksLocker;
        private List<string> messages;
        private object messageLocker;
        private bool disposed;
        private string name;
        private eWriteFormats writeFormat;
        private eFileInterval fileInterval;
        private eWriteModes writeMode;
        private int pageLength;
        /// <summary>
        /// Static and internal, so every Section in the process shares this one lock object and any
        /// class in the assembly can take it.
        /// </summary>
        internal static object FileWriteLocker = new object();
        #endregion

        #region Internal Methods
        internal static Section Create(string Name, eWriteFormats WriteFormat, eFileInterval FileInterval, eWriteModes WriteMode, int PageLength)
        {
            return new Section(Name, WriteFormat, FileInterval, WriteMode, PageLength);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reading this has a side effect: the section folder is created if it does not exist.
        /// </summary>
        public string FullPath
        {
            get
            {
                string loggerPath = Path.Combine(Logger.Directory, Name);

                // Directory here is System.IO.Directory, not Logger.Directory, because Section has
                // no member of that name.
                if (!Directory.Exists(loggerPath))
                    Directory.CreateDirectory(loggerPath);

                string fileName = string.Empty;

                switch (FileInterval)
                {
                    case eFileInterval.PerMinute:
                        fileName = string.Format(DecryptStringUTF8(@"raEWFuuuf64tV5123e"), DateTime.Now);
                        break;

                    case eFileInterval.PerHour:
                        fileName = string.Format(DecryptStringUTF8(@"raEWFuuuuf"), DateTime.Now);
                        break;

                    case eFileInterval.PerDay:
                        fileName = string.Format(DecryptStringUTF8(@"raEWFuuuuuf64quZ"), DateTime.Now);
                        break;

                    // Covers SingleFile and any undefined enum value; the file is named after the
                    // section.
                    default:
                        fileName = Name;
                        break;
                }

                // ChangeExtension replaces whatever follows the last dot. Under SingleFile, a
                // section named "a.b" therefore gets a file "a" with the new extension, not "a.b".
                fileName = Path.ChangeExtension(fileName, DecryptStringUTF8(@"vbe4E4E4E"));

                return Path.Combine(loggerPath, fileName);
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            private set
            {
                name = value;
            }
        }

        public eWriteFormats WriteFormat
        {
            get
            {
                return writeFormat;
            }
            private set
            {
                writeFormat = value;
            }
        }

        public eFileInterval FileInterval
        {
            get
            {
                return fileInterval;
            }
            private set
            {
                fileInterval = value;
            }
        }

        public eWriteModes WriteMode
        {
            get
            {
                return writeMode;
            }
            private set
            {
                writeMode = value;
            }
        }

        public int PageLength
        {
            get
            {
                return pageLength;
            }
            private set
            {
                pageLength = value;
            }
        }

        /// <summary>
        /// Wraps the live list rather than copying it, so blocks added later show through.
        /// </summary>
        public IEnumerable<Block> Blocks
        {
            get
            {
                return blocks.AsReadOnly();
            }
        }
        #endregion

        #region Methods
        public Block CreateBlock(string BlockName)
        {
            // The separator is separatorFormat applied to the block name.
            return CreateBlock(BlockName, string.Format(separatorFormat, BlockName));
        }

        public Block CreateBlock(string BlockName, string Separator)
        {
            lock (blocksLocker)
            {
                // FullPath is read once here, so the block keeps this file path even after the
                // time interval rolls over. The lock keeps concurrent CreateBlock calls from
                // losing list entries.
                var block = Block.Create(FullPath, BlockName, Separator, WriteFormat);
                blocks.Add(block);
                return block;
            }
        }

        /// <summary>
        /// Writes three lines: blank, then blockFormat applied to the section Name, then blank.
        /// Each goes through Write, so each is formatted separately.
        /// </summary>
        public void WriteSeparator()
        {
            Write(@"");
            Write(string.Format(blockFormat, Name));
            Write(@"");
        }

        /// <summary>
        /// A null array throws when foreach enumerates it.
        /// </summary>
        public void Write(string[] Messages)
        {
            foreach (string message in Messages)
                WritePrivate(message, null);
        }

        public void Write(string Message)
        {
            WritePrivate(Message, null);
        }

        public void Write(string Message, Exception Exception)
        {
            WritePrivate(Message, Exception);
        }

        public void Write(Exception Exception)
        {
            Write(string.Empty, Exception);
        }

        /// <summary>
        /// Checks the global Logger.WriteMode, not this section's WriteMode, and Logger.WriteTrace
        /// checks the same mode again.
        /// </summary>
        private void TraceMessage(string Message)
        {
            switch (Logger.WriteMode)
            {
                case eWriteModes.TraceOnly:
                case eWriteModes.TraceAndFile:
                    Logger.WriteTrace(Name, Message);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The section's own messages are saved before its blocks. The flag is set only after both
        /// calls return.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                SaveMessages(true);
                SaveBlock();
                disposed = true;
            }
        }

        /// <summary>
        /// HistoryDeep defaults to 30 and is passed on unchanged to ClearPrivate.
        /// </summary>
        public void Clear(int HistoryDeep = 30)
        {
            ClearPrivate(HistoryDeep);
        }
        #endregion

        #region Destructor
        /// <summary>
        /// A section that is never disposed is still saved, together with its blocks, when the
        /// garbage collector finalizes it.
        /// </summary>
        ~Section()
        {
            Dispose();
        }
        #endregion
    }
}
