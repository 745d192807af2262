/*
 * Describes one function by id, schema, name, description, type, script, properties and
 * parameters. All constructors chain to the full one, which takes no type, so Type keeps the
 * default value of EFunctionType unless it is set later. The cache-item constructor copies only
 * Id, Schema and Name.
 */
using DBTypes.Enums;
using DBWrapper.Cache;
using System;
using System.Collections.Generic;

namespace DBWrapper.Classes
{
	public class SQLFunction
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

		public EFunctionType Type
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

		public List<FunctionParameter> Parameters
		{
			get;
			set;
		}

		public string FullName
		{
			get
			{
				// Joins schema and name with a plain dot and no brackets, unlike the table form,
				// e.g. dbo.GetTotal. An empty schema yields a leading dot, as in .GetTotal.
				return string.Format("{0}.{1}", this.Schema, this.Name);
			}
		}

		public SQLFunction() : this(0, string.Empty, string.Empty)
		{
		}

		public SQLFunction(MSSQLSysObjectCacheItem so) : this(so.Id, so.Schema, so.Name)
		{
		}

		public SQLFunction(int _id, string _schema, string _name) : this(_id, _schema, _name, string.Empty, string.Empty, new List<NameValueItem>(), new List<FunctionParameter>())
		{
		}

		public SQLFunction(int _id, string _schema, string _name, string _description, string _sqlScript, List<NameValueItem> _properties, List<FunctionParameter> _parameters)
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
