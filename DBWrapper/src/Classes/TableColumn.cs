/*
 * Describes one table column: id, name, collation, numeric type code and type name, lengths,
 * nullability and default texts. Constructors chain to the full one. The cache-item constructor
 * copies the raw values but leaves TypeName, Description, Default and BoundDefault empty, to be
 * filled later.
 */
using DBWrapper.Cache;
using System;

namespace DBWrapper.Classes
{
	public class TableColumn
	{
		public int ColumnId
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Collation
		{
			get;
			set;
		}

		public string DefaultConstraint
		{
			get;
			set;
		}

		public int Type
		{
			get;
			set;
		}

		public string TypeName
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public int MaxLength
		{
			get;
			set;
		}

		public int Size
		{
			get;
			set;
		}

		public bool IsNullable
		{
			get;
			set;
		}

		public string Default
		{
			get;
			set;
		}

		public string BoundDefault
		{
			get;
			set;
		}

		public TableColumn() : this(0, string.Empty)
		{
		}

		/// <summary>
		/// A column built from id and name alone starts nullable, with type 0 and zero lengths.
		/// </summary>
		public TableColumn(int _columnId, string _name) : this(_columnId, _name, string.Empty, 0, string.Empty, 0, 0, true, string.Empty, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// The cache item's IsNullable is an integer flag. Only the value 1 maps to true; 0 or any
		/// other value gives false.
		/// </summary>
		public TableColumn(MSSQLColumnCacheItem co) : this(co.ColumnId, co.Name, co.Collation, co.Type, string.Empty, co.MaxLength, co.Size, co.IsNullable == 1, string.Empty, string.Empty, string.Empty)
		{
		}

		public TableColumn(int _columnId, string _name, string _collation, int _type, string _typeName, int _maxLength, int _size, bool _isNullable, string _description, string _default, string _boundDefault)
		{
			this.ColumnId = _columnId;
			this.Name = _name;
			this.Collation = _collation;
			// DefaultConstraint has no constructor parameter, so it always starts empty.
			this.DefaultConstraint = string.Empty;
			this.Type = _type;
			this.TypeName = _typeName;
			this.MaxLength = _maxLength;
			this.Size = _size;
			this.IsNullable = _isNullable;
			this.Description = _description;
			this.Default = _default;
			this.BoundDefault = _boundDefault;
		}
	}
}
