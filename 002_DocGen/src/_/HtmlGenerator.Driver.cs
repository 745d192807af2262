namespace 儽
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
            兞.Style = this.parameters.Style;
            兞.CoverPage = this.coverPage;
            兞.NodeIndex = 1;
            Directory.CreateDirectory(this.outputFolder);
            this.exportImages();
            if (this.parameters.ConvertType == EConvertTypes.HTMLUseFrame)
                this.writeMainFrame(this.serverRootItem);
            this.writeNodes(this.serverRootItem);
        }
    }
}
