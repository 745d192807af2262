// The names under which the generator's files call the HTML helper (儽.兞), the node generator
// base (NodeGenerator) and the breadcrumb and image link items.
using DocGen.NodeGenerators;

namespace 儼
{
    internal abstract class 兎 : NodeGenerator
    {
        protected string 免 { get => OutputFolder; set => OutputFolder = value; }
        protected string dd { get => DatabaseName; set => DatabaseName = value; }
        protected string 兏 { get => ServerName; set => ServerName = value; }
        protected string 児 { get => DatabasesRootName; set => DatabasesRootName = value; }
    }

    internal class 党 : DocGen.DataObjects.BreadCrumbItem
    {
        public 党(string name) : base(name) { }
        public 党(string name, string link) : base(name, link) { }
    }
}

namespace DocGen.DataObjects
{
    internal abstract class DocGeneratorBase : NodeGenerator
    {
        protected string outputFolder { get => OutputFolder; set => OutputFolder = value; }
        protected string databaseName { get => DatabaseName; set => DatabaseName = value; }
        protected string serverName { get => ServerName; set => ServerName = value; }
        protected string databasesRootName { get => DatabasesRootName; set => DatabasesRootName = value; }
    }

    internal static class DocGeneratorHelper
    {
        internal class TreeView : 儽.兞 { }
    }
}

namespace DocGen.HtmlTree
{
    internal class TreeItemBuilder : 儽.兞 { }
}
