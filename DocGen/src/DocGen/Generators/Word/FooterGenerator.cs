/*
 * Builds the content of a Word footer part as a borderless table with one row and two cells. The
 * left cell holds optional footer text, and the right cell holds optional page-number fields with
 * surrounding text, both taken from a FooterSettings object. The table properties, grid and row
 * are built first and then appended in the order the Open XML schema expects. The finished Footer
 * is assigned to the given part as its root element.
 */
using System;
using DocGen.DocumentStructs;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocGen.Generators.Word
{
    internal class FooterGenerator
    {
        /// <summary>
        /// A null settings object is swapped for a default one, so every later read of its members
        /// has an object to read from; the result is written into footerPart rather than returned.
        /// </summary>
        internal static void GenerateFooterContent(FooterPart footerPart, FooterSettings footerParagraph)
        {
            // a footer without settings has the default ones
            footerParagraph = footerParagraph ?? new FooterSettings();

            // Namespace declarations are added to the root element before any content is attached.
            Footer footer = new Footer()
            {
                MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "".decrypt() }
            };

            WordDocumentNamespaces.AddNamespaces(footer);

            Table table1 = new Table();

            TableProperties tableProperties1 = new TableProperties();
            // The Pct type sizes the table relative to the available text width rather than in
            // fixed twips.
            TableWidth tableWidth1 = new TableWidth() { Width = "4Las2qs=".decrypt(), Type = TableWidthUnitValues.Pct };

            tableProperties1.Append(tableWidth1);
            TableLook tableLook1 = new TableLook()
            {
                Val = "".decrypt(),
                FirstRow = true,
                LastRow = false,
                FirstColumn = true,
                LastColumn = false,
                NoHorizontalBand = false,
                NoVerticalBand = true

            };

            tableProperties1.Append(tableLook1);

            // The grid declares two columns, one for each of the two cells appended to the single
            // row below.
            TableGrid tableGrid1 = new TableGrid();
            GridColumn gridColumn1 = new GridColumn() { Width = "".decrypt() };
            GridColumn gridColumn2 = new GridColumn() { Width = "".decrypt() };

            tableGrid1.Append(gridColumn1);
            tableGrid1.Append(gridColumn2);

            TableRow tableRow1 = new TableRow
            {
                RsidTableRowAddition = "".decrypt(),
                RsidTableRowProperties = "58eBrLoxleBI".decrypt()
            };

            TableCell tableCell1 = new TableCell();

            TableCellProperties tableCellProperties1 = new TableCellProperties();
            // Auto width lets the text cell size itself to its content.
            TableCellWidth tableCellWidth1 = new TableCellWidth() { Width = "yy8=".decrypt(), Type = TableWidthUnitValues.Auto };
            tableCellProperties1.Append(new OpenXmlElement[] { tableCellWidth1 });
            tableCellProperties1.SetEmptyBorder();

            Paragraph paragraph1 = new Paragraph() { RsidParagraphAddition = "yUvTyYg9i2Av".decrypt(), RsidRunAdditionDefault = "iq0cQNnuvrG6".decrypt() };

            // Without footer text the paragraph still gets a justification, falling back to Left.
            Justification justification1 = new Justification() { Val = footerParagraph.FooterText != null ? footerParagraph.FooterText.alignment : JustificationValues.Left };

            paragraph1.ParagraphProperties = new ParagraphProperties(new OpenXmlElement[] { justification1 });

            // When there is no footer text the paragraph stays empty, but it is still appended,
            // because a table cell must contain at least one paragraph.
            if (footerParagraph.FooterText != null)
            {
                // Preserve keeps leading and trailing spaces in the text and its appended suffix,
                // which XML would otherwise collapse.
                paragraph1.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new Text(footerParagraph.FooterText.text + "viU=".decrypt()) { Space = SpaceProcessingModeValues.Preserve } }) });
            }

            tableCell1.Append(new OpenXmlElement[] { tableCellProperties1 });
            tableCell1.Append(new OpenXmlElement[] { paragraph1 });

            TableCell tableCell2 = new TableCell();

            TableCellProperties tableCellProperties2 = new TableCellProperties();
            TableCellWidth tableCellWidth2 = new TableCellWidth() { Width = "pUM=".decrypt(), Type = TableWidthUnitValues.Auto };
            tableCellProperties2.Append(new OpenXmlElement[] { tableCellWidth2 });
            tableCellProperties2.SetEmptyBorder();

            // NoWrap keeps the page-number cell's text on one line instead of breaking it inside
            // the cell.
            NoWrap noWrap1 = new NoWrap();
            tableCellProperties2.Append(new OpenXmlElement[] { noWrap1 });

            Paragraph paragraph2 = new Paragraph() { RsidParagraphAddition = "vzc51xZzgcat".decrypt(), RsidRunAdditionDefault = "0DkSPhe0bMeg".decrypt() };

            // The alignment is applied even when ShowPageNumber is false, in which case it formats
            // an empty paragraph.
            Justification justification2 = new Justification() { Val = footerParagraph.PageNumberAlignment };

            paragraph2.ParagraphProperties = new ParagraphProperties(new OpenXmlElement[] { justification2 });

            if (footerParagraph.ShowPageNumber)
            {
                if (string.IsNullOrEmpty(footerParagraph.PrefixText) == false)
                {
                    // The prefix run comes before the first field, so the output reads prefix,
                    // field value and then any further text.
                    paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new Text(footerParagraph.PrefixText + "11c=".decrypt()) { Space = SpaceProcessingModeValues.Preserve } }) });
                }

                // A complex field is written as three separate runs in a fixed order: a begin
                // marker, the field code and an end marker. There is no separate marker or cached
                // result, so the value is produced by the consuming application.
                paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new FieldChar() { FieldCharType = FieldCharValues.Begin } }) });
                paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new FieldCode("SKkZIHQ=".decrypt()) }) });
                paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new FieldChar() { FieldCharType = FieldCharValues.End } }) });

                // The second field is added only when BetweenText is non-empty. For example, with
                // both prefix and between text set, the paragraph holds the prefix, field one, the
                // between text and field two.
                if (string.IsNullOrEmpty(footerParagraph.BetweenText) == false)
                {
                    paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new Text("FtU=".decrypt() + footerParagraph.BetweenText + "yz8=".decrypt()) { Space = SpaceProcessingModeValues.Preserve } }) });
                    paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new FieldChar() { FieldCharType = FieldCharValues.Begin } }) });
                    paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new FieldCode("F60ybZibmGAw".decrypt()) }) });
                    paragraph2.Append(new OpenXmlElement[] { new Run(new OpenXmlElement[] { new FieldChar() { FieldCharType = FieldCharValues.End } }) });
                }
            }

            // Cell properties are appended before the paragraph because the schema requires them
            // to be the first child of a cell.
            tableCell2.Append(new OpenXmlElement[] { tableCellProperties2 });

            tableCell2.Append(new OpenXmlElement[] { paragraph2 });

            tableRow1.Append(new OpenXmlElement[] { tableCell1 });
            tableRow1.Append(new OpenXmlElement[] { tableCell2 });

            // Properties, grid and row are appended in this order because the table schema
            // requires it.
            table1.Append(new OpenXmlElement[] { tableProperties1 });
            table1.Append(new OpenXmlElement[] { tableGrid1 });
            table1.Append(new OpenXmlElement[] { tableRow1 });

            footer.Append(new OpenXmlElement[] { table1 });

            // Assigning the root element replaces whatever footer content the part held before.
            footerPart.Footer = footer;
        }
    }
}
