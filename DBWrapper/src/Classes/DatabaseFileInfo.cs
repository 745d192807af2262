using System;
using DBTypes.Enums;

namespace DBWrapper.Classes
{
    /// <summary>
    /// Information of a specific database file.
    /// </summary>
    public class DatabaseFileInfo
    {
        #region Attributes
        private String name = String.Empty;

        private String fileName = String.Empty;

        private Int32 groupId;

        private String group = String.Empty;

        private EDatabaseFileType type;

        private Decimal size;

        private DatabaseFileGrowth growth = new DatabaseFileGrowth();

        #endregion

        #region Properties

        /// <summary>
        /// Name of the database file.
        /// </summary>
        /// <remarks>
        /// Logical name of the database file.
        /// </remarks>
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Physical name of the database file.
        /// </summary>
        public String FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Id of the database file group
        /// </summary>
        public Int32 GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// Name of the database file group.
        /// </summary>
        public String Group
        {
            get { return this.group; }
            set { this.group = value; }
        }
        
        /// <summary>
        /// Type of the database file.
        /// </summary>
        public EDatabaseFileType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Size of the file in MB.
        /// </summary>
        public Decimal Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        /// <summary>
        /// Information about its growth properties.
        /// </summary>
        public DatabaseFileGrowth Growth
        {
            get { return this.growth; }
            set { this.growth = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Create a DatabaseFileInfo with empty data.
        /// </summary>
        public DatabaseFileInfo() : this(String.Empty, String.Empty, 0, String.Empty, EDatabaseFileType.Data, 0, new DatabaseFileGrowth())
        {
        }

        /// <summary>
        /// Create a DatabaseFileInfo with especified properties
        /// </summary>
        /// <param name="_name">Name of the database file.</param>
        /// <param name="_fileName">Physical name of the database file.</param>
        /// <param name="_groupId">Id of the database file group</param>
        /// <param name="_group">name of the database file group</param>
        /// <param name="_type">Type of the database file</param>
        /// <param name="_size">Size of the file in MB.</param>
        /// <param name="_growth">Information about its growth properties.</param>
        public DatabaseFileInfo(String _name, String _fileName, Int32 _groupId, String _group, EDatabaseFileType _type, Decimal _size, DatabaseFileGrowth _growth)
        {
            this.name = _name;
            this.fileName = _fileName;
            this.group = _group;
            this.groupId = _groupId;
            this.type = _type;
            this.size = _size;
            this.growth = _growth;
        }

        #endregion
    }
}
