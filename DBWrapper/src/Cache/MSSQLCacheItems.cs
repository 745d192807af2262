/*
 * Defines ten mutable value holders. Each is a set of public properties over private backing
 * fields with no validation, plus a parameterless constructor and a constructor taking every
 * value. The parameterless constructor of each chains to the full constructor with 0,
 * string.Empty, false or DateTime.MinValue, so a default-built item has no null strings until a
 * caller sets one. No type here refers to another; any link between items exists only as matching
 * integer ids or names that callers compare, such as the table and column ids in the foreign key
 * item. Getters and setters only read and write their field, so any rule on ranges or consistency
 * belongs to whoever fills these items.
 */
using System;

namespace DBWrapper.Cache
{
    /// <summary>
    /// Holds one index's id, name, owning table and three flags. The table is kept as a string
    /// name, unlike MSSQLEasyIndexCacheItem, which keys its table by a long id.
    /// </summary>
    public class MSSQLColumnIndexCacheItem
    {
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        private bool _isClustered;
        public bool IsClustered
        {
            get
            {
                return this._isClustered;
            }
            set
            {
                this._isClustered = value;
            }
        }
        
        private bool _isPrimary;
        public bool IsPrimary
        {
            get
            {
                return this._isPrimary;
            }
            set
            {
                this._isPrimary = value;
            }
        }
        
        /// <summary>
        /// The Name and Table setters accept null without complaint; only the parameterless
        /// constructor guarantees empty strings instead.
        /// </summary>
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        private bool _isUnique;
        public bool IsUnique
        {
            get
            {
                return this._isUnique;
            }
            set
            {
                this._isUnique = value;
            }
        }
        
        private string _table;
        public string Table
        {
            get
            {
                return this._table;
            }
            set
            {
                this._table = value;
            }
        }
        
        /// <summary>
        /// Defaults give Id 0, empty Name and Table, and all three flags false, so a default item
        /// cannot be told apart from one built explicitly with those same values.
        /// </summary>
        public MSSQLColumnIndexCacheItem() : this(0, string.Empty, string.Empty, false, false, false)
        {
        }
        
        /// <summary>
        /// Parameter order is id, name, table, then clustered, primary, unique, which differs from
        /// the property declaration order. The three flags are independent, so nothing here stops
        /// IsPrimary being true while IsUnique is false.
        /// </summary>
        public MSSQLColumnIndexCacheItem(int _id, string _name, string _table, bool _isClustered, bool _isPrimary, bool _isUnique)
        {
            this.Id = _id;
            this.Name = _name;
            this.Table = _table;
            this.IsClustered = _isClustered;
            this.IsPrimary = _isPrimary;
            this.IsUnique = _isUnique;
        }
    }
    
    /// <summary>
    /// Holds three separate integers (Id, Indid, Colid) that callers can match against ids held in
    /// other items, plus a name and a group id.
    /// </summary>
    public class MSSQLColumnIndexKeyCacheItem
    {
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        private int _indid;
        public int Indid
        {
            get
            {
                return this._indid;
            }
            set
            {
                this._indid = value;
            }
        }
        
        private int _colid;
        public int Colid
        {
            get
            {
                return this._colid;
            }
            set
            {
                this._colid = value;
            }
        }
        
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        private int _groupId;
        public int GroupId
        {
            get
            {
                return this._groupId;
            }
            set
            {
                this._groupId = value;
            }
        }
        
        /// <summary>
        /// All four integers default to 0 and Name to string.Empty.
        /// </summary>
        public MSSQLColumnIndexKeyCacheItem() : this(0, 0, 0, string.Empty, 0)
        {
        }
        
        /// <summary>
        /// The three leading parameters are all int, so swapping id, indid and colid at a call site
        /// compiles silently and stores the values under the wrong properties.
        /// </summary>
        public MSSQLColumnIndexKeyCacheItem(int _id, int _indid, int _colid, string _name, int _groupId)
        {
            this.Id = _id;
            this.Indid = _indid;
            this.Colid = _colid;
            this.Name = _name;
            this.GroupId = _groupId;
        }
    }
    
    /// <summary>
    /// Holds the widest set of values in this file: identity, name, type text, parent and owner
    /// ids, a schema name, eight integer flags and two timestamps.
    /// </summary>
    public class MSSQLSysObjectCacheItem
    {
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        private string _type;
        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        private int _parentObject;
        public int ParentObject
        {
            get
            {
                return this._parentObject;
            }
            set
            {
                this._parentObject = value;
            }
        }
        
        private int _ownerId;
        public int OwnerId
        {
            get
            {
                return this._ownerId;
            }
            set
            {
                this._ownerId = value;
            }
        }
        
