using System.Linq;

namespace DBWrapper.Classes
{
	public class StoredProcedureParameter
	{
		private static readonly string[] sizedTypes = { "char", "varchar", "nchar", "nvarchar", "binary", "varbinary" };

		public int Id { get; set; }
		public string Name { get; set; }
		public string DataType { get; set; }
		/// <summary>
		/// Length in characters or bytes for text and binary types, -1 for max
		/// </summary>
		public int Size { get; set; }
		public string Mode { get; set; }

		/// <summary>
		/// The type as it is written in a script, with its length or precision where it takes one
		/// </summary>
		public string FullDataType
		{
			get
			{
				string type = (DataType ?? string.Empty).ToLower();
				if (sizedTypes.Contains(type))
					return string.Format("{0}({1})", DataType, Size == -1 ? "max" : Size.ToString());
				return DataType;
			}
		}
	}

	public class FunctionParameter : StoredProcedureParameter
	{
	}
}
