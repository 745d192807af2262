using System;

namespace DBWrapper.Cache
{
    /// <summary>
    /// Information about a column
    /// </summary>
    public class MSSQLColumnCacheItem
    {
        #region Attributes

        private Int32 id;

        private Int32 columnid;

        private String name = String.Empty;

        private Int32 size;

        private Int32 defaultObject;

        private String collation = String.Empty;

        private Int32 type;

        private Int32 isNullable;

        private Int32 maxLength;

        private Int32 isOutParam;
        #endregion

        #region Properties

        /// <summary>
        /// Id of the table that contains the column
        /// </summary>
        public Int32 Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Id of the column within the table
        /// </summary>
        public Int32 ColumnId
        {
            get { return this.columnid; }
            set { this.columnid = value; }
        }

        /// <summary>
        /// Name of the column
        /// </summary>
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// The size of the column
        /// </summary>
        public Int32 Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public Int32 DefaultObject
        {
            get { return this.defaultObject; }
            set { this.defaultObject = value; }
        }

        /// <summary>
        /// Column collation
        /// </summary>
        public String Collation
        {
            get { return this.collation; }
            set { this.collation = value; }
        }

        /// <summary>
        /// Unique column type
        /// </summary>
        public Int32 Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Flag value indicating if this column can contain null values
        /// </summary>
        public Int32 IsNullable
        {
            get { return this.isNullable; }
            set { this.isNullable = value; }
        }

        /// <summary>
        /// Size in copy of bytes that the column can manage.
        /// </summary>
        public Int32 MaxLength
        {
            get { return this.maxLength; }
            set { this.maxLength = value; }
        }

        /// <summary>
        /// This column is a out param?
        /// </summary>
        public Int32 IsOutParam
        {
            get { return isOutParam; }
            set { isOutParam = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Create a "sys column cache item" with empty values.
        /// </summary>
        public MSSQLColumnCacheItem() : this(0, 0, String.Empty, 0, 0, String.Empty, 0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Create a cache item with parameters
        /// </summary>
        public MSSQLColumnCacheItem(Int32 _id, Int32 _columnId, String _name, Int32 _size, Int32 _defaultObject, String _collation, Int32 _type, Int32 _isNullable, Int32 _maxLength, Int32 _isoutparam)
        {
            this.Id = _id;
            this.ColumnId = _columnId;
            this.Name = _name;
            this.Size = _size;
            this.DefaultObject = _defaultObject;
            this.Collation = _collation;
            this.Type = _type;
            this.IsNullable = _isNullable;
            this.MaxLength = _maxLength;
            this.IsOutParam = _isoutparam;
        } 
        #endregion
    }
}
