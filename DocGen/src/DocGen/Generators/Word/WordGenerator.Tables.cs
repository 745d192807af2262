/*
 * Builds WordprocessingML tables and their parts for a generated document: a bordered header table
 * that pairs an image cell with a heading cell, and a borderless cover-page table of label/value
 * rows. The table builders make their cells through createCell or createContentCell. Those methods
 * assemble paragraph properties from getStyle, createSpacing and createIndentation. The methods
 * are static and keep no shared state; each call returns new elements that the caller must place
 * into the document body itself.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LanverixBaseLib;
using SQLManager;
using SQLManager.SQLDocClasses;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using System;
using System.Linq;

namespace DocGen.Generators.Word
{
    internal partial class WordGenerator
    {
        #region methods
        /// <summary>
        /// Points a paragraph at level 0 of numbering instance 1, so the document's numbering part
        /// must define a num with id 1. The level reference is appended before the id because the
        /// schema puts ilvl ahead of numId.
        /// </summary>
        private static NumberingProperties createNumbering()
        {
            NumberingProperties numberingProperties1 = new NumberingProperties();

            NumberingLevelReference numberingLevelReference1 = new NumberingLevelReference() { Val = 0 };

            NumberingId numberingId1 = new NumberingId() { Val = 1 };

            numberingProperties1.Append(numberingLevelReference1);
            numberingProperties1.Append(numberingId1);
            return numberingProperties1;
        }
        private static ParagraphMarkRunProperties createParagraphMarkRunProperties()
        {
            ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
            Languages languages1 = new Languages() { Val = "" };
            return paragraphMarkRunProperties1;
        }
        /// <summary>
        /// Produces a single-row table with single-line outer borders. The first cell holds the
        /// result of GetImage(24, Image) with 200 twips of left and 100 of right indent. The second
        /// cell holds a linked heading built by createContentCell. No inside borders are set, so
        /// the line between the two cells follows whatever the table's style supplies.
        /// </summary>
        private static Table createHeaderTable(string Image, string Header, string ContentLinkId, string LinkStyleId)
        {
            Table table1 = new Table();

            TableProperties tableProperties1 = new TableProperties();

            TableBorders tableBorders1 = new TableBorders();
            TopBorder topBorder1 = new TopBorder() { Val = BorderValues.Single };
            LeftBorder leftBorder1 = new LeftBorder() { Val = BorderValues.Single };
            BottomBorder bottomBorder1 = new BottomBorder() { Val = BorderValues.Single };
            RightBorder rightBorder1 = new RightBorder() { Val = BorderValues.Single };

            tableBorders1.Append(topBorder1);
            tableBorders1.Append(leftBorder1);
            tableBorders1.Append(bottomBorder1);
            tableBorders1.Append(rightBorder1);

            tableProperties1.Append(tableBorders1);

            table1.Append(tableProperties1);
            
            TableRow tableRow1 = new TableRow();
            
            TableCell tableCell1 = createCell(GetImage(24, Image), 0, TableWidthUnitValues.Pct, 200, 100, 200, 200, "", OnOffOnlyValues.Off); 

            TableCell tableCell2 = createContentCell(Header, 1, TableWidthUnitValues.Pct, 100,400, 300, 200, "", OnOffOnlyValues.Off,ContentLinkId,LinkStyleId);

            tableRow1.Append(tableCell1);
            tableRow1.Append(tableCell2);

            table1.Append(tableRow1);

            return table1;
        }
        /// <summary>
        /// Unlike createCell, the paragraph comes from ContentHeadings.InsertHeading, which
        /// receives the link id, a fresh id from getBookmarkId, the link style and the Before/After
        /// spacing. Only the indentation is added here. InsertHeading must return a paragraph that
        /// already has ParagraphProperties, or the Append on the properties throws a
        /// NullReferenceException.
        /// </summary>
        private static TableCell createContentCell(string text, int Width, TableWidthUnitValues Type, int Left, int Right, int Before, int After, string styleId, OnOffOnlyValues NoWrap,string ContentLinkId, string LinkStyleId)
        {
            TableCell tableCell1 = new TableCell();

            TableCellProperties tableCellProperties1 = new TableCellProperties();
            TableCellWidth tableCellWidth1 = new TableCellWidth() { Width = Width.ToString(), Type = Type };
            NoWrap noWrap1 = new NoWrap() { Val = NoWrap };

            // The cell width is appended before noWrap because the schema orders tcW ahead of
            // noWrap inside tcPr.
            tableCellProperties1.Append(new OpenXmlElement[] { tableCellWidth1 });
            tableCellProperties1.Append(new OpenXmlElement[] { noWrap1 });

            Paragraph paragraph1 = ContentHeadings.InsertHeading(text, ContentLinkId, getBookmarkId(), LinkStyleId, Before, After);

            ParagraphProperties paragraphProperties1 = paragraph1.ParagraphProperties;

            paragraphProperties1.Append(new OpenXmlElement[] { createIndentation(Left, Right) });

            tableCell1.Append(new OpenXmlElement[] { tableCellProperties1 });
            tableCell1.Append(new OpenXmlElement[] { paragraph1 });

            return tableCell1;
        }
        /// <summary>
        /// Every border, including the inside horizontal and vertical ones, is Nil, so the cover
        /// block shows no grid. Rows are added only for non-empty values, in a fixed order: server
        /// name, author, creation date. Each row is a gray label cell followed by a basic value
        /// cell. If all three values are null or empty, the table holds only its properties and no
        /// rows.
        /// </summary>
        private static Table createTitleTable(CoverPageRootItem coverPage)
        {
            Table table1 = new Table();

            TableProperties tableProperties1 = new TableProperties();

            TableBorders tableBorders1 = new TableBorders();
            TopBorder topBorder1 = new TopBorder() { Val = BorderValues.Nil };
            LeftBorder leftBorder1 = new LeftBorder() { Val = BorderValues.Nil };
            BottomBorder bottomBorder1 = new BottomBorder() { Val = BorderValues.Nil };
            RightBorder rightBorder1 = new RightBorder() { Val = BorderValues.Nil };
            InsideHorizontalBorder insideHorizontalBorder1 = new InsideHorizontalBorder() { Val = BorderValues.Nil };
            InsideVerticalBorder insideVerticalBorder1 = new InsideVerticalBorder() { Val = BorderValues.Nil };

            tableBorders1.Append(topBorder1);
            tableBorders1.Append(leftBorder1);
            tableBorders1.Append(bottomBorder1);
            tableBorders1.Append(rightBorder1);
            tableBorders1.Append(new OpenXmlElement[] { insideHorizontalBorder1 });
            tableBorders1.Append(new OpenXmlElement[] { insideVerticalBorder1 });

            TableLook tableLook1 = new TableLook() { Val = "04A0", FirstRow = true, LastRow = false, FirstColumn = true, LastColumn = false, NoHorizontalBand = false, NoVerticalBand = true };

            tableProperties1.Append(tableBorders1);
            tableProperties1.Append(tableLook1);

            table1.Append(tableProperties1);

            if (!string.IsNullOrEmpty(coverPage.ServerName))
            {
                TableRow tableRow1 = new TableRow() { RsidTableRowAddition = "00A42520" };
                TableCell tableCell1 = createGrayCell(StringProtection.StringDecryptor.DecryptStringUTF8("LFAJcNB6VA=="));
                TableCell tableCell2 = createBasicCell(coverPage.ServerName);

                tableRow1.Append(tableCell1);
                tableRow1.Append(tableCell2);
                table1.Append(tableRow1);
            }

            if (!string.IsNullOrEmpty(coverPage.Author))
            {
                TableRow tableRow1 = new TableRow() { RsidTableRowAddition = "00A42520" };
                // The author label is a plain literal, while the other two labels come from
                // StringDecryptor.
                TableCell tableCell1 = createGrayCell("Составил");
                TableCell tableCell2 = createBasicCell(coverPage.Author);

                tableRow1.Append(tableCell1);
                tableRow1.Append(tableCell2);
                table1.Append(tableRow1);
            }
            if (!string.IsNullOrEmpty(coverPage.CreateDateFormated))
            {
                TableRow tableRow1 = new TableRow() { RsidTableRowAddition = "00A42520" };
                TableCell tableCell1 = createGrayCell(StringProtection.StringDecryptor.DecryptStringUTF8("3ki4RT5VpEQ="));
                TableCell tableCell2 = createBasicCell(coverPage.CreateDateFormated);

                tableRow1.Append(tableCell1);
                tableRow1.Append(tableCell2);
                table1.Append(tableRow1);
            }
            return table1;
        }
        /// <summary>
        /// The Left and Right values are written as decimal strings and are read as twentieths of a
        /// point. For example, createIndentation(100, 0) indents the text 5 pt from the left and
        /// leaves the right edge as it is.
        /// </summary>
        private static Indentation createIndentation(int Left, int Right)
        {
            return new Indentation() { Left = new StringValue(Left.ToString()), Right = new StringValue(Right.ToString()) };
        }
        /// <summary>
        /// createGrayCell and createBasicCell differ only in the style id they apply. Both use an
        /// automatic width, a 100-twip left indent and zero spacing before and after.
        /// </summary>
        private static TableCell createGrayCell(string text)
        {
            return createCell(new Text(text), 0, TableWidthUnitValues.Auto, 100, 0, 0, 0, StringProtection.StringDecryptor.DecryptStringUTF8("uoT8cdYKVP9lCMy+rCY="), OnOffOnlyValues.Off);
        }
        private static TableCell createBasicCell(string text)
        {
            return createCell(new Text(text), 0, TableWidthUnitValues.Auto, 100, 0, 0, 0, StringProtection.StringDecryptor.DecryptStringUTF8("rmezFGT0UJjfzaCEdkTe"), OnOffOnlyValues.Off);
        }
        /// <summary>
        /// Wraps the item in a single Run, so the same method serves a Text element or the element
        /// returned by GetImage. The paragraph properties are built in the order style, spacing,
        /// indentation because pPr requires pStyle first and spacing before ind. The width value is
        /// only meaningful together with Type; createGrayCell and createBasicCell pass 0 with Auto.
        /// </summary>
        private static TableCell createCell(OpenXmlElement item, int Width, TableWidthUnitValues Type, int Left, int Right, int Before, int After, string styleId, OnOffOnlyValues NoWrap)
        {
            TableCell tableCell1 = new TableCell();

            TableCellProperties tableCellProperties1 = new TableCellProperties();
            TableCellWidth tableCellWidth1 = new TableCellWidth() { Width = Width.ToString(), Type = Type };
            NoWrap noWrap1 = new NoWrap() { Val = NoWrap };

            tableCellProperties1.Append(new OpenXmlElement[] { tableCellWidth1 });
            tableCellProperties1.Append(new OpenXmlElement[] { noWrap1 });


            Paragraph paragraph1 = new Paragraph()
            { ParagraphProperties = new ParagraphProperties(new OpenXmlElement[] { getStyle(styleId), createSpacing(Before, After), createIndentation(Left, Right) })};

            Run run1 = new Run();

            run1.Append(new OpenXmlElement[] { item });

            paragraph1.Append(run1);

            tableCell1.Append(new OpenXmlElement[] { tableCellProperties1 });
            tableCell1.Append(new OpenXmlElement[] { paragraph1 });

            return tableCell1;
        }
        private static ParagraphStyleId getStyle(string StyleId)
        {
            ParagraphStyleId paragraphStyleId = new ParagraphStyleId() { Val = StyleId };
            return paragraphStyleId;
        }
        private static Justification createJustification(JustificationValues Value)
        {
            return new Justification() { Val = Value };
        }
        /// <summary>
        /// Before and After are written as twips strings. For example, 200 gives 10 pt of space
        /// above the paragraph.
        /// </summary>
        private static SpacingBetweenLines createSpacing(int Before, int After)
        {
            return new SpacingBetweenLines() { Before = new StringValue(Before.ToString()), After = new StringValue(After.ToString()) };
        }
        /// <summary>
        /// Calls the three-argument overload with false as its third argument.
        /// </summary>
        private static OpenXmlElement createParagraph(string Text, ParagraphProperties Properties)
        {
            return createParagraph(Text, Properties, false);
        }

        #endregion

    }
    
}
