using DocumentFormat.OpenXml.Wordprocessing;

namespace DocGen.DocumentStructs
{
    /// <summary>
    /// The text on the left of a footer (FooterSettings.FooterText)
    /// </summary>
    internal class FooterText
    {
        internal string text;
        internal JustificationValues alignment = JustificationValues.Left;
    }
}
