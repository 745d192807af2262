// Stand-in for the maker's LanverixBaseLib.Serializator: XML (de)serialization of settings and language files.
using System.IO;
using System.Xml.Serialization;

namespace LanverixBaseLib
{
    public static class Serializator
    {
        public static string Serialize<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