        private string _schema;
        public string Schema
        {
            get
            {
                return this._schema;
            }
            set
            {
                this._schema = value;
            }
        }
        
        /// <summary>
        /// The trigger, setting and user-table flags are int rather than bool, so they keep
        /// whatever integer a caller supplies. Code reading them must compare against a value
        /// instead of using them directly as conditions.
        /// </summary>
        private int _isUpdateTrigger;
        public int IsUpdateTrigger
        {
            get
            {
                return this._isUpdateTrigger;
            }
            set
            {
                this._isUpdateTrigger = value;
            }
        }
        
        private int _isDeleteTrigger;
        public int IsDeleteTrigger
        {
            get
            {
                return this._isDeleteTrigger;
            }
            set
            {
                this._isDeleteTrigger = value;
            }
        }
        
        private int _isInsertTrigger;
        public int IsInsertTrigger
        {
            get
            {
                return this._isInsertTrigger;
            }
            set
            {
                this._isInsertTrigger = value;
            }
        }
        
        private int _isAfterTrigger;
        public int IsAfterTrigger
        {
            get
            {
                return this._isAfterTrigger;
            }
            set
            {
                this._isAfterTrigger = value;
            }
        }
        
        private int _isInsteadOfTrigger;
        public int IsInsteadOfTrigger
        {
            get
            {
                return this._isInsteadOfTrigger;
            }
            set
            {
                this._isInsteadOfTrigger = value;
            }
        }
        
        private int _quotedIdentOn;
        public int QuotedIdentOn
        {
            get
            {
                return this._quotedIdentOn;
            }
            set
            {
                this._quotedIdentOn = value;
            }
        }
        
        private int _ansiNullsOn;
        public int AnsiNullsOn
        {
            get
            {
                return this._ansiNullsOn;
            }
            set
            {
                this._ansiNullsOn = value;
            }
        }
        
        private int _isUserTable;
        public int IsUserTable
        {
            get
            {
                return this._isUserTable;
            }
            set
            {
                this._isUserTable = value;
            }
        }
        
        /// <summary>
        /// CreateDate and ModifyDate default to DateTime.MinValue, so an item whose dates were
        /// never filled carries that value rather than a real time.
        /// </summary>
        private DateTime _createDate;
        public DateTime CreateDate
        {
            get
            {
                return this._createDate;
            }
            set
            {
                this._createDate = value;
            }
        }
        
        private DateTime _modifyDate;
        public DateTime ModifyDate
        {
            get
            {
                return this._modifyDate;
            }
            set
            {
                this._modifyDate = value;
            }
        }
        
        /// <summary>
        /// Passes sixteen arguments to the full constructor: every int is 0, every string is empty
        /// and both dates are DateTime.MinValue.
        /// </summary>
        public MSSQLSysObjectCacheItem() : this(0, string.Empty, string.Empty, 0, 0, string.Empty, 0, 0, 0, 0, 0, 0, 0, 0, DateTime.MinValue, DateTime.MinValue)
        {
        }
        
        /// <summary>
        /// The parameter list puts IsAfterTrigger before IsInsteadOfTrigger, while the body sets
        /// them in the opposite order. Because each setter only stores its value, the body order
        /// has no effect, but callers must follow the parameter list. For example, passing 1 as the
        /// tenth argument and 0 as the eleventh gives IsAfterTrigger 1 and IsInsteadOfTrigger 0.
        /// </summary>
        public MSSQLSysObjectCacheItem(int _id, string _name, string _type, int _parentObject, int _ownerId, string _schema, int _isUpdateTrigger, int _isDeleteTrigger, int _isInsertTrigger, int _isAfterTrigger, int _isInsteadOfTrigger, int _quotedIdentOn, int _ansiNullsOn, int _isUserTable, DateTime _createDate, DateTime _modifyDate)
        {
            this.Id = _id;
            this.Name = _name;
            this.Type = _type;
            this.ParentObject = _parentObject;
            this.OwnerId = _ownerId;
            this.Schema = _schema;
            this.IsUpdateTrigger = _isUpdateTrigger;
            this.IsDeleteTrigger = _isDeleteTrigger;
            this.IsInsertTrigger = _isInsertTrigger;
            this.IsInsteadOfTrigger = _isInsteadOfTrigger;
            this.IsAfterTrigger = _isAfterTrigger;
            this.QuotedIdentOn = _quotedIdentOn;
            this.AnsiNullsOn = _ansiNullsOn;
            this.IsUserTable = _isUserTable;
            this.CreateDate = _createDate;
            this.ModifyDate = _modifyDate;
        }
    }
    
