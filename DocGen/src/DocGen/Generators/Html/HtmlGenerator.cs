/*
 * Holds the inputs for the HTML output and the steps that write its files into the output folder.
 * The constructor only stores the server tree, cover page, parameters and folder. Generate, which
 * first sets the shared TreeItemBuilder.NodeIndex to 1, calls exportImages, then writeMainFrame
 * only for framed output, then writeNodes. writeNodes starts the tree with a row for the cover
 * page, advances NodeIndex, then appends what a ServerNode generator produces for the server item.
 * Folder names, file names and most of the markup come from StringDecryptor.DecryptStringUTF8
 * calls rather than literals.
 */
namespace DocGen.Generators.Html
{
    using System.IO;
    using System.Drawing;
    using SQLManager.DocGenClasses;
    using SQLManager;
    using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
    using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
    using SQLManager.SQLDocClasses;
    using DBTypes;
    using System.Drawing.Imaging;
    
    partial class HtmlGenerator
    {
        
        /// <summary>
        /// The root of the object tree; Generate passes it to writeMainFrame and writeNodes.
        /// </summary>
        private ServerRootItem serverRootItem;
        
        /// <summary>
        /// Supplies RootName, which becomes the frame page title and the label of the first tree
        /// row; Generate also gives it to TreeItemBuilder.
        /// </summary>
        private CoverPageRootItem coverPage;
        
        /// <summary>
        /// Generate reads the style and whether the output uses frames from this.
        /// </summary>
        private DocGenParameterModel parameters;
		
		/// <summary>
		/// The image subfolder and every page are written under this path, which Generate creates
		/// first.
		/// </summary>
		private string outputFolder;
		
		
		
