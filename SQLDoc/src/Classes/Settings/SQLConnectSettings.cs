/*
 * Holds the state the SQL connection dialog works with: a list of server names, the saved
 * SQLInstance entries and the name of the last instance. The class is marked [Serializable] and
 * also exposes a static FileName string.
 */
using System;
using System.Collections.Generic;
using SQLDoc.Classes.Settings;
using StringProtection;

namespace SQLDoc.Classes.Settings
{
    [Serializable]
    public class SQLConnectSettings
    {
        List<string> servers;
        List<SQLInstance> usedServers;
        string lastSQLInstance;
        /// <summary>
        /// Chains to the full constructor with two new empty lists and an empty string, so an
        /// object made this way starts with no null collections.
        /// </summary>
        public SQLConnectSettings() : this(new List<SQLInstance>(), new List<string>(), string.Empty) { }
        public SQLConnectSettings(List<SQLInstance> UsedServers, List<string> Servers, string LastSQLInstance)
        {
            this.UsedServers = UsedServers;
            this.Servers = Servers;
            this.LastSQLInstance = LastSQLInstance;
        }
        public List<string> Servers { get { return servers; } set { servers = value; } }
        public List<SQLInstance> UsedServers { get { return usedServers; } set { usedServers = value; } }
        public string LastSQLInstance { get { return lastSQLInstance; } set { lastSQLInstance = value; } }
        #region static
        /// <summary>
        /// Recomputed on every access by calling StringDecryptor.DecryptStringUTF8 on a constant;
        /// nothing is cached.
        /// </summary>
        public static string FileName { get { return StringDecryptor.DecryptStringUTF8("W/K/iRY2vzHIr0WCvWEahgP2KlTK1y7cEx+M4n5waxbll8wle1nQogaZaqdhu1gC"); } }
        #endregion
    }
}
