/*
 * Gives the process one lazily created SQLLogger, whose public Logger field of type Section
 * callers assign and use; Instance builds it on first read.
 */
using System;
using LoggerManager;

namespace SQLDoc.Classes
{
    public class SQLLogger
    {
        #region Public Static Properties
        public static SQLLogger Instance
        {
            get {
                if (_instance == null)
                {
                    lock (_obj)
                    {
                        // Second null check inside the lock keeps two threads that both passed the
                        // outer check from creating two instances.
                        if (_instance == null)
                            _instance = new SQLLogger();
                    }
                }

                return _instance;
            }
        }
        #endregion

        #region Protected Constructor
        protected SQLLogger()
        {
            
        }
        #endregion

        #region Private Static Methods and Variables
        private static volatile SQLLogger _instance;
        private static object _obj = new Object();
        public Section Logger;
        #endregion

    }
}
