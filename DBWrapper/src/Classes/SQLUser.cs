/*
 * Holds one database user's id, name, description and script; the constructor copies its four
 * arguments as given, with no checks or defaults.
 */
namespace DBWrapper.Classes
{
	/// <summary>
	/// A database user
	/// </summary>
	public class SQLUser
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string SQLScript { get; set; }

		public SQLUser(int _id, string _name, string _description, string _sqlScript)
		{
			this.Id = _id;
			this.Name = _name;
			this.Description = _description;
			this.SQLScript = _sqlScript;
		}
	}
}
