using System;

namespace LoggerManager
{
    /// <summary>
    /// Writable entity is a new section for Logger or Block for section for LoggerManager
    /// </summary>
    internal interface IWritable
    {
        void Write(string Message);
        void Write(Exception Exception);
        void Write(string Message, Exception Exception);
    }

    /// <summary>
    /// Clearable entity is a Logger section w/ Path
    /// </summary>
    internal interface IClearable
    {
        void Clear(int HistoryDeep = 30);
    }
}
