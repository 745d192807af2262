/*
 * Holds the small Open XML builders the Word generator assembles documents from: cell style ids,
 * namespace declarations, a borderless-cell extension, bookmarked heading paragraphs, and
 * WordGenerator helpers for bordered tables, file group rows and inline pictures. GetImage reads
 * the static images list that Generate fills, so it finds only pictures registered there.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace DocGen.Generators.Word
{
    /// <summary>
    /// The paragraph styles the document's cells use
    /// </summary>
    internal static class TableCellStyles
    {
        /// <summary>
        /// These ids match the styles Generate registers with the cell header and cell text fonts.
        /// </summary>
        internal const string TableHeader = "TableHeader";
        internal const string Simple = "Simple";
    }

    internal static class WordDocumentNamespaces
    {
        /// <summary>
        /// Declares the namespaces of a part's root element
        /// </summary>
        internal static void AddNamespaces(OpenXmlPartRootElement root)
        {
            // The r prefix serves relationship ids such as picture embeds, while wp and a cover
            // the drawing elements of inline images.
            root.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            root.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            root.AddNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            root.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }
    }

    internal static class TableCellPropertiesExtensions
    {
        /// <summary>
        /// Draws no border around the cell
        /// </summary>
        internal static void SetEmptyBorder(this TableCellProperties properties)
        {
            // Nil on all four sides hides the cell's borders, since cell borders take precedence
            // over those the table sets.
            properties.Append(new TableCellBorders(new TopBorder { Val = BorderValues.Nil }, new LeftBorder { Val = BorderValues.Nil },
                new BottomBorder { Val = BorderValues.Nil }, new RightBorder { Val = BorderValues.Nil }));
        }
    }

    /// <summary>
    /// Headings that the table of contents links to
    /// </summary>
    internal static class ContentHeadings
    {
        /// <summary>
        /// A heading paragraph in the style styleId, marked by a bookmark named contentLinkId
        /// </summary>
        internal static Paragraph InsertHeading(string text, string contentLinkId, string bookmarkId, string styleId, int before, int after)
        {
            // BookmarkStart and BookmarkEnd share bookmarkId, so they pair around the run, and the
            // bookmark's name, contentLinkId, is the anchor a link targets. Spacing is in
            // twentieths of a point, so a before value of 240 means 12 pt.
            return new Paragraph(
                new ParagraphProperties(new ParagraphStyleId { Val = styleId }, new SpacingBetweenLines { Before = before.ToString(), After = after.ToString() }),
                new BookmarkStart { Id = bookmarkId, Name = contentLinkId },
                new Run(new Text(text)),
                new BookmarkEnd { Id = bookmarkId });
        }
    }

    internal partial class WordGenerator
    {
        private static Table createEmptyTable()
        {
            // Border sizes are in eighths of a point, so 4 gives half-point single lines, both
            // inside and around the table.
            var borders = new TableBorders(new TopBorder { Val = BorderValues.Single, Size = 4 }, new LeftBorder { Val = BorderValues.Single, Size = 4 },
                new BottomBorder { Val = BorderValues.Single, Size = 4 }, new RightBorder { Val = BorderValues.Single, Size = 4 },
                new InsideHorizontalBorder { Val = BorderValues.Single, Size = 4 }, new InsideVerticalBorder { Val = BorderValues.Single, Size = 4 });
            // Pct widths count fiftieths of a percent, so 5000 spans the full text width.
            return new Table(new TableProperties(new TableWidth { Width = "5000", Type = TableWidthUnitValues.Pct }, borders));
        }

        private static OpenXmlElement createFileGroupTableRow(string name, string filesCount, string groupSize, string isReadOnly, string isDefault, string cellStyle)
        {
            // Each of the five values becomes one cell, 1000 twentieths of a point (50 pt) wide,
            // in the given style.
            return new TableRow(new[] { name, filesCount, groupSize, isReadOnly, isDefault }
                .Select(x => createCell(new Text(x), 1000, TableWidthUnitValues.Dxa, 40, 40, 0, 0, cellStyle, OnOffOnlyValues.On)));
        }

        /// <summary>
        /// The picture registered under embed, width pixels wide; an empty text where none is
        /// </summary>
        private static OpenXmlElement GetImage(int width, string embed)
        {
            WordImage image = images.FirstOrDefault(x => x.Embed == embed);
            if (image == null || image.Image == null)
                return new Text(string.Empty);

            // 9525 EMU per pixel comes from 914400 EMU per inch at 96 pixels per inch.
            const long emuPerPixel = 9525;
            long cx = width * emuPerPixel;
            // The height keeps the aspect ratio and is cut to whole pixels before conversion: an
            // 800 by 600 picture at width 200 gives cx 1905000 and cy 150 × 9525 = 1428750.
            long cy = (long)(width * (double)image.Image.Height / image.Image.Width) * emuPerPixel;
            // The picture's 1-based position in images becomes the drawing id, so the first
            // picture gets 1.
            uint id = (uint)(images.IndexOf(image) + 1);
            return new Drawing(new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = id, Name = embed },
                new A.Graphic(new A.GraphicData(
                    new PIC.Picture(
                        new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = id, Name = embed }, new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = embed }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = GraphicDataUri })));
        }
    }
}
