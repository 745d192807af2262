/*
 * Collects the messages of one named block inside a section and hands them to SaveMessages once,
 * when the block is disposed or finalized. Section.CreateBlock builds blocks through the internal
 * Create factory, passing the section's current file path, its write format and a separator. The
 * constructor seeds the message list with an empty entry and that separator, so both come before
 * any written message. Every Write overload ends in WritePrivate with a message and an optional
 * exception. The disposed flag keeps Dispose from saving twice.
 */
using System;
using System.Collections.Generic;
using LoggerManager.enums;

namespace LoggerManager
{
    /// <summary>
    /// One time writes into a section's file
    /// </summary>
    public partial class Block : IWritable, IDisposable
    {
        #region Members
        private bool disposed = false;
        private string fullPath;
        private string name;
        private string separator;
        private eWriteFormats writeFormat;
        private List<string> messages = new List<string>();
        private object locker = new object();
        #endregion

        #region Constructor
        /// <summary>
        /// Protected, so code outside this class and its subclasses builds blocks through Create.
        /// </summary>
        protected Block(string FullPath, string Name, string Separator, eWriteFormats WriteFormat)
        {
            this.FullPath = FullPath;
            this.Name = Name;
            this.Separator = Separator;
            this.WriteFormat = WriteFormat;
            // The empty entry and the separator are queued ahead of anything passed to Write.
            messages.Add(string.Empty);
            messages.Add(Separator);
        }
        #endregion

        #region Properties
        public string FullPath
        {
            get
            {
                return fullPath;
            }
            private set
            {
                fullPath = value;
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

        public string Separator
        {
            get
            {
                return separator;
            }
            private set
            {
                separator = value;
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
        #endregion

        #region Internal Methods
        public void Write(string Message)
        {
            WritePrivate(Message, null);
        }

        /// <summary>
        /// Not gated by a mode here, because Logger.WriteTrace itself checks Logger.WriteMode.
        /// </summary>
        private void TraceMessage(string Message)
        {
            Logger.WriteTrace(Name, Message);
        }
        #endregion

        #region Methods
        /// <summary>
        /// An exception without text is written with an empty message.
        /// </summary>
        public void Write(Exception Exception)
        {
            Write(string.Empty, Exception);
        }

        public void Write(string Message, Exception Exception)
        {
            WritePrivate(Message, Exception);
        }

        /// <summary>
        /// The flag is set only after SaveMessages returns, so if saving throws, a later call tries
        /// again.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                SaveMessages();
                disposed = true;
            }
        }

        #endregion

        #region Factory
        internal static Block Create(string FullPath, string BlockName, string Separator, eWriteFormats WriteFormat)
        {
            return new Block(FullPath, BlockName, Separator, WriteFormat);
        }
        #endregion

        #region Destructor
        /// <summary>
        /// A block that is never disposed still has its messages passed to SaveMessages when the
        /// garbage collector finalizes it.
        /// </summary>
        ~Block()
        {
            Dispose();
        }
        #endregion
    }
}
