using DocumentFormat.OpenXml.Wordprocessing;

namespace DocGen.DocumentStructs
{
    /// <summary>
    /// A footer: a text on the left and, in the middle, the page number with optional text around it
    /// </summary>
    internal class FooterParagraph
    {
        internal FooterText leftSide;
        internal JustificationValues alignment = JustificationValues.Right;
        internal bool centerContent;
        internal string centerContentBefore;
        internal string centerContentAfter;
    }

    internal class FooterText
    {
        internal string text;
        internal JustificationValues alignment = JustificationValues.Left;
    }
}