		public HtmlGenerator(ServerRootItem _serverRootItem, CoverPageRootItem _coverPage, DocGenParameterModel _parameters, string _outputFolder)
        {
            this.serverRootItem = _serverRootItem;
            this.coverPage = _coverPage;
            this.parameters = _parameters;
            this.outputFolder = _outputFolder;
		}
		
		
		/// <summary>
		/// Creates the image subfolder only when it is missing, then saves each BasicImages bitmap
		/// into it under its own fixed name.
		/// </summary>
		private void exportImages()
        {
            string root = Path.Combine(this.outputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("M4YqRqBKVg=="));

            if (Directory.Exists(root) == false)
                Directory.CreateDirectory(root);

			Bitmap bmp;
			// Minus and Plus are saved as GIF; the thirteen images after them are saved as PNG.
			bmp = BasicImages.Minus; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("HG5h8kcK3aY/8g==")), System.Drawing.Imaging.ImageFormat.Gif);
			bmp = BasicImages.Plus; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("sn0wvFUwmei3")), System.Drawing.Imaging.ImageFormat.Gif);
			bmp = BasicImages.Home; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("g4e8L4XIkhuv")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Server; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("ZmgTDvqULgx1asY=")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Folder; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("eoMpL5EbM7uWoQU=")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Empty; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("mmKLRqqc4Pjt5Q==")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Database; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("s3OmTlM9VIEjwA5fCw==")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Table; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("OWf8sg6GquYz7w==")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.SP; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("oVjxEwxjew==")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Function; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("FbUI8GU9oA9yBLnGWg==")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.View; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("c2USUYtcUP0l")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Default; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("DadUSiG6meuoFbKe")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Role; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("FJ9nJZSWLrM/")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.Schema; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("v5jssbovY058fQ0=")), System.Drawing.Imaging.ImageFormat.Png);
			bmp = BasicImages.User; bmp.Save(Path.Combine(root, StringProtection.StringDecryptor.DecryptStringUTF8("tmKRIzxozTrG")), System.Drawing.Imaging.ImageFormat.Png);
		}
		
		private void writeMainFrame(ServerRootItem serverItem)
        {
            // Only the title is built from data; the rest of the page is fixed text. The result
            // replaces any existing file of that name in the output folder.
            string page = "" + "<head>" + "<title>" + this.coverPage.RootName + "</title>" + StringProtection.StringDecryptor.DecryptStringUTF8("fMeuSb7umx+Lt9769kUExwST+QyZxiNcIQ==") + StringProtection.StringDecryptor.DecryptStringUTF8("+bFbErGZvBIn/NAvhnFHK03Mu95KafVvIWIkL7Rjorlo5W7eQ08/6opyxrl+seBH68MYRO9zSYHMbNx9w2psKDuLaqwd7oHx/EI4") + StringProtection.StringDecryptor.DecryptStringUTF8("") + StringProtection.StringDecryptor.DecryptStringUTF8("") + StringProtection.StringDecryptor.DecryptStringUTF8("");
            File.WriteAllText(Path.Combine(this.outputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("04oWasGHarNHDQ==")), page);
        }
        
        private void writeNodes(ServerRootItem serverItem)
        {
            // The page opens with the head and the tree's opening markup. After that come the
            // cover page's row, built with the current NodeIndex, and the start of the points
            // section that holds the server subtree.
            string page = "" + StringProtection.StringDecryptor.DecryptStringUTF8("gL3STWkrCQ==") + StringProtection.StringDecryptor.DecryptStringUTF8("ey7IyQ8Y8w==") + StringProtection.StringDecryptor.DecryptStringUTF8("ig+ZuG7Ytg==") + StringProtection.StringDecryptor.DecryptStringUTF8("pMkUz4CQwW2Hbg2Hr46SKWE=") + StringProtection.StringDecryptor.DecryptStringUTF8("J6BetxKndw==") + StringProtection.StringDecryptor.DecryptStringUTF8("+7JbrnqTyhPn//FSnnJnPcqyTTL95vFJo9+QbCy0npmp542H80FGokkw5ksP1F1Cgg==") + StringProtection.StringDecryptor.DecryptStringUTF8("B9Flug==") + StringProtection.StringDecryptor.DecryptStringUTF8("e7h5/jKofA==") + StringProtection.StringDecryptor.DecryptStringUTF8("NZFji37RgzlatAENv7UlIw==") + StringProtection.StringDecryptor.DecryptStringUTF8("BcwUFkLUww==") + StringProtection.StringDecryptor.DecryptStringUTF8("3L0z5mbs4w==") + StringProtection.StringDecryptor.DecryptStringUTF8("c+nGJ1/zeRE=") + StringProtection.StringDecryptor.DecryptStringUTF8("0Zavc4Ts4w==") + StringProtection.StringDecryptor.DecryptStringUTF8("6dIVqtkLQA==") + StringProtection.StringDecryptor.DecryptStringUTF8("Hg+0eiA=") + StringProtection.StringDecryptor.DecryptStringUTF8("R6xinSJffQ==") + StringProtection.StringDecryptor.DecryptStringUTF8("1sZfdPCy/Q==") + StringProtection.StringDecryptor.DecryptStringUTF8("JMAYv12NPVAUwg==") + StringProtection.StringDecryptor.DecryptStringUTF8("MmPHAqbqKw==") + StringProtection.StringDecryptor.DecryptStringUTF8("") + StringProtection.StringDecryptor.DecryptStringUTF8("vEcC8A==") + StringProtection.StringDecryptor.DecryptStringUTF8("EueIVavo+CeuIPZp") + StringProtection.StringDecryptor.DecryptStringUTF8("irnmMsgzLQ==") + StringProtection.StringDecryptor.DecryptStringUTF8("grkIvJDITHYOAPhaNk752B08/A==") + HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, this.coverPage.RootName, StringProtection.StringDecryptor.DecryptStringUTF8("AoWBYHT7my5G"), StringProtection.StringDecryptor.DecryptStringUTF8("OmZomKDyxjU06JY="), true) + HtmlTree.TreeItemBuilder.PointsSectionStart();
            // The index moves on before the server subtree is generated, so the next row numbered
            // from NodeIndex does not reuse the cover page row's number.
            HtmlTree.TreeItemBuilder.NodeIndex++;
            NodeGenerators.ServerNode generator = new NodeGenerators.ServerNode(serverItem, this.outputFolder);
            // The server subtree goes inside the section opened above. PointsSectionFinish closes
            // that section before the page's closing markup is added.
            page = page + generator.GenerateNode() + HtmlTree.TreeItemBuilder.PointsSectionFinish() + StringProtection.StringDecryptor.DecryptStringUTF8("p9syGYGRjINSiOA=");
            page = page + StringProtection.StringDecryptor.DecryptStringUTF8("Eb9WIOspUx/H") + StringProtection.StringDecryptor.DecryptStringUTF8("nspJP0kJ7g==") + StringProtection.StringDecryptor.DecryptStringUTF8("krlxye9ZX70=");
            // The whole tree page is written in one call at the end, replacing any existing file
            // of that name.
            File.WriteAllText(Path.Combine(this.outputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("UY1WMuEiYSPYWO4=")), page);
        }
    }
}
