/*
 * Describes a database schema: id, name and owner are copied from a schema cache item, the
 * description is passed in, and the script starts empty.
 */
using DBWrapper.Cache;

namespace DBWrapper.Classes
{
	public class Schema
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Owner { get; set; }
		public string Description { get; set; }
		public string SQLScript { get; set; }

		public Schema(MSSQLSchemaCacheItem so, string _description)
		{
			this.Id = so.Id;
			this.Name = so.Name;
			this.Owner = so.OwnerName;
			this.Description = _description;
			this.SQLScript = string.Empty;
		}
	}
}
