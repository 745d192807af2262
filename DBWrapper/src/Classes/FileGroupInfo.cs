using System;

namespace DBWrapper.Classes
{
    /// <summary>
    /// Information about a database file group.
    /// </summary>
    public class FileGroupInfo
    {
        #region Attributes

        private Int32 groupId;

        private String name = String.Empty;

        private Int32 filesCount;

        private Decimal groupSize;

        private Boolean isReadOnly;

        private Boolean isDefault;

        #endregion

        #region Properties

        /// <summary>
        /// Id of the database file group
        /// </summary>
        public Int32 GroupId
        {
            get { return this.groupId; }
            set { this.groupId = value; }
        }

        /// <summary>
        /// Name of the file group
        /// </summary>
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Number of files included in this group
        /// </summary>
        public Int32 FilesCount
        {
            get { return this.filesCount; }
            set { this.filesCount = value; }
        }

        /// <summary>
        /// Sum size of the files of this group
        /// </summary>
        public Decimal GroupSize
        {
            get { return this.groupSize; }
            set { this.groupSize = value; }
        }

        /// <summary>
        /// Flag value indicating if the group is read only
        /// </summary>
        public Boolean IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        /// <summary>
        /// Flag value indicating if the group is the database default.
        /// </summary>
        public Boolean IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Create a FileGroupInfo with empty data
        /// </summary>
        public FileGroupInfo() : this(0, String.Empty, 0, 0, false, false)
        {
        }

        /// <summary>
        /// Create a FileGroupInfo with especified data.
        /// </summary>
        /// <param name="_groupId">Id of the group.</param>
        /// <param name="_name">Name of the group.</param>
        /// <param name="_filesCount">Number of files.</param>
        /// <param name="_groupSize">Sum size of the files.</param>
        /// <param name="_isReadOnly">Flag value indicating if the group is read only</param>
        /// <param name="_isDefault">Flag value indicating if the group is the database default.</param>
        public FileGroupInfo(Int32 _groupId, String _name, Int32 _filesCount, Decimal _groupSize, Boolean _isReadOnly, Boolean _isDefault)
        {
            this.groupId = _groupId;
            this.name = _name;
            this.filesCount = _filesCount;
            this.groupSize = _groupSize;
            this.isReadOnly = _isReadOnly;
            this.isDefault = _isDefault;
        }
        #endregion 
    }
}
