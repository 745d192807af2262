using System;

namespace DBWrapper.Cache
{
    public class MSSQLSysCommentCacheItem
    {
        #region Attributes
        private Int32 id;

        private String text = String.Empty;

        private Int32 columnId;

        #endregion

        #region Properties
        /// <summary>
        /// Id of the object (table)
        /// </summary>
        public Int32 Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Text contains the database object definition.
        /// </summary>
        public String Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Unique id of each column of each SqlServer object (table)
        /// </summary>
        public Int32 ColumnId
        {
            get { return this.columnId; }
            set { this.columnId = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create SysComment with empty data
        /// </summary>
        public MSSQLSysCommentCacheItem() : this(0, String.Empty, 0)
        {
        }

        /// <summary>
        /// Create SysComment with parameters
        /// </summary>
        public MSSQLSysCommentCacheItem(Int32 _id, String _text, Int32 _columnId)
        {
            this.Id = _id;
            this.Text = _text;
            this.ColumnId = _columnId;
        }
        #endregion

    }
}
