using System.Collections.Generic;

namespace DBWrapper.Classes
{
	/// <summary>
	/// A server or database role with the names of its members
	/// </summary>
	public class SQLRole
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string SQLScript { get; set; }
		public List<string> Users { get; set; }

		public SQLRole(int _id, string _name, string _description)
		{
			this.Id = _id;
			this.Name = _name;
			this.Description = _description;
			this.SQLScript = string.Empty;
			this.Users = new List<string>();
		}
	}
}
