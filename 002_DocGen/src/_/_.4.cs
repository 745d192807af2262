using System.IO;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
namespace 儼
{
    partial class 兖 : 兎
    {
        private UsersRootItem usersRootItem;

        private string securityRootName;

        public 兖(UsersRootItem _userItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _securityRootName)
        {
            this.usersRootItem = _userItem;
            this.免 = _outputFolder;
            this.dd = _databaseName;
            this.兏 = _serverName;
            this.児 = _databasesRootName;
            this.securityRootName = _securityRootName;
        }

        private string generateForUser(UserItem user)
        {
            string text = System.IO.Path.Combine(this.免, 
                儿.兡.DecryptStringUTF8("N2ei3Te9"), this.dd, 
                儿.兡.DecryptStringUTF8("NLcN/Pqm"));
            bool flag = !System.IO.Directory.Exists(text);
            if (flag)
            {
                System.IO.Directory.CreateDirectory(text);
            }
            string text2 = 儽.兞.GetTreeRowItem(儽.兞.NodeIndex, user.Name, 儿.兡.DecryptStringUTF8("f5JEHn+tXJ8n"), 
                儿.兡.DecryptStringUTF8("1KGlBGBIxA==") + 
                this.dd + 
                儿.兡.DecryptStringUTF8("ySw07PJL9iE=") + 
                user.Name + 
                儿.兡.DecryptStringUTF8("UIGyshcEUBfM"), false);
            string text3 = System.IO.Path.Combine(new string[]
            {
                this.免, 
                儿.兡.DecryptStringUTF8("kZsMy73T"), 
                this.dd, 
                儿.兡.DecryptStringUTF8("7FY70WKt"), 
                user.Name + 
                儿.兡.DecryptStringUTF8("TU3rmMhe")
            });
            string userRightSide = this.getUserRightSide(user);
            System.IO.File.WriteAllText(text3, userRightSide);
            return text2;
        }

        private string getUserRightSide(UserItem user)
        {
            string breadCrumbs = 儽.兞.GetBreadCrumbs(new 党[]
            {
                new 党(儿.兡.DecryptStringUTF8("DpXimvqr+i8="), 儿.兡.DecryptStringUTF8("uxW/1UoheMyOYGGGXr6WwQ==")), 
                new 党(this.兏, 儿.兡.DecryptStringUTF8("mietPYIUW5No")), 
                new 党(this.児, 儿.兡.DecryptStringUTF8("tEhuwiMAq+YNHV9onvvQ0g==")), 
                new 党(this.dd, 儿.兡.DecryptStringUTF8("zmYZGOOyvXo=")), 
                new 党(this.securityRootName, 儿.兡.DecryptStringUTF8("DMvQfveD4Tne/+WSXIiD83k=")), 
                new 党(this.usersRootItem.Name, 儿.兡.DecryptStringUTF8("47qu94oeVKknjiljXi+JsDA=")), 
                new 党(user.Name)
            });
            string text = 儽.兞.GetHead(user.Name, 儿.兡.DecryptStringUTF8("cLgg6QRSGnbkwZtjg29sVljQNU4ffR0GQRiJkmI="), breadCrumbs);
            bool isIncludeDescription = user.IsIncludeDescription;
            if (isIncludeDescription)
            {
                DescriptionObject description = user.Description;
                if (description != null)
                {
                    bool flag = !string.IsNullOrEmpty(user.Description.Value);
                    if (flag)
                    {
                        text += 儽.兞.GetDescriptionBlock(user.Description);
                    }
                }
            }
            bool isIncludeProperties = user.IsIncludeProperties;
            if (isIncludeProperties)
            {
                text += 儽.兞.GetBlock(user.ExpanderPropertiesName, 儽.兞.GetNameValueList(user.Properties, user.ColumnHeaderName, user.ColumnHeaderValue), true, 10);
            }
            bool isIncludeSQLScript = user.IsIncludeSQLScript;
            if (isIncludeSQLScript && !string.IsNullOrEmpty(user.SQLScript))
            {
                text += 儽.兞.GetSQLScriptBlock(user.ExpanderSQLScript, user.SQLScript);
            }
            return text + 儽.兞.GetFooter();
        }
        private static bool isItemChecked(BaseTreeViewItem x) => x.IsChecked;
    }
}
