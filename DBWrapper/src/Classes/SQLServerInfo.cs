using System.Collections.Generic;

namespace DBWrapper.Classes
{
	/// <summary>
	/// Summary of a server: its name, version and the properties and settings it reports
	/// </summary>
	public class SQLServerInfo
	{
		public string Name { get; set; }
		public string Version { get; set; }
		public List<NameValueItem> Properties { get; set; }
		public List<NameValueItem> Settings { get; set; }
		public List<NameValueItem> AdvancedSettings { get; set; }

		public SQLServerInfo(string _name, string _version, List<NameValueItem> _properties, List<NameValueItem> _settings, List<NameValueItem> _advancedSettings)
		{
			this.Name = _name;
			this.Version = _version;
			this.Properties = _properties;
			this.Settings = _settings;
			this.AdvancedSettings = _advancedSettings;
		}
	}
}
