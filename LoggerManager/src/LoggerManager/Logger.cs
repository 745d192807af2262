/*
 * Static entry point that holds the process-wide log directory and write mode and hands out
 * Section objects. The static constructor sets the mode to TraceAndFile and the directory to a
 * LOGS folder under the application base directory before any member is used. SetLoggerDirectory
 * and SetWriteMode change these later. The one-shot Write overloads each create a default section,
 * clear it, write once and dispose it. FormatMessage and WriteTrace are internal helpers that
 * sections and blocks use to shape text and send it to System.Diagnostics.Trace.
 */
using LoggerManager.enums;
using System;
using System.Diagnostics;
using System.IO;
using static StringProtection.StringDecoder;

namespace LoggerManager
{
    /// <summary>
    /// Logger has a directory to work in
    /// Sections under it for every separate logging session (not in disposing but in application dommain)
    /// Blocks under sections for every separate entry
    /// </summary>
    public static class Logger
    {
        #region Constructor
        static Logger()
        {
            WriteMode = eWriteModes.TraceAndFile;
            SetLoggerDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"LOGS"));
        }
        #endregion

        #region Properties
        public static eWriteModes WriteMode
        {
            get;
            private set;
        }

        /// <summary>
        /// Section.FullPath combines this with the section name, so each section gets its own
        /// subfolder.
        /// </summary>
        public static string Directory
        {
            get;
            private set;
        }
        #endregion

        #region Methods
        public static void SetLoggerDirectory(string Path)
        {
            SetLoggerDirectoryPrivate(Path);
        }

        public static void SetWriteMode(eWriteModes writeMode)
        {
            WriteMode = writeMode;
        }

        /// <summary>
        /// Defaults are LongFormat, PerDay and a page length of 100. The mode is whatever
        /// Logger.WriteMode holds at the moment of the call.
        /// </summary>
        public static Section CreateSection(string Name)
        {
            //defaults
            return CreateSectionPrivate(Name, eWriteFormats.LongFormat, eFileInterval.PerDay, WriteMode, 100);
        }

        /// <summary>
        /// The WriteMode parameter shadows the static property, so the argument is the value that
        /// reaches the section.
        /// </summary>
        public static Section CreateSection(string Name, eWriteFormats WriteFormat, eFileInterval FileInterval, eWriteModes WriteMode, int PageLength)
        {
            return CreateSectionPrivate(Name, WriteFormat, FileInterval, WriteMode, PageLength);
        }
        #endregion


        #region Private Methods
        private static void SetLoggerDirectoryPrivate(string Path)
        {
            // A null or empty path is ignored and the previous directory stays. For example,
            // SetLoggerDirectory("") leaves the LOGS default in place.
            if (string.IsNullOrEmpty(Path))
                return;

            Directory = Path;
        }

        private static Section CreateSectionPrivate(string Name, eWriteFormats WriteFormat, eFileInterval FileInterval, eWriteModes WriteMode, int PageLength)
        {
            return Section.Create(Name, WriteFormat, FileInterval, WriteMode, PageLength);
        }

        /// <summary>
        /// A new section is created for every call. Clear runs with its default HistoryDeep of 30
        /// before the single write, and disposing the section saves its messages.
        /// </summary>
        public static void Write(string Section, string Message)
        {
            using (Section section = CreateSection(Section))
            {
                section.Clear();
                section.Write(Message);
            }
        }

        public static void Write(string Section, Exception Exception)
        {
            using (Section section = CreateSection(Section))
            {
                section.Clear();
                section.Write(Exception);
            }
        }

        public static void Write(string Section, string Message, Exception Exception)
        {
            using (Section section = CreateSection(Section))
            {
                section.Clear();
                section.Write(Message, Exception);
            }
        }

        /// <summary>
        /// ShortFormat passes only the message as {0}. LongFormat passes DateTime.Now as {0} and
        /// the message as {1}. UnFormat and any undefined enum value return the message unchanged.
        /// Both format strings are decoded on every call.
        /// </summary>
        internal static string FormatMessage(string Message, eWriteFormats WriteFormat)
        {
            string formatStringShort = DecryptStringUTF8(@"v9xGDOT95WT8WE9Y");
            string formatStringLong = DecryptStringUTF8(@"XFtzX8b76eDn9WaYvWLu4nbi4qdv9Z7eF9Yz8Hffc");
            string retVal = string.Empty;

            switch (WriteFormat)
            {
                case eWriteFormats.ShortFormat:
                    retVal = string.Format(formatStringShort, Message);
                    break;

                case eWriteFormats.LongFormat:
                    retVal = string.Format(formatStringLong, DateTime.Now, Message);
                    break;

                default:
                    retVal = Message;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Uses the global Logger.WriteMode, not a section's own mode. Only TraceOnly and
        /// TraceAndFile emit a line; FileOnly and None drop it. The format receives Name as {0} and
        /// Message as {1}.
        /// </summary>
        internal static void WriteTrace(string Name, string Message)
        {
            switch (WriteMode)
            {
                case eWriteModes.TraceOnly:
                case eWriteModes.TraceAndFile:
                    Trace.WriteLine(string.Format(DecryptStringUTF8(@"v9LECUVRRJXEwFfO4q9m8OSDsfL5qvczzu1uStb"), Name, Message));
                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
