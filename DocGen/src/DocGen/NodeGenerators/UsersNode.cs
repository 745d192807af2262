/*
 * Builds, for one database user, the row that goes into the HTML tree and a separate HTML page for
 * that user. The constructor stores the names and the output folder that paths and breadcrumbs are
 * built from. generateForUser creates the user folder when it is missing, builds the tree row and
 * writes the page that getUserRightSide assembles to a file named after the user. It then returns
 * the row to its caller. The page is a head with breadcrumbs, then optional description,
 * properties and SQL script blocks, each gated by the user's Include flags, then a footer.
 */
using System.IO;
using DocGen.DataObjects;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
namespace DocGen.NodeGenerators
{
    partial class UsersNode : NodeGenerator
    {
        /// <summary>
        /// The users root; its Name is the breadcrumb just above the user.
        /// </summary>
        private UsersRootItem usersRootItem;

        /// <summary>
        /// Label of the security breadcrumb, placed between the database and the users root.
        /// </summary>
        private string securityRootName;

        /// <summary>
        /// Stores the arguments without checking them; a null name only shows up later, in paths or
        /// breadcrumbs.
        /// </summary>
        public UsersNode(UsersRootItem _userItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _securityRootName)
        {
            this.usersRootItem = _userItem;
            this.OutputFolder = _outputFolder;
            this.DatabaseName = _databaseName;
            this.ServerName = _serverName;
            this.DatabasesRootName = _databasesRootName;
            this.securityRootName = _securityRootName;
        }

        /// <summary>
        /// Returns only the tree row HTML; writing the page file is a side effect, so each call
        /// touches the disk.
        /// </summary>
        private string generateForUser(UserItem user)
        {
            string folder = System.IO.Path.Combine(this.OutputFolder, 
                StringProtection.StringDecryptor.DecryptStringUTF8("N2ei3Te9"), this.DatabaseName, 
                StringProtection.StringDecryptor.DecryptStringUTF8("NLcN/Pqm"));
            // CreateDirectory also creates any missing parent folders, so OutputFolder itself need
            // not exist yet.
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }
            // The row's link is decrypted text around DatabaseName and user.Name, so it follows
            // the same database and user naming as the page path below.
            string content = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, user.Name, StringProtection.StringDecryptor.DecryptStringUTF8("f5JEHn+tXJ8n"), 
                StringProtection.StringDecryptor.DecryptStringUTF8("1KGlBGBIxA==") + 
                this.DatabaseName + 
                StringProtection.StringDecryptor.DecryptStringUTF8("ySw07PJL9iE=") + 
                user.Name + 
                StringProtection.StringDecryptor.DecryptStringUTF8("UIGyshcEUBfM"), false);
            // user.Name goes into the file name unchanged, so a name with characters that are
            // invalid in a path makes Path.Combine or WriteAllText throw.
            string pagePath = System.IO.Path.Combine(new string[]
            {
                this.OutputFolder, 
                StringProtection.StringDecryptor.DecryptStringUTF8("kZsMy73T"), 
                this.DatabaseName, 
                StringProtection.StringDecryptor.DecryptStringUTF8("7FY70WKt"), 
                user.Name + 
                StringProtection.StringDecryptor.DecryptStringUTF8("TU3rmMhe")
            });
            string userRightSide = this.getUserRightSide(user);
            // WriteAllText replaces an existing file, so two users with the same name leave only
            // the last page.
            System.IO.File.WriteAllText(pagePath, userRightSide);
            return content;
        }

        private string getUserRightSide(UserItem user)
        {
            // Seven crumbs from the root down to the user; only the last one, the user itself, is
            // built without a link argument.
            string breadCrumbs = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new BreadCrumbItem[]
            {
                new BreadCrumbItem(StringProtection.StringDecryptor.DecryptStringUTF8("DpXimvqr+i8="), StringProtection.StringDecryptor.DecryptStringUTF8("uxW/1UoheMyOYGGGXr6WwQ==")), 
                new BreadCrumbItem(this.ServerName, StringProtection.StringDecryptor.DecryptStringUTF8("mietPYIUW5No")), 
                new BreadCrumbItem(this.DatabasesRootName, StringProtection.StringDecryptor.DecryptStringUTF8("tEhuwiMAq+YNHV9onvvQ0g==")), 
                new BreadCrumbItem(this.DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("zmYZGOOyvXo=")), 
                new BreadCrumbItem(this.securityRootName, StringProtection.StringDecryptor.DecryptStringUTF8("DMvQfveD4Tne/+WSXIiD83k=")), 
                new BreadCrumbItem(this.usersRootItem.Name, StringProtection.StringDecryptor.DecryptStringUTF8("47qu94oeVKknjiljXi+JsDA=")), 
                new BreadCrumbItem(user.Name)
            });
            string page = HtmlTree.TreeItemBuilder.GetHead(user.Name, StringProtection.StringDecryptor.DecryptStringUTF8("cLgg6QRSGnbkwZtjg29sVljQNU4ffR0GQRiJkmI="), breadCrumbs);
            // The description needs all three checks: the flag set, a non-null object and a
            // non-empty Value; otherwise no empty block is written.
            if (user.IsIncludeDescription)
            {
                if (user.Description != null)
                {
                    if (!string.IsNullOrEmpty(user.Description.Value))
                    {
                        page += HtmlTree.TreeItemBuilder.GetDescriptionBlock(user.Description);
                    }
                }
            }
            if (user.IsIncludeProperties)
            {
                page += HtmlTree.TreeItemBuilder.GetBlock(user.ExpanderPropertiesName, HtmlTree.TreeItemBuilder.GetNameValueList(user.Properties, user.ColumnHeaderName, user.ColumnHeaderValue), true, 10);
            }
            // An empty or null script adds no block even when the flag is set.
            if (user.IsIncludeSQLScript && !string.IsNullOrEmpty(user.SQLScript))
            {
                page += HtmlTree.TreeItemBuilder.GetSQLScriptBlock(user.ExpanderSQLScript, user.SQLScript);
            }
            // The footer closes the page after whichever blocks were added.
            return page + HtmlTree.TreeItemBuilder.GetFooter();
        }
        private static bool isItemChecked(BaseTreeViewItem x) => x.IsChecked;
    }
}
