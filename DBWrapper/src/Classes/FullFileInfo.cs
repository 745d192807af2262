using System.Collections.Generic;

namespace DBWrapper.Classes
{
    /// <summary>
    /// A bridge class to get a list of DatabaseFileInfo and a list of FileGroupInfo
    /// </summary>
    public class FullFileInfo
    {
        #region Attributes
        private List<DatabaseFileInfo> files;

        private List<FileGroupInfo> groups;
        #endregion

        #region Properties

        /// <summary>
        /// Persisted information about database files.
        /// </summary>
        public List<DatabaseFileInfo> Files
        {
            get { return this.files; }
            set { this.files = value; }
        }

        /// <summary>
        /// Persisted information about database file groups.
        /// </summary>
        public List<FileGroupInfo> Groups
        {
            get { return this.groups; }
            set { this.groups = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create FullFileInfo with empty data.
        /// </summary>
        public FullFileInfo() : this(new List<DatabaseFileInfo>(), new List<FileGroupInfo>())
        {
        }

        /// <summary>
        /// Create FullFileInfo with especified data.
        /// </summary>
        /// <param name="files">File list</param>
        /// <param name="groups">Group list</param>
        public FullFileInfo(List<DatabaseFileInfo> files, List<FileGroupInfo> groups)
        {
            this.Files = files;
            this.Groups = groups;
        }
        #endregion
    }
}