    /// <summary>
    /// Holds a type id, name and collation string; after the parameterless constructor, Collation
    /// is string.Empty rather than null.
    /// </summary>
    public class MSSQLSysTypeCacheItem
    {
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        private string _collation;
        public string Collation
        {
            get
            {
                return this._collation;
            }
            set
            {
                this._collation = value;
            }
        }
        
        public MSSQLSysTypeCacheItem() : this(0, string.Empty, string.Empty)
        {
        }
        
        public MSSQLSysTypeCacheItem(int _id, string _name, string _collation)
        {
            this.Id = _id;
            this.Name = _name;
            this.Collation = _collation;
        }
    }
    
    /// <summary>
    /// The only item with no integer id. Its four strings tie a table owner and table name to a
    /// full-text index name and catalog name, so any lookup over these items must match by string.
    /// </summary>
    public class MSSQLFullTextCacheItem
    {
        private string _tableOwner;
        public string TableOwner
        {
            get
            {
                return this._tableOwner;
            }
            set
            {
                this._tableOwner = value;
            }
        }
        
        private string _tableName;
        public string TableName
        {
            get
            {
                return this._tableName;
            }
            set
            {
                this._tableName = value;
            }
        }
        
        private string _fullTextIndexName;
        public string FullTextIndexName
        {
            get
            {
                return this._fullTextIndexName;
            }
            set
            {
                this._fullTextIndexName = value;
            }
        }
        
        private string _fullTextCatalogName;
        public string FullTextCatalogName
        {
            get
            {
                return this._fullTextCatalogName;
            }
            set
            {
                this._fullTextCatalogName = value;
            }
        }
        
        /// <summary>
        /// All four strings default to string.Empty.
        /// </summary>
        public MSSQLFullTextCacheItem() : this(string.Empty, string.Empty, string.Empty, string.Empty)
        {
        }
        
        public MSSQLFullTextCacheItem(string _tableOwner, string _tableName, string _fullTextIndexName, string _fullTextCatalogName)
        {
            this.TableOwner = _tableOwner;
            this.TableName = _tableName;
            this.FullTextIndexName = _fullTextIndexName;
            this.FullTextCatalogName = _fullTextCatalogName;
        }
    }
    
    /// <summary>
    /// Pairs an id and name with a row count stored as long, so counts above int.MaxValue
    /// (2147483647) fit without overflow.
    /// </summary>
    public class MSSQLRowsCountCacheItem
    {
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        private long _rowsCount;
        public long RowsCount
        {
            get
            {
                return this._rowsCount;
            }
            set
            {
                this._rowsCount = value;
            }
        }
        
        /// <summary>
        /// The literal 0 passed for the long count is widened implicitly from int.
        /// </summary>
        public MSSQLRowsCountCacheItem() : this(0, string.Empty, 0)
        {
        }
        
        public MSSQLRowsCountCacheItem(int _id, string _name, long _rowsCount)
        {
            this.Id = _id;
            this.Name = _name;
            this.RowsCount = _rowsCount;
        }
    }
    
    /// <summary>
    /// Stores the owner twice, as the integer Owner and the string OwnerName. Nothing keeps the two
    /// in step, so setting one leaves the other unchanged.
    /// </summary>
    public class MSSQLSchemaCacheItem
    {
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        private int _owner;
        public int Owner
        {
            get
            {
                return this._owner;
            }
            set
            {
                this._owner = value;
            }
        }
        
        private string _ownerName;
        public string OwnerName
        {
            get
            {
                return this._ownerName;
            }
            set
            {
                this._ownerName = value;
            }
        }
        
        public MSSQLSchemaCacheItem() : this(0, string.Empty, 0, string.Empty)
        {
        }
        
        public MSSQLSchemaCacheItem(int _id, string _name, int _owner, string _ownerName)
        {
            this.Id = _id;
            this.Name = _name;
            this.Owner = _owner;
            this.OwnerName = _ownerName;
        }
    }
    
    /// <summary>
    /// Links a parent table and column to a referenced table and column through four integer ids,
    /// plus its own Id. Unlike the other items, its backing fields are all declared together ahead
    /// of the properties.
    /// </summary>
    public class MSSQLForeignKeyConstraintCacheItem
    {
        private int _id;
        private int _parentTableId;
        private int _referenceTableId;
        private int _parentColumnId;
        private int _referenceColumnId;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        public int ParentTableId
        {
            get
            {
                return this._parentTableId;
            }
            set
            {
                this._parentTableId = value;
            }
        }
        
        public int ParentColumnId
        {
            get
            {
                return this._parentColumnId;
            }
            set
            {
                this._parentColumnId = value;
            }
        }
        
        public int ReferenceTableId
        {
            get
            {
                return this._referenceTableId;
            }
            set
            {
                this._referenceTableId = value;
            }
        }
        
