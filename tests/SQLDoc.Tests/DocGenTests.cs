/*
 * Tests of the document generator: its exit codes, the trimming of the object tree when no licence
 * is installed, two HTML helpers and parts of the Word output. The Word parts are private static
 * builders of WordGenerator, reached through reflection by WordPart and checked with
 * OpenXmlValidator. TreeItemBuilder keeps its style in a static property, so it is set before its
 * helpers are called.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DocGen;
using DocGen.DataObjects;
using DocGen.Enums;
using DocGen.Generators.Word;
using DocGen.HtmlTree;
using DocGen.License;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using SQLManager.License;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using SQLManager.Styles;
using Xunit;

namespace SQLDoc.Tests
{
    public class DocGenTests
    {
        [Fact]
        public void WithoutArgumentsOrFilesTheGeneratorEndsWithAnError()
        {
            // No arguments, two arguments, and three arguments that name files that don't exist
            // must each end in ExitCodes.Error.
            Assert.Equal(ExitCodes.Error, Program.Run(new string[0]));
            Assert.Equal(ExitCodes.Error, Program.Run(new[] { "a", "b" }));
            Assert.Equal(ExitCodes.Error, Program.Run(new[] { "missing.xml", "missing.xml", "missing.xml" }));
        }

        [Fact]
        public void WithNoKeyInstalledTheGeneratorGetsTheLimitedTree()
        {
            // A LicenseChecker with no key reports InValid. This differs from GlobalLic in
            // LicenseTests, which reports NoKey.
            var checker = new LicenseChecker();
            Assert.Equal(eSQLDocLicenseInfo.InValid, checker.LicenseInfo);

            // Three databases of six tables each, all checked, as input for the limiter.
            var server = new ServerRootItem("SRV");
            for (int i = 0; i < 3; i++)
            {
                var database = new DatabaseRootItem("db" + i);
                database.TablesRoot.Items = Enumerable.Range(0, 6).Select(t => (BaseTreeViewItem)new TableItem(t, "dbo", "t" + t, "", "")).ToList();
                database.IsChecked = true;
                server.SubRootItems.Add(database);
            }

            var tree = Program.GetDocumentTree(server, checker);

            // The limited tree must be a new object, not the server tree passed in. It keeps
            // DatabasesLimit databases, each with exactly TablesLimit tables.
            Assert.NotSame(server, tree);
            Assert.Equal(Limiter.DatabasesLimit, tree.Databases.Count());
            Assert.All(tree.Databases, x => Assert.Equal(Limiter.TablesLimit, x.TablesRoot.Items.Count));
        }

        [Fact]
        public void TheHtmlHelpersListOnlyCheckedValuesAndEveryCrumb()
        {
            TreeItemBuilder.Style = new DocumentStyle();
            // Only the entry with true as its third argument is expected in the list.
            var values = new List<SelectablePropertyObject> { new SelectablePropertyObject("Collation", "Latin1", true), new SelectablePropertyObject("Owner", "sa", false) };

            string list = TreeItemBuilder.GetNameValueList(values, "Name", "Value");
            Assert.Contains("Latin1", list);
            Assert.DoesNotContain("Owner", list);

            // The first crumb has a link and the second has none. Their order must be kept and the
            // link written out.
            string crumbs = TreeItemBuilder.GetBreadCrumbs(new[] { new BreadCrumbItem("SRV", "server.html"), new BreadCrumbItem("db1") });
            Assert.True(crumbs.IndexOf("SRV") < crumbs.IndexOf("db1"));
            Assert.Contains("server.html", crumbs);
        }

        /// <summary>
        /// One of the Word generator's own table parts, as the generator builds it
        /// </summary>
        private static T WordPart<T>(string method, params object[] arguments)
        {
            // Looks the method up by name among non-public static members. An unknown name leaves
            // GetMethod null and fails on Invoke. An exception thrown inside arrives wrapped in a
            // TargetInvocationException.
            return (T)typeof(WordGenerator).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
        }

        [Fact]
        public void WordTablesKeepTheSchemasOrderAndTheScriptsBatches()
        {
            var validator = new OpenXmlValidator();
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                // a footer without settings, as its generator allows
                var footer = document.AddMainDocumentPart().AddNewPart<FooterPart>();
                // The footer generator is given null settings. Only errors on table cells or their
                // properties fail the test; other validation errors are allowed.
                FooterGenerator.GenerateFooterContent(footer, null);
                Assert.DoesNotContain(validator.Validate(footer), x => x.Node is TableCell || x.Node is TableCellProperties);
            }

            // Arguments go in the private method's own order, boxed. The single cell must validate
            // with no errors at all.
            var cell = WordPart<TableCell>("createCell", new Text("Author"), 0, TableWidthUnitValues.Auto, 100, 0, 0, 0, TableCellStyles.Simple, OnOffOnlyValues.Off);
            Assert.Empty(validator.Validate(cell));

            // a script is split at its GO lines alone, not inside a name
            var script = WordPart<Table>("getSQLScriptTable", "CREATE PROCEDURE GetCATEGORY_GOODS AS SELECT 1\r\nGO\r\nGRANT EXECUTE ON GetCATEGORY_GOODS TO public\r\nGO\r\n");
            var paragraphs = script.Descendants<Paragraph>().ToList();
            // Exactly two paragraphs are expected, so neither the GO lines nor the trailing GO
            // produce one, and "GetCATEGORY_GOODS" stays whole.
            Assert.Equal(new[] { "CREATE PROCEDURE GetCATEGORY_GOODS AS SELECT 1", "GRANT EXECUTE ON GetCATEGORY_GOODS TO public" }, paragraphs.Select(x => x.InnerText.Trim()));
            Assert.All(paragraphs, x => Assert.Empty(validator.Validate(x.ParagraphProperties)));
        }
    }
}
