using System.Collections.Generic;
using System.Linq;
using DocGen;
using DocGen.DataObjects;
using DocGen.Enums;
using DocGen.License;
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
            Assert.Equal(ExitCodes.Error, Program.Run(new string[0]));
            Assert.Equal(ExitCodes.Error, Program.Run(new[] { "a", "b" }));
            Assert.Equal(ExitCodes.Error, Program.Run(new[] { "missing.xml", "missing.xml", "missing.xml" }));
        }

        [Fact]
        public void WithNoKeyInstalledTheGeneratorGetsTheLimitedTree()
        {
            var checker = new LicenseChecker();
            Assert.Equal(eSQLDocLicenseInfo.InValid, checker.LicenseInfo);

            var server = new ServerRootItem("SRV");
            for (int i = 0; i < 3; i++)
            {
                var database = new DatabaseRootItem("db" + i);
                database.TablesRoot.Items = Enumerable.Range(0, 6).Select(t => (BaseTreeViewItem)new TableItem(t, "dbo", "t" + t, "", "")).ToList();
                database.IsChecked = true;
                server.SubRootItems.Add(database);
            }

            var tree = Program.GetDocumentTree(server, checker);

            Assert.NotSame(server, tree);
            Assert.Equal(Limiter.DatabasesLimit, tree.Databases.Count());
            Assert.All(tree.Databases, x => Assert.Equal(Limiter.TablesLimit, x.TablesRoot.Items.Count));
        }

        [Fact]
        public void TheHtmlHelpersListOnlyCheckedValuesAndEveryCrumb()
        {
            儽.兞.Style = new DocumentStyle();
            var values = new List<SelectablePropertyObject> { new SelectablePropertyObject("Collation", "Latin1", true), new SelectablePropertyObject("Owner", "sa", false) };

            string list = 儽.兞.GetNameValueList(values, "Name", "Value");
            Assert.Contains("Latin1", list);
            Assert.DoesNotContain("Owner", list);

            string crumbs = 儽.兞.GetBreadCrumbs(new[] { new BreadCrumbItem("SRV", "server.html"), new BreadCrumbItem("db1") });
            Assert.True(crumbs.IndexOf("SRV") < crumbs.IndexOf("db1"));
            Assert.Contains("server.html", crumbs);
        }
    }
}
