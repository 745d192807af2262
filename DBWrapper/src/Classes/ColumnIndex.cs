/*
 * Holds one index entry for a single column, with its name, file group, description and clustered,
 * primary and unique flags. Both constructors leave FileGroup empty, so a caller must set it
 * afterwards.
 */
namespace DBWrapper.Classes
{
	public class ColumnIndex
	{
		public int Id
		{
			get;
			set;
		}

		public bool IsClustered
		{
			get;
			set;
		}

		public bool IsPrimary
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string FileGroup
		{
			get;
			set;
		}

		public string Column
		{
			get;
			set;
		}

		public bool IsUnique
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to id 0, empty strings and all three flags false.
		/// </summary>
		public ColumnIndex() : this(0, string.Empty, string.Empty, string.Empty, false, false, false)
		{
		}

		public ColumnIndex(int _id, string _name, string _column, string _description, bool _isClustered, bool _isPrimary, bool _isUnique)
		{
			this.Id = _id;
			this.Name = _name;
			this.FileGroup = string.Empty;
			this.Column = _column;
			this.Description = _description;
			this.IsClustered = _isClustered;
			this.IsPrimary = _isPrimary;
			this.IsUnique = _isUnique;
		}
	}
}
