/*
 * Converts style colours between SQLColor and WPF: a non-empty Hex takes precedence over R, G and
 * B and must be a string ColorConverter accepts, or the conversion throws.
 */
using System.Windows.Media;
using SQLManager.CustomizeObject;

namespace SQLDoc.Helper
{
    /// <summary>
    /// Converts a style's colours to WPF's and back
    /// </summary>
    public static class StyleColors
    {
        public static Color ToColor(SQLColor color)
        {
            return string.IsNullOrEmpty(color.Hex) ? Color.FromRgb(color.R, color.G, color.B) : (Color)ColorConverter.ConvertFromString(color.Hex);
        }

        public static SQLColor ToSQLColor(Color color)
        {
            // Only red, green and blue are carried back; the WPF colour's alpha is dropped.
            return new SQLColor(color.R, color.G, color.B);
        }
    }
}
