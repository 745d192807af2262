/*
 * Builds the OpenXML pieces a Word document is assembled from: paragraphs, break blocks and custom
 * paragraph styles. It also joins the names of a server's checked databases. BaseCheck makes sure
 * the main document part, its body and a styles part exist. InsertAStyle and InsertXmlElement rely
 * on that setup, so it has to run before either of them.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using SQLManager.DataGrabber.Classes;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;

namespace DocGen.Generators.Word
{
    internal partial class WordGenerator
    {
        private static OpenXmlElement createParagraph(string Text, ParagraphProperties Properties, bool Italic)
        {
            // Run properties are created only for italic text. Otherwise the run keeps none and
            // takes its formatting from the paragraph style.
            RunProperties rp = null;
            if (Italic)
            {
                rp = new RunProperties(new OpenXmlElement[]
                {
                    new Italic() { Val = new OnOffValue(true)}
                });
            }
            Run rr = new Run(new OpenXmlElement[]
            {
                new Text(Text)
            });
            if (Italic)
                rr.RunProperties = rp;
            Paragraph par = new Paragraph(new OpenXmlElement[]
            {
                rr
            });
            // A null Properties leaves the paragraph with no paragraph properties element.
            par.ParagraphProperties = Properties;
            return par;
        }

        /// <summary>
        /// Wraps a one-run paragraph holding a break of the given type in a structured document tag
        /// block. For example, BreakValues.Page makes the following content start on a new page.
        /// </summary>
        private static SdtBlock createBreak(BreakValues Value)
        {
            SdtBlock sdtb = new SdtBlock();
            SdtContentBlock scb = new SdtContentBlock();

            Paragraph par1 = new Paragraph() { RsidParagraphAddition = StringProtection.StringDecryptor.DecryptStringUTF8(""), RsidRunAdditionDefault = StringProtection.StringDecryptor.DecryptStringUTF8("gLkiy0WkJgKa") };

            par1.Append(new Run(new OpenXmlElement[] { new Break { Type = Value } }));
            scb.Append(new OpenXmlElement[] {par1});
            sdtb.Append(new OpenXmlElement[] {scb});
            return sdtb;
        }

        private static void InsertXmlElement(WordprocessingDocument wordDocument, OpenXmlElement xmlElement)
        {
            var body = wordDocument.MainDocumentPart.Document.Body;
            // Elements are appended at the end of the body, so the order of calls sets their order
            // in the document. The main part and body must already exist, as BaseCheck ensures.
            body.Append(new OpenXmlElement[] { xmlElement });
        }


        private static void InsertAStyle(WordprocessingDocument wordDocument, string StyleId, string FontSize, string Color, bool Bold, bool Italic)
        {
            BaseCheck(wordDocument);
            var stylePart = wordDocument.MainDocumentPart.StyleDefinitionsPart;

            stylePart.Styles.Append(
                createStyle(StyleId,FontSize,Color,Bold,Italic)
                );
            // Saving writes the updated style list back into the package's styles part.
            stylePart.Styles.Save();
        }

        private static void BaseCheck(WordprocessingDocument wordDocument)
        {
            // The styles part is read before any part is added. When there is no main part,
            // stylePart stays null and a new styles part is created below.
            StyleDefinitionsPart stylePart = wordDocument.MainDocumentPart != null ? wordDocument.MainDocumentPart.StyleDefinitionsPart : null;
            if (wordDocument.MainDocumentPart == null) wordDocument.AddMainDocumentPart();
            if (wordDocument.MainDocumentPart.Document == null) wordDocument.MainDocumentPart.Document = new Document(new Body());
            if (stylePart == null)
            {
                // The new part is attached to the main part, so InsertAStyle can later find it
                // through StyleDefinitionsPart.
                stylePart = wordDocument.MainDocumentPart.AddNewPart<StyleDefinitionsPart>();
                stylePart.Styles = new Styles();
            }
        }

        private static DocumentFormat.OpenXml.Wordprocessing.Style createStyle(string StyleId, string FontSize, string Color, bool Bold, bool Italic)
        {
            Style style = new Style()
            {
                Type = StyleValues.Paragraph,
                StyleId = StyleId,
                CustomStyle = true
            };

            StyleRunProperties styleRunProperties1 = new StyleRunProperties();
            Color color1 = new Color() { Val = new StringValue(Color) };
            
            styleRunProperties1.Append(new OpenXmlElement[] { color1});

            // WordprocessingML font sizes are in half-points, so a FontSize of "24" gives 12-point
            // text.
            FontSize fontSize1 = new FontSize() { Val = FontSize };
            styleRunProperties1.Append(new OpenXmlElement[] { fontSize1 });
            // Bold and Italic elements are added only when the flag is true, so their value is
            // always on.
            if (Bold)
                styleRunProperties1.Append(new OpenXmlElement[] { new Bold() { Val = new OnOffValue(Bold) } });

            if (Italic)
                styleRunProperties1.Append(new OpenXmlElement[] { new Italic() { Val = new OnOffValue(Italic) } });
            style.Append(new OpenXmlElement[] { styleRunProperties1 });
            return style;
        }

        private static string getDatabases(ServerRootItem serverRootItem)
        {
            string separator = StringProtection.StringDecryptor.DecryptStringUTF8("vysh");
            // An empty CheckedDatabases list gives an empty string, and a single database gives
            // its name with no separator.
            return string.Join(separator, from t in serverRootItem.CheckedDatabases select t.Name);
        }
    }
}
