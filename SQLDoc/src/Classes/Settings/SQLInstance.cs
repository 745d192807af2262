/*
 * Describes one SQL server connection entry: its name, the two authentication flags, the user
 * name, an optional password with a flag for keeping it, and the server type. It is [Serializable]
 * and offers two formatted text views of itself.
 */
using System;
using SQLManager.Enums;
using StringProtection;

namespace SQLDoc.Classes.Settings
{
    [Serializable]
    public class SQLInstance
    {

        string name;
        bool windowsAuthentication;
        bool sqlServerAuthentication;
        string userName;
        string password;
        bool savePassword;
        EServerType type;

        public SQLInstance() : this(string.Empty) { }
        /// <summary>
        /// With only a name, the entry defaults to SQL Server authentication on and Windows
        /// authentication off. The user name comes from StringDecryptor, the password is empty,
        /// SavePassword is false and the type is EServerType.MSSQL.
        /// </summary>
        public SQLInstance(string Name) : this(Name, false, true, StringDecryptor.DecryptStringUTF8("o4Dy"), string.Empty, false, EServerType.MSSQL) { }
        public SQLInstance(string Name, bool WindowsAuthentication, bool SQLServerAuthentication, string UserName, string Password, bool SavePassword, EServerType type)
        {
            this.Name = Name;
            this.WindowsAuthentication = WindowsAuthentication;
            this.SQLServerAuthentication = SQLServerAuthentication;
            this.UserName = UserName;
            this.Password = Password;
            this.SavePassword = SavePassword;
            this.Type = type;

        }



        public string Name { get { return name; } set { name = value; } }
        public bool WindowsAuthentication { get { return windowsAuthentication; } set { windowsAuthentication = value; } }
        public bool SQLServerAuthentication { get { return sqlServerAuthentication; } set { sqlServerAuthentication = value; } }
        public string UserName { get { return userName; } set { userName = value; } }
        public string Password { get { return password; } set { password = value; } }
        public bool SavePassword { get { return savePassword; } set { savePassword = value; } }
        public EServerType Type { get { return type; } set { type = value; } }
        /// <summary>
        /// Built on each read; Name is upper-cased, so a null Name throws NullReferenceException
        /// here.
        /// </summary>
        public string DisplayName { get { return string.Format(StringDecryptor.DecryptStringUTF8("PUe1el58qMLDAwoEFQfuXXXsomJuVQGriJ4v/FMEd+Q="), Name.ToUpper(), StringDecryptor.DecryptStringUTF8("UoINhyA="), UserName); } }
        public override string ToString()
        {
            // Password and Type are not among the values passed to the format.
            return string.Format(StringDecryptor.DecryptStringUTF8("jPbGt3HW2DKhOdwgDvVQ2ZSdjNVtiE4tIgmIPDnbua4ZGkO9dEjt/y9tuII8IAtK"), Name, WindowsAuthentication, SQLServerAuthentication, UserName, SavePassword);
        }
    }
}
