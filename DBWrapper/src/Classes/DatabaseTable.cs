/*
 * Holds one table's description together with lists of its properties, columns, indexes, foreign
 * keys and triggers, plus a script and a file group. Each shorter constructor chains down to the
 * full one and supplies new empty lists and empty strings for anything it does not take. FullName
 * builds a bracketed name from Schema and Name.
 */
using System.Collections.Generic;

namespace DBWrapper.Classes
{
	public class DatabaseTable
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

		public string Schema
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public List<NameValueItem> Properties
		{
			get;
			set;
		}

		public List<TableColumn> Columns
		{
			get;
			set;
		}

		public List<ColumnIndex> Indexes
		{
			get;
			set;
		}

		public List<ForeignKey> ForeignKeys
		{
			get;
			set;
		}

		public List<TableTrigger> Triggers
		{
			get;
			set;
		}

		public string FileGroup
		{
			get;
			set;
		}

		public string SQLScript
		{
			get;
			set;
		}

		public string FullName
		{
			get
			{
				// With no schema only the name is bracketed, e.g. Name "Orders" gives [Orders].
				// With Schema "dbo" it gives [dbo].[Orders].
				if (string.IsNullOrEmpty(this.Schema))
				{
					return string.Format("[{0}]", this.Name);
				}
				return string.Format("[{0}].[{1}]", this.Schema, this.Name);
			}
		}

		public DatabaseTable() : this(string.Empty)
		{
		}

		public DatabaseTable(string _name) : this(_name, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// This keeps the given id, unlike the name-only constructors, which pass id 0. Schema and
		/// description stay empty.
		/// </summary>
		public DatabaseTable(int _id, string _name) : this(_id, _name, string.Empty, string.Empty, new List<NameValueItem>(), new List<TableColumn>(), new List<ColumnIndex>(), new List<ForeignKey>(), new List<TableTrigger>(), string.Empty, string.Empty)
		{
		}

		public DatabaseTable(string _name, string _schema, string _description) : this(0, _name, _schema, _description, new List<NameValueItem>(), new List<TableColumn>(), new List<ColumnIndex>(), new List<ForeignKey>(), new List<TableTrigger>(), string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// The given lists are stored by reference, so the caller and this table share the same
		/// list objects. Note that sqlScript comes before the file group in the parameter order.
		/// </summary>
		public DatabaseTable(int _id, string _name, string _schema, string _description, List<NameValueItem> _properties, List<TableColumn> _columns, List<ColumnIndex> _indexes, List<ForeignKey> _foreignKeys, List<TableTrigger> _triggers, string _sqlScript, string _filGroup)
		{
			this.Id = _id;
			this.Name = _name;
			this.Schema = _schema;
			this.Description = _description;
			this.Properties = _properties;
			this.Columns = _columns;
			this.Indexes = _indexes;
			this.ForeignKeys = _foreignKeys;
			this.Triggers = _triggers;
			this.FileGroup = _filGroup;
			this.SQLScript = _sqlScript;
		}
	}
}
