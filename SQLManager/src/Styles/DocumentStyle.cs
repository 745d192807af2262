/*
 * A serializable set of the fonts, colours and borders that a generated document uses. The
 * constructor gives every property a default look, and the parameterless constructor, which
 * serializers need, makes a system style named Default.
 */
using System;
using DBTypes.Enums;
using SQLManager.CustomizeObject;

namespace SQLManager.Styles
{
    /// <summary>
    /// The fonts, colours and borders of a generated document
    /// </summary>
    [Serializable]
    public class DocumentStyle
    {
        /// <summary>
        /// Used by serializers and as the fallback: a system style named Default with the look set
        /// below.
        /// </summary>
        public DocumentStyle() : this("Default", EStyleType.System) { }

        /// <summary>
        /// A style with the default look: Arial, black text, blue links, grey table headers
        /// </summary>
        public DocumentStyle(string name, EStyleType type)
        {
            Name = name;
            Type = type;
            var black = new SQLColor(0, 0, 0);
            TitleFont = new SQLFont("Arial", 16, true, false);
            TitleColor = black;
            CoverHeaderFont = new SQLFont("Arial", 28, true, false);
            CoverHeaderColor = black;
            CoverSubTitleFont = new SQLFont("Arial", 16, false, true);
            CoverSubTitleColor = black;
            // The node, cell text and cell link fonts take SQLFont's own defaults rather than an
            // explicit face and size.
            NodeFont = new SQLFont();
            NodeColor = black;
            BreadCrumbFont = new SQLFont("Arial", 9, false, false);
            BreadCrumbColor = new SQLColor(96, 96, 96);
            TableHeaderFont = new SQLFont("Arial", 10, true, false);
            TableHeaderColor = black;
            TableHeaderBackground = new SQLColor(220, 220, 220);
            // All makes four separate SQLBorder objects, so one side can be changed later without
            // the others. Their HTMLValue reads "border-top: 1px solid" followed by the colour's
            // HTML value, then the same for bottom, left and right.
            TableBorder = SQLBorderSet.All(true, 1, black);
            CellHeaderFont = new SQLFont("Arial", 10, true, false);
            CellHeaderColor = black;
            CellHeaderBorder = SQLBorderSet.All(true, 1, black);
            CellTextFont = new SQLFont();
            CellTextColor = black;
            CellTextBorder = SQLBorderSet.All(true, 1, black);
            CellLinkFont = new SQLFont();
            CellLinkColor = new SQLColor(0, 0, 238);
            FooterFont = new SQLFont("Arial", 8, false, true);
            FooterColor = new SQLColor(96, 96, 96);
        }

        public string Name { get; set; }
        /// <summary>
        /// System styles come with the program; only user styles are changed or deleted
        /// </summary>
        public EStyleType Type { get; set; }

        public SQLFont TitleFont { get; set; }
        public SQLColor TitleColor { get; set; }
        public SQLFont CoverHeaderFont { get; set; }
        public SQLColor CoverHeaderColor { get; set; }
        public SQLFont CoverSubTitleFont { get; set; }
        public SQLColor CoverSubTitleColor { get; set; }
        public SQLFont NodeFont { get; set; }
        public SQLColor NodeColor { get; set; }
        public SQLFont BreadCrumbFont { get; set; }
        public SQLColor BreadCrumbColor { get; set; }
        public SQLFont TableHeaderFont { get; set; }
        public SQLColor TableHeaderColor { get; set; }
        public SQLColor TableHeaderBackground { get; set; }
        public SQLBorderSet TableBorder { get; set; }
        public SQLFont CellHeaderFont { get; set; }
        public SQLColor CellHeaderColor { get; set; }
        public SQLBorderSet CellHeaderBorder { get; set; }
        public SQLFont CellTextFont { get; set; }
        public SQLColor CellTextColor { get; set; }
        public SQLBorderSet CellTextBorder { get; set; }
        public SQLFont CellLinkFont { get; set; }
        public SQLColor CellLinkColor { get; set; }
        public SQLFont FooterFont { get; set; }
        public SQLColor FooterColor { get; set; }
    }
}
