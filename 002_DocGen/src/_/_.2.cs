using System.IO;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
namespace 儼
{
    partial class 兔 : 兎
    {
        private FunctionsRootItem functionsRootItem;

        private string programmabilityRootName;

        public 兔(FunctionsRootItem _functionItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _programmabilityRootName)
        {
            this.functionsRootItem = _functionItem;
            this.免 = _outputFolder;
            this.dd = _databaseName;
            this.兏 = _serverName;
            this.児 = _databasesRootName;
            this.programmabilityRootName = _programmabilityRootName;
        }

        private string generateForFunction(FunctionItem func)
        {
            string text = System.IO.Path.Combine(this.免, 
                儿.兡.DecryptStringUTF8(""), this.dd, 
                儿.兡.DecryptStringUTF8(""));
            bool flag = !System.IO.Directory.Exists(text);
            if (flag)
            {
                System.IO.Directory.CreateDirectory(text);
            }
            string text2 = 儽.兞.GetTreeRowItem(儽.兞.NodeIndex, func.FullName, 儿.兡.DecryptStringUTF8("6IzXL//mIxpn457Yv/bl75ih"), 
                儿.兡.DecryptStringUTF8("") + 
                this.dd + 
                儿.兡.DecryptStringUTF8("") + 
                func.Name + 
                儿.兡.DecryptStringUTF8("uEuu59Nh"), false);
            string text3 = System.IO.Path.Combine(new string[]
            {
                this.免, 
                儿.兡.DecryptStringUTF8(""), 
                this.dd, 
                儿.兡.DecryptStringUTF8("XUWwSJ1lKCdaXw=="), 
                func.Name + 
                儿.兡.DecryptStringUTF8("")
            });
            string functionRightSide = this.getFunctionRightSide(func);
            System.IO.File.WriteAllText(text3, functionRightSide);
            return text2;
        }

        private string getFunctionRightSide(FunctionItem func)
        {
            string breadCrumbs = 儽.兞.GetBreadCrumbs(new 党[]
            {
                new 党(儿.兡.DecryptStringUTF8("b1eLDd0+s2g="), 儿.兡.DecryptStringUTF8("d82XT7f9GZ0n/4QPR1OVH8hxaXM=")), 
                new 党(this.兏, 儿.兡.DecryptStringUTF8("Css6GEhc5P3ZtuZgKsgZvHi2")), 
                new 党(this.児, 儿.兡.DecryptStringUTF8("DsumZEwYKEpZsRIYv66WEhv5ut4Y")), 
                new 党(this.dd, 儿.兡.DecryptStringUTF8("jssm5I/WCExmelnodOo=")), 
                new 党(this.programmabilityRootName, 儿.兡.DecryptStringUTF8("oiuiYIJokitMi3weotkCRAE1XhAMN6+9")), 
                new 党(this.functionsRootItem.Name, 儿.兡.DecryptStringUTF8("+qvqyOClnVLqqVIZKnSOiQ1n")), 
                new 党(func.FullName)
            });
            string text = 儽.兞.GetHead(func.FullName, 儿.兡.DecryptStringUTF8("ZqvObKTAIJygcK/xSxtnYSuq5bGeNpUOfVHgo5M="), breadCrumbs);
            bool isIncludeDescription = func.IsIncludeDescription;
            if (isIncludeDescription)
            {
                DescriptionObject description = func.Description;
                if (description != null)
                {
                    bool flag = !string.IsNullOrEmpty(func.Description.Value);
                    if (flag)
                    {
                        text += 儽.兞.GetDescriptionBlock(func.Description);
                    }
                }
            }
            bool isIncludeProperties = func.IsIncludeProperties;
            if (isIncludeProperties)
            {
                text += 儽.兞.GetBlock(func.ExpanderPropertiesName, 儽.兞.GetNameValueList(func.Properties, func.ColumnHeaderName, func.ColumnHeaderValue), true, 10);
            }
            bool isIncludeSQLScript = func.IsIncludeSQLScript;
            if (isIncludeSQLScript)
            {
                text += 儽.兞.GetSQLScriptBlock(func.ExpanderSQLScript, func.SQLScript);
            }
            return text + 儽.兞.GetFooter();
        }
        private static bool isItemChecked(BaseTreeViewItem x) => x.IsChecked;
    }
}
