using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SQLManager.Classes
{
    public partial class ProjectFile
    {
        /// <summary>
        /// Writes the project as XML; each server's tree is readied for it first
        /// </summary>
        public void Save(string path)
        {
            foreach (var item in Items)
                item.Server.BeforeSerialize();
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(ProjectFile)).Serialize(stream, this);
        }

        /// <summary>
        /// Reads a project written by Save and joins each server's tree again
        /// </summary>
        public static ProjectFile Open(string path)
        {
            ProjectFile project;
            // the serializer writes any character as a reference, so the reader takes them all back
            using (var reader = XmlReader.Create(path, new XmlReaderSettings { CheckCharacters = false }))
                project = (ProjectFile)new XmlSerializer(typeof(ProjectFile)).Deserialize(reader);
            foreach (var item in project.Items)
            {
                item.Server.AfterDeserialize();
                item.Server.InitIncludes();
            }
            return project;
        }
    }
}
