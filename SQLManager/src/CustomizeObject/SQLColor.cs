using System;

namespace SQLManager.CustomizeObject
{
    /// <summary>
    /// A colour of a document style, by its RGB values or by a hex text that wins when set
    /// </summary>
    [Serializable]
    public class SQLColor
    {
        public SQLColor() : this(0, 0, 0) { }

        public SQLColor(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
            Hex = string.Empty;
        }

        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public string Hex { get; set; }

        /// <summary>
        /// The colour as HTML writes it: #RRGGBB
        /// </summary>
        public string HTMLValue
        {
            get { return string.IsNullOrEmpty(Hex) ? string.Format("#{0:X2}{1:X2}{2:X2}", R, G, B) : Hex; }
        }
    }
}
