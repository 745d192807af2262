using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DBTypes.Enums;

namespace SQLManager.Styles
{
    /// <summary>
    /// The document styles to choose from: the system's default and those the user made
    /// </summary>
    [Serializable]
    public class StyleManager
    {
        public StyleManager()
        {
            Styles = new List<DocumentStyle> { new DocumentStyle() };
        }

        [XmlIgnore]
        public List<DocumentStyle> Styles { get; set; }

        /// <summary>
        /// The styles as written and read: the reader puts them in the place of the default list
        /// </summary>
        public DocumentStyle[] XmlStyles
        {
            get { return Styles.ToArray(); }
            set { Styles = value.ToList(); }
        }

        public DocumentStyle Find(string name)
        {
            return Styles.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A new user style named name, starting as a copy of the default look; null when the name is taken
        /// </summary>
        public DocumentStyle Create(string name)
        {
            if (string.IsNullOrEmpty(name) || Find(name) != null)
                return null;
            var style = new DocumentStyle(name, EStyleType.User);
            Styles.Add(style);
            return style;
        }

        /// <summary>
        /// Puts style in the place of the user style of the same name; system styles stay as they are
        /// </summary>
        public bool Update(DocumentStyle style)
        {
            var old = Find(style.Name);
            if (old == null || old.Type == EStyleType.System)
                return false;
            Styles[Styles.IndexOf(old)] = style;
            style.Type = EStyleType.User;
            return true;
        }

        public bool Delete(string name)
        {
            var style = Find(name);
            return style != null && style.Type == EStyleType.User && Styles.Remove(style);
        }
    }
}
