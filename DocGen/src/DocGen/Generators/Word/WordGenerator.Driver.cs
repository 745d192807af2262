/*
 * Builds a Word document from a server tree in one pass through Generate. It first clears the
 * shared static state (the bookmark and link counters and the images list), registers four
 * paragraph styles, and embeds the cover logo if there is one. It then collects every element into
 * a list, title page first, followed by one section per checked database, and appends them to the
 * body in that order. The footer part and the closing section properties come last, and then the
 * document is saved.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DBWrapper.Classes;
using DocGen.DocumentStructs;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using SQLManager.CustomizeObject;
using SQLManager.DocGenClasses;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;

namespace DocGen.Generators.Word
{
    internal partial class WordGenerator
    {
        /// <summary>
        /// These style ids are registered in Generate, and LinkStyle is the style every section and
        /// object heading uses.
        /// </summary>
        private const string HeadingStyle = "Heading";
        private const string LinkStyle = "Link";

        /// <summary>
        /// Writes the Word document: its styles from the document style, the title page, a section
        /// for each checked database and object, and the footer
        /// </summary>
        internal static void Generate(ServerRootItem server, CoverPageRootItem coverPage, DocGenParameterModel parameters, string fileName)
        {
            // These counters and the images list are static, so they are cleared first; otherwise
            // ids and image lookups would carry over from a previous document.
            bookmarkCounter = 0;
            contentLinkCounter = 0;
            images.Clear();
            using (var document = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document))
            {
                BaseCheck(document);
                var style = parameters.Style;
                insertStyle(document, HeadingStyle, style.TitleFont, style.TitleColor);
                insertStyle(document, LinkStyle, style.NodeFont, style.NodeColor);
                insertStyle(document, TableCellStyles.TableHeader, style.CellHeaderFont, style.CellHeaderColor);
                insertStyle(document, TableCellStyles.Simple, style.CellTextFont, style.CellTextColor);

                // The logo is registered before any element is built, so GetImage, which searches
                // only the images list by embed name, can find it.
                if (coverPage.ProjectLogo != null)
                {
                    // the logo's image part, under the relationship name InsertAProjectLogo looks it up by
                    string embed = StringProtection.StringDecryptor.DecryptStringUTF8("");
                    byte[] logo = coverPage.ProjectLogoSerialized;
                    // The same bytes feed the package's image part and a Bitmap whose size
                    // GetImage uses to scale the picture.
                    document.MainDocumentPart.AddImagePart(ImagePartType.Jpeg, embed).FeedData(new MemoryStream(logo));
                    images.Add(new WordImage(new Bitmap(new MemoryStream(logo)), embed));
                }

                var parts = new List<OpenXmlElement>();
                InsertTitlePage(parts, server, coverPage, parameters);
                foreach (var database in server.CheckedDatabases)
                    addDatabase(parts, database);
                foreach (var part in parts)
                    InsertXmlElement(document, part);

                var footerPart = document.MainDocumentPart.AddNewPart<FooterPart>();
                FooterGenerator.GenerateFooterContent(footerPart, new FooterSettings(true, string.Empty, string.Empty, JustificationValues.Right, new FooterText { text = coverPage.Author }));
                // Appended after all content, these section properties close the body and attach
                // the footer, by its relationship id, as the default footer.
                document.MainDocumentPart.Document.Body.Append(new SectionProperties(new FooterReference { Type = HeaderFooterValues.Default, Id = document.MainDocumentPart.GetIdOfPart(footerPart) }));
                document.MainDocumentPart.Document.Save();
            }
        }

        private static void insertStyle(WordprocessingDocument document, string styleId, SQLFont font, SQLColor color)
        {
            // Word measures font size in half points, so points are doubled and the cast drops any
            // fraction: 10.5 pt gives "21", and 10.75 pt also gives "21". A leading # is trimmed,
            // so "#1F3864" becomes "1F3864".
            InsertAStyle(document, styleId, ((int)(font.Size * 2)).ToString(), color.HTMLValue.TrimStart('#'), font.Bold, font.Italic);
        }

        private static void addHeader(List<OpenXmlElement> parts, string title)
        {
            parts.Add(createHeaderTable(string.Empty, title, getContentLinkId(), LinkStyle));
        }

        /// <summary>
        /// An object's heading, description and script
        /// </summary>
        private static void addObject(List<OpenXmlElement> parts, BaseTreeViewItem item, params OpenXmlElement[] tables)
        {
            // The output order is heading, description, the tables passed, then the script; the
            // description and script are skipped when their flag is off or their text is empty.
            addHeader(parts, item.FullName);
            if (item.IsIncludeDescription && !string.IsNullOrEmpty(item.Description.Value))
                parts.Add(createParagraph(item.Description.Value, new ParagraphProperties(createSpacing(100, 100))));
            // Null entries are dropped, so callers pass null for a table that is switched off.
            parts.AddRange(tables.Where(x => x != null));
            if (item.IsIncludeSQLScript && !string.IsNullOrEmpty(item.SQLScript))
                parts.Add(getSQLScriptTable(item.SQLScript));
        }

        private static OpenXmlElement columnsTable(List<SQLManager.SQLDocClasses.TreeViewObjects.ColumnItem> columns)
        {
            Table table = createEmptyTable();
            // A TableHeader row comes first, then one Simple row per column; booleans print as
            // "True" or "False", and an empty list leaves just the header row.
            table.Append(createColumnRow("Name", "Type", "Max length", "Size", "Nullable", "Default", TableCellStyles.TableHeader));
            foreach (var c in columns)
                table.Append(createColumnRow(c.Name, c.Type, c.MaxLength.ToString(), c.Size.ToString(), c.IsNullable.ToString(), c.Default, TableCellStyles.Simple));
            return table;
        }

        private static OpenXmlElement indexesTable(List<SQLManager.SQLDocClasses.TreeViewObjects.IndexItem> indexes)
        {
            Table table = createEmptyTable();
            table.Append(createIndexRow("Name", "Column", "Unique", "Primary", "Clustered", TableCellStyles.TableHeader));
            foreach (var i in indexes)
                table.Append(createIndexRow(i.Name, i.Column, i.IsUnique.ToString(), i.IsPrimary.ToString(), i.IsClustered.ToString(), TableCellStyles.Simple));
            return table;
        }

        private static void addDatabase(List<OpenXmlElement> parts, DatabaseRootItem database)
        {
            addHeader(parts, database.Name);
            // The file group table needs both the flag and at least one file group.
            if (database.IsIncludeFileGroups && database.FileGroups.Count > 0)
                parts.Add(getFileGroupsTable(database.FileGroups, "Name", "Files", "Size (MB)", "Read only", "Default"));

            // Sections come in a fixed order: tables, views, stored procedures, functions, then
            // defaults, users, roles and schemas, each limited to items passing IsChecked.
            foreach (TableItem table in database.TablesRoot.Items.Where(IsChecked))
                addObject(parts, table, table.IsIncludeColumns ? columnsTable(table.Columns) : null, table.IsIncludeIndexes ? indexesTable(table.Indexes) : null);
            foreach (ViewItem view in database.ViewsRoot.Items.Where(IsChecked))
                addObject(parts, view, view.IsIncludeColumns ? columnsTable(view.Columns) : null, view.IsIncludeIndexes ? indexesTable(view.Indexes) : null);
            foreach (StoredProcedureItem procedure in database.ProgrammabilityRoot.StoredProceduresRoot.Items.Where(IsChecked))
                addObject(parts, procedure, procedure.IsIncludeParameters ? getSPParametersTable(procedure.Parameters, "Name", "Type", "Mode") : null);
            foreach (FunctionItem function in database.ProgrammabilityRoot.FunctionsRoot.Items.Where(IsChecked))
                addObject(parts, function, function.IsIncludeParameters ? getSPParametersTable(function.Parameters.Cast<StoredProcedureParameter>().ToList(), "Name", "Type", "Mode") : null);
            foreach (var item in database.ProgrammabilityRoot.DefaultsRoot.Items.Where(IsChecked)
                .Concat(database.SecurityRoot.UsersRoot.Items.Where(IsChecked))
                .Concat(database.SecurityRoot.RolesRoot.Items.Where(IsChecked))
                .Concat(database.SecurityRoot.SchemasRoot.Items.Where(IsChecked)))
                addObject(parts, item);
        }
    }
}
