/*
 * Holds a database's name, status and description together with lists of file groups, files,
 * properties and options. The two shorter constructors chain down to the two-argument one,
 * defaulting the name to empty and the status to Unknown. The description is not set by any
 * constructor, so it stays null until assigned.
 */
using System;
using System.Collections.Generic;
using DBWrapper.Enums;

namespace DBWrapper.Classes
{
    public class Database
    {
        #region Attributes

        private String name = String.Empty;

        private EDatabaseStatus status;

        private String desc;

        /// <summary>
        /// The four lists are created by their field initialisers, not by the constructors, so
        /// every constructor yields empty, non-null lists; the setters replace the list reference
        /// itself.
        /// </summary>
        private List<FileGroupInfo> fileGroups = new List<FileGroupInfo>();

        private List<DatabaseFileInfo> files = new List<DatabaseFileInfo>();

        private List<NameValueItem> properties = new List<NameValueItem>();

        private List<NameValueItem> options = new List<NameValueItem>();
        #endregion

        #region Properties

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public EDatabaseStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public String Description
        {
            get { return desc; }
            set { desc = value; }
        }

        public List<FileGroupInfo> FileGroups
        {
            get { return fileGroups; }
            set { fileGroups = value; }
        }

        public List<DatabaseFileInfo> Files
        {
            get { return files; }
            set { files = value; }
        }

        public List<NameValueItem> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public List<NameValueItem> Options
        {
            get { return options; }
            set { options = value; }
        }
        #endregion

        #region Constructors

        public Database() : this(String.Empty)
        {
        }

        public Database(String _name) : this(_name, EDatabaseStatus.Unknown)
        {
        }

        public Database(String _name, EDatabaseStatus _status)
        {
            this.name = _name;
            this.status = _status;
        }
        #endregion
    }
}
