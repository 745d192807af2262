using DBWrapper.Cache;

namespace DBWrapper.Classes
{
	/// <summary>
	/// A default created with CREATE DEFAULT and bound to columns or types
	/// </summary>
	public class SQLDefault
	{
		public int Id { get; set; }
		public string Schema { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string SQLScript { get; set; }

		public SQLDefault(MSSQLSysObjectCacheItem so)
		{
			this.Id = so.Id;
			this.Schema = so.Schema;
			this.Name = so.Name;
			this.Description = string.Empty;
			this.SQLScript = string.Empty;
		}
	}
}
