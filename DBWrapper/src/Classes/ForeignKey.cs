/*
 * Describes one foreign key: its own table and column, the table and column it points to, ids for
 * those, and a description. Shorter constructors chain to the full one with zeros and empty
 * strings. The constructor taking an MSSQLSysObjectCacheItem copies only its Id and Name, so every
 * table and column detail must be filled in separately.
 */
using DBWrapper.Cache;

namespace DBWrapper.Classes
{
	public class ForeignKey
	{
		public int Id
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Table
		{
			get;
			set;
		}

		public string Column
		{
			get;
			set;
		}

		public int ColumnId
		{
			get;
			set;
		}

		public string ConnectedTable
		{
			get;
			set;
		}

		public int ConnectedTableId
		{
			get;
			set;
		}

		public string ConnectedColumn
		{
			get;
			set;
		}

		public int ConnectedColumnId
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public ForeignKey() : this(0, string.Empty)
		{
		}

		public ForeignKey(MSSQLSysObjectCacheItem so) : this(so.Id, so.Name)
		{
		}

		public ForeignKey(int _id, string _name) : this(_id, _name, string.Empty, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty)
		{
		}

		/// <summary>
		/// Column comes before table in this parameter list, the reverse of the property order, so
		/// positional callers must keep that order.
		/// </summary>
		public ForeignKey(int _id, string _name, string _column, string _table, int _columnId, string _connectedTable, int _connectedTableId, string _connectedColumn, int _connectedColumnId, string _description)
		{
			this.Id = _id;
			this.Name = _name;
			this.Column = _column;
			this.Table = _table;
			this.ColumnId = _columnId;
			this.ConnectedTable = _connectedTable;
			this.ConnectedTableId = _connectedTableId;
			this.ConnectedColumn = _connectedColumn;
			this.ConnectedColumnId = _connectedColumnId;
			this.Description = _description;
		}
	}
}
