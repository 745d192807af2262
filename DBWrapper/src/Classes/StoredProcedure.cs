/*
 * Describes one stored procedure by id, schema, name, description, script, properties and
 * parameters. Shorter constructors chain to the full one and supply new empty lists and empty
 * strings. The cache-item constructor copies only Id, Schema and Name.
 */
using DBWrapper.Cache;
using System.Collections.Generic;

namespace DBWrapper.Classes
{
	public class StoredProcedure
	{
		public int Id
		{
			get;
			set;
		}

		public string Schema
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public string SQLScript
		{
			get;
			set;
		}

		public List<NameValueItem> Properties
		{
			get;
			set;
		}

		public List<StoredProcedureParameter> Parameters
		{
			get;
			set;
		}

		public string FullName
		{
			get
			{
				// Uses an unbracketed schema.name form, e.g. dbo.LoadOrders, so an empty schema
				// leaves a leading dot.
				return string.Format("{0}.{1}", this.Schema, this.Name);
			}
		}

		public StoredProcedure() : this(0, string.Empty, string.Empty)
		{
		}

		public StoredProcedure(MSSQLSysObjectCacheItem so) : this(so.Id, so.Schema, so.Name)
		{
		}

		public StoredProcedure(int _id, string _schema, string _name) : this(_id, _schema, _name, string.Empty, string.Empty, new List<NameValueItem>(), new List<StoredProcedureParameter>())
		{
		}

		/// <summary>
		/// The passed lists are stored by reference, so changes made through either the caller or
		/// this object are seen by both.
		/// </summary>
		public StoredProcedure(int _id, string _schema, string _name, string _description, string _sqlScript, List<NameValueItem> _properties, List<StoredProcedureParameter> _parameters)
		{
			this.Id = _id;
			this.Schema = _schema;
			this.Name = _name;
			this.Description = _description;
			this.SQLScript = _sqlScript;
			this.Properties = _properties;
			this.Parameters = _parameters;
		}
	}
}
