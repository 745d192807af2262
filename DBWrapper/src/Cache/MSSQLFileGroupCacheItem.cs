using System;

namespace DBWrapper.Cache
{
    public class MSSQLFileGroupCacheItem
    {
        #region Attributes
        private Int32 groupId;

        private Boolean isDefault;

        private Boolean isReadonly;

        private String name = String.Empty;
        #endregion 

        #region Properties

        /// <summary>
        /// Unique group id
        /// </summary>
        public Int32 GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// Flag true means that the file group is the database default
        /// </summary>
        public Boolean IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        /// <summary>
        /// Flag true means that the file group is readonly
        /// </summary>
        public Boolean IsReadonly
        {
            get { return isReadonly; }
            set { isReadonly = value; }
        }

        /// <summary>
        /// Name of the file group
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Create a empty cache for filegroup
        /// </summary>
        public MSSQLFileGroupCacheItem() : this(0, false, false, String.Empty)
        {
        }

        /// <summary>
        /// Create a filegroup cache item
        /// </summary>
        /// <param name="_groupId" cref="GroupId" />
        /// <param name="_isDefault" cref="IsDefault" />
        /// <param name="_isReadonly" cref="IsReadonly" />
        /// <param name="_name" cref="Name" />
        public MSSQLFileGroupCacheItem(Int32 _groupId, Boolean _isDefault, Boolean _isReadonly, String _name)
        {
            this.GroupId = _groupId;
            this.IsDefault = _isDefault;
            this.IsReadonly = _isReadonly;
            this.Name = _name;
        } 
        #endregion

    }
}
