using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Threading;
using SQLDoc.Classes.Settings;
using SQLManager.Enums;

namespace SQLDoc.Forms
{
    /// <summary>
    /// The servers found on the network and the remembered connections (SettingsManager)
    /// </summary>
    public partial class SQLConnectWindow
    {
        /// <summary>
        /// The password the user typed
        /// </summary>
        public string Password
        {
            get { return pbPassword.Password; }
        }

        void LoadServers()
        {
            IsBusy = true;
            ThreadPool.QueueUserWorkItem(state =>
            {
                var found = new List<string>();
                foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
                {
                    string instance = row["InstanceName"] as string;
                    found.Add(string.IsNullOrEmpty(instance) ? (string)row["ServerName"] : row["ServerName"] + "\\" + instance);
                }
                Dispatcher.Invoke(() =>
                {
                    Servers = found;
                    IsBusy = false;
                });
            });
        }

        /// <summary>
        /// Takes the remembered servers and picks the server the window was opened for, else the last one used.
        /// </summary>
        void LoadLastState()
        {
            SQLConnectSettings settings = SettingsManager.Load<SQLConnectSettings>(SQLConnectSettings.FileName);
            if (settings == null)
            {
                Server = currentServer;
                return;
            }

            UsedServers = settings.UsedServers;
            Servers = settings.Servers;
            string server = string.IsNullOrEmpty(currentServer) ? settings.LastSQLInstance : currentServer;
            SQLInstance usedServer = UsedServers.Find(x => x.Name.ToLower() == server.ToLower());
            if (usedServer != null)
                LoadInstanceUserData(usedServer);
            else
                Server = server;
        }

        /// <summary>
        /// Remembers the server being connected to with its credentials (the password only when asked to).
        /// </summary>
        void SaveState()
        {
            UsedServers.RemoveAll(x => x.Name.ToLower() == Server.ToLower());
            UsedServers.Insert(0, new SQLInstance(Server, WindowsAuthentication, SQLServerAuthentication, UserName, SavePassword ? Password : string.Empty, SavePassword, EServerType.MSSQL));
            SettingsManager.Save(new SQLConnectSettings(UsedServers, Servers, Server), SQLConnectSettings.FileName);
        }
    }
}
