namespace 儼
{
    using 儿;
    using 儽;
    using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
    using System.IO;

    internal partial class ServerNode : 兎
    {
        private readonly ServerRootItem serverItem;

        public ServerNode(ServerRootItem _serverItem, string _outputFolder)
        {
            this.serverItem = _serverItem;
            this.免 = _outputFolder;
        }

        internal override string GenerateNode()
        {
            var dbFolderMain = Path.Combine(this.免, 儿.兡.DecryptStringUTF8("u5Z7uw=="));

            if (!Directory.Exists(dbFolderMain))
            {
                Directory.CreateDirectory(dbFolderMain);
            }

            var itemIndex = 儽.兞.NodeIndex;
            var nodeText = this.serverItem.Name;
            var nodeType = 儿.兡.DecryptStringUTF8("D5h6qyFreXHUfzc=");
            var rightSideDoc = 儿.兡.DecryptStringUTF8("");

            var content = 儽.兞.GetTreeRowItem(itemIndex, nodeText, nodeType, rightSideDoc, true);

            content += 儽.兞.PointsSectionStart();
            儽.兞.NodeIndex++;

            var dbNode = new 兙(this.serverItem, this.免);
            content += dbNode.GenerateNode();
            content += 儽.兞.PointsSectionFinish();

            var serverPage = Path.Combine(this.免, 儿.兡.DecryptStringUTF8("u5Z7uw=="), 儿.兡.DecryptStringUTF8("gXh8yfPVG186s+et"));
            var serverRightSide = this.getServerRightSide();

            File.WriteAllText(serverPage, serverRightSide);

            return content;
        }
    }
}
