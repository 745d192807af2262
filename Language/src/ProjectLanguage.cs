/*
 * Defines the XML shape of a language file: a PLanguage root whose LItems list holds LItem
 * entries, each a VarName and VarValue pair. Save and Read convert a whole file to or from that
 * object graph through an external serializer. Both hold one static lock, so reads and writes made
 * through them from different threads in this process never overlap.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Language
{
    [XmlRoot(ElementName = "LItem")]
    public class ProjectLanguageItem
    {
        private string variableName;
        private string variableValue;

        public ProjectLanguageItem() : this(string.Empty, string.Empty) { }

        public ProjectLanguageItem(string VariableName, string VariableValue)
        {
            this.VariableName = VariableName;
            this.VariableValue = VariableValue;
        }

        /// <summary>
        /// Имя переменной
        /// </summary>
        [XmlElement(ElementName = "VarName")]
        public string VariableName { get => variableName; set => variableName = value; }

        /// <summary>
        /// Значение переменной
        /// </summary>
        [XmlElement(ElementName = "VarValue")]
        public string VariableValue { get => variableValue; set => variableValue = value; }
    }
                                        
    [XmlRoot(ElementName = "PLanguage")]
    public class ProjectLanguage 
    {
        //lock для перестраховки от АВ
        private static object locker = new object();

        public ProjectLanguage()
        {
            // Starts with an empty list so a newly built object can be filled before saving;
            // deserialization may replace it through the setter.
            LanguageItems = new List<ProjectLanguageItem>();
        }

        [XmlArray(ElementName = "LItems")]
        [XmlArrayItem(ElementName= "LItem")]
        public List<ProjectLanguageItem> LanguageItems { get => languageItems; set => languageItems = value; }

        private List<ProjectLanguageItem> languageItems;

        public static void Save(string FilePath, ProjectLanguage Dictionary)
        {
            lock (locker)
            {
                // File.WriteAllText replaces any existing contents at the path, so the whole file
                // is rewritten on each save.
                File.WriteAllText(FilePath, LanverixBaseLib.Serializator.Serialize(Dictionary));
            }
        }

        public static ProjectLanguage Read(string FullPath)
        {
            lock (locker)
            {
                // The whole file is read into memory before it is deserialized, and the lock
                // covers both steps.
                return LanverixBaseLib.Serializator.Deserialize<ProjectLanguage>(File.ReadAllText(FullPath));
            }
        }
    }
}
