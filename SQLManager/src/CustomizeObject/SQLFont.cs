using System;
using System.Globalization;

namespace SQLManager.CustomizeObject
{
    /// <summary>
    /// A font of a document style
    /// </summary>
    [Serializable]
    public class SQLFont
    {
        public SQLFont() : this("Arial", 10, false, false) { }

        public SQLFont(string family, double size, bool bold, bool italic)
        {
            Family = family;
            Size = size;
            Bold = bold;
            Italic = italic;
        }

        public string Family { get; set; }
        /// <summary>
        /// Size in points
        /// </summary>
        public double Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }

        /// <summary>
        /// The font as the CSS font shorthand writes it: [italic] [bold] size family
        /// </summary>
        public string HTMLValue
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}pt {3}", Italic ? "italic " : string.Empty, Bold ? "bold " : string.Empty, Size, Family); }
        }
    }
}