        public int ReferenceColumnId
        {
            get
            {
                return this._referenceColumnId;
            }
            set
            {
                this._referenceColumnId = value;
            }
        }
        
        public MSSQLForeignKeyConstraintCacheItem() : this(0, 0, 0, 0, 0)
        {
        }
        
        /// <summary>
        /// Parameter order is id, parent table, reference table, parent column, reference column,
        /// whereas the properties and the assignments run parent table, parent column, reference
        /// table, reference column. All five are int, so a call that follows the property order
        /// compiles and stores the wrong ids. For example, new
        /// MSSQLForeignKeyConstraintCacheItem(7, 1, 2, 3, 4) gives ParentTableId 1,
        /// ReferenceTableId 2, ParentColumnId 3 and ReferenceColumnId 4.
        /// </summary>
        public MSSQLForeignKeyConstraintCacheItem(int _id, int _parentTableId, int _referenceTableId, int _parentColumnId, int _referenceColumnId)
        {
            this.Id = _id;
            this.ParentTableId = _parentTableId;
            this.ParentColumnId = _parentColumnId;
            this.ReferenceTableId = _referenceTableId;
            this.ReferenceColumnId = _referenceColumnId;
        }
    }
    
    /// <summary>
    /// Ties an object id to a file group by both the group's integer id and its name. The two are
    /// stored independently and are not checked against each other.
    /// </summary>
    public class MSSQLFileGroupToObjectCacheItem
    {
        private int _objectId;
        public int ObjectId
        {
            get
            {
                return this._objectId;
            }
            set
            {
                this._objectId = value;
            }
        }
        
        private int _fileGroupId;
        public int FileGroupId
        {
            get
            {
                return this._fileGroupId;
            }
            set
            {
                this._fileGroupId = value;
            }
        }
        
        private string _fileGroupName;
        public string FileGroupName
        {
            get
            {
                return this._fileGroupName;
            }
            set
            {
                this._fileGroupName = value;
            }
        }
        
        public MSSQLFileGroupToObjectCacheItem() : this(0, 0, string.Empty)
        {
        }
        
        public MSSQLFileGroupToObjectCacheItem(int _objectId, int _fileGroupId, string _fileGroupName)
        {
            this.ObjectId = _objectId;
            this.FileGroupId = _fileGroupId;
            this.FileGroupName = _fileGroupName;
        }
    }
    
    /// <summary>
    /// Holds an index name, a single Column string, a long table id and the same three flags as
    /// MSSQLColumnIndexCacheItem, with its own integer Id.
    /// </summary>
    public class MSSQLEasyIndexCacheItem
    {
        private int _id;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        /// <summary>
        /// TableId is long while every other id in this file is int, so assigning it to an int
        /// needs an explicit cast.
        /// </summary>
        private long _tableId;
        public long TableId
        {
            get
            {
                return this._tableId;
            }
            set
            {
                this._tableId = value;
            }
        }
        
        private string _indexName;
        public string IndexName
        {
            get
            {
                return this._indexName;
            }
            set
            {
                this._indexName = value;
            }
        }
        
        private string _column;
        public string Column
        {
            get
            {
                return this._column;
            }
            set
            {
                this._column = value;
            }
        }
        
        private bool _isPrimary;
        public bool IsPrimary
        {
            get
            {
                return this._isPrimary;
            }
            set
            {
                this._isPrimary = value;
            }
        }
        
        private bool _isClustered;
        public bool IsClustered
        {
            get
            {
                return this._isClustered;
            }
            set
            {
                this._isClustered = value;
            }
        }
        
        private bool _isUnique;
        public bool IsUnique
        {
            get
            {
                return this._isUnique;
            }
            set
            {
                this._isUnique = value;
            }
        }
        
        /// <summary>
        /// The 0 for TableId comes fourth, after the two empty strings, matching the constructor's
        /// parameter order rather than the order of the properties.
        /// </summary>
        public MSSQLEasyIndexCacheItem() : this(0, string.Empty, string.Empty, 0, false, false, false)
        {
        }
        
        /// <summary>
        /// Parameter order is id, index name, column, table id, then primary, clustered, unique.
        /// For example, new MSSQLEasyIndexCacheItem(5, "a", "b", 10L, true, false, true) gives
        /// IsPrimary true, IsClustered false and IsUnique true.
        /// </summary>
        public MSSQLEasyIndexCacheItem(int _id, string _indexName, string _column, long _tableId, bool _isPrimary, bool _isclustered, bool _isUnique)
        {
            this.Id = _id;
            this.IndexName = _indexName;
            this.Column = _column;
            this.TableId = _tableId;
            this.IsPrimary = _isPrimary;
            this.IsClustered = _isclustered;
            this.IsUnique = _isUnique;
        }
    }
}
