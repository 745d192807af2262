using System;

namespace DBWrapper.Cache
{
    public class MSSQLDescriptionCacheItem
    {
        #region Attributes
        private Int32 id;

        private Int32 subid;

        private Int32 type;

        private String value;

        #endregion

        #region Properties

        /// <summary>
        /// The id reference of the SqlServer object (Ex. a table id)
        /// </summary>
        public Int32 Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// SubId of the SqlServer object (Ex. a column)
        /// </summary>
        public Int32 SubId
        {
            get { return this.subid; }
            set { this.subid = value; }
        }

        /// <summary>
        /// Type of the described element
        /// </summary>
        public Int32 Type
        {
            get { return this.type; }
            set { this.type = value; }
        }


        /// <summary>
        /// Text of the description
        /// </summary>
        public String Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        #endregion

        #region Constructors

        public MSSQLDescriptionCacheItem() : this(0, 0, 0, String.Empty)
        {
        }

        public MSSQLDescriptionCacheItem(Int32 _id, Int32 _subId, Int32 _type, String _value)
        {
            this.Id = _id;
            this.SubId = _subId;
            this.Type = _type;
            this.Value = _value;
        }
        #endregion

    }
}
