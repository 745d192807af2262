namespace DocGen.Generators.Html
{
    using System.IO;
    using SQLManager.Enums;

    partial class HtmlGenerator
    {
        /// <summary>
        /// Writes the documentation into the output folder: the images, the tree of the checked
        /// objects with a page for each and, with frames, the frame page that holds them
        /// </summary>
        internal void Generate()
        {
            HtmlTree.TreeItemBuilder.Style = this.parameters.Style;
            HtmlTree.TreeItemBuilder.CoverPage = this.coverPage;
            HtmlTree.TreeItemBuilder.NodeIndex = 1;
            Directory.CreateDirectory(this.outputFolder);
            this.exportImages();
            if (this.parameters.ConvertType == EConvertTypes.HTMLUseFrame)
                this.writeMainFrame(this.serverRootItem);
            this.writeNodes(this.serverRootItem);
        }
    }
}
