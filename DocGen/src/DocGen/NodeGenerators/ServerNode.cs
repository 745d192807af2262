/*
 * Builds the top server node of the tree. It makes sure an output subfolder exists and writes the
 * server's expandable row. It then nests the databases tree inside the server's section, closes
 * the section and writes the server page. The server row takes the current NodeIndex and advances
 * it before DatabasesNode runs, so every database row gets a higher index.
 */
namespace DocGen.NodeGenerators
{
    using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
    using System.IO;

    internal partial class ServerNode : NodeGenerator
    {
        private readonly ServerRootItem serverItem;

        public ServerNode(ServerRootItem _serverItem, string _outputFolder)
        {
            this.serverItem = _serverItem;
            this.OutputFolder = _outputFolder;
        }

        internal override string GenerateNode()
        {
            // CreateDirectory also creates any missing parent folders; the Exists check just skips
            // it when the folder is already there.
            var dbFolderMain = Path.Combine(this.OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("u5Z7uw=="));

            if (!Directory.Exists(dbFolderMain))
            {
                Directory.CreateDirectory(dbFolderMain);
            }

            var itemIndex = HtmlTree.TreeItemBuilder.NodeIndex;
            var nodeText = this.serverItem.Name;
            var nodeType = StringProtection.StringDecryptor.DecryptStringUTF8("D5h6qyFreXHUfzc=");
            var rightSideDoc = StringProtection.StringDecryptor.DecryptStringUTF8("");

            // An expandable row (true) whose link comes from a StringDecryptor string.
            var content = HtmlTree.TreeItemBuilder.GetTreeRowItem(itemIndex, nodeText, nodeType, rightSideDoc, true);

            content += HtmlTree.TreeItemBuilder.PointsSectionStart();
            // The index is advanced before the databases run, so none of them reuses the server's
            // index.
            HtmlTree.TreeItemBuilder.NodeIndex++;

            var dbNode = new DatabasesNode(this.serverItem, this.OutputFolder);
            content += dbNode.GenerateNode();
            content += HtmlTree.TreeItemBuilder.PointsSectionFinish();

            // The path begins with the same two arguments as the folder created above, and
            // WriteAllText overwrites any earlier server page.
            var serverPage = Path.Combine(this.OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("u5Z7uw=="), StringProtection.StringDecryptor.DecryptStringUTF8("gXh8yfPVG186s+et"));
            var serverRightSide = this.getServerRightSide();

            File.WriteAllText(serverPage, serverRightSide);

            return content;
        }
    }
}
