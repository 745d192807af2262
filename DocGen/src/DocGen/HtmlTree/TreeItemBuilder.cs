using System;
using System.Collections.Generic;

namespace DocGen.HtmlTree
{
    internal class TreeItemBuilder
    {
        internal const string DocType = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Frameset//EN\" \"http://www.w3.org/TR/html4/frameset.dtd\">";
        internal static SQLManager.Styles.DocumentStyle Style;
        internal static SQLManager.SQLDocClasses.TreeViewObjects.RootItems.CoverPageRootItem CoverPage;
        #region Structural Tags
        /// 
        /// Returns the Footer, which is the part that sits immediately before &lt;/body&gt; and displays at the bottom of the file.
        /// 
        /// The footer for the file. 
        internal static string GetFooter()
        {
            return GetFooter(true);
        }
        /// 
        /// Returns the Footer, which is the part that sits immediately before &lt;/body&gt; and displays at the bottom of the file.
        /// 
        /// Shows the author and the creation date if true
        /// The footer for the file. 
        internal static string GetFooter(bool showOptions)
        {
            string s = string.Empty;
            if(showOptions)
            {s+=StringProtection.StringDecryptor.DecryptStringUTF8("crlIhNTSC4+DHtBM5talLZIDVQ==") + Style.FooterFont.HTMLValue
                    +StringProtection.StringDecryptor.DecryptStringUTF8("Sj0tfnWcZLhR")+Style.FooterColor.HTMLValue+StringProtection.StringDecryptor.DecryptStringUTF8("ktQAAdYNI7vxV7I=")
                    +CoverPage.Author
                    +StringProtection.StringDecryptor.DecryptStringUTF8("F7sYXfQljwN+vool39M=");
             s+=StringProtection.StringDecryptor.DecryptStringUTF8("A7shZ/evgpZ6LWvtd+c+rh/yjg==")+Style.FooterFont.HTMLValue+StringProtection.StringDecryptor.DecryptStringUTF8("DcNGd7qpaavG")
                    +Style.FooterColor.HTMLValue+StringProtection.StringDecryptor.DecryptStringUTF8("wCRaSQdQf7YBjXtU")+CoverPage.CreateDateFormated
                    +StringProtection.StringDecryptor.DecryptStringUTF8("JjmtUnUG1Ga3j6PmBKY=");}
            return s+StringProtection.StringDecryptor.DecryptStringUTF8("xT/y7old/ELifFCIKiAg");
        }

        #endregion // #region Structural Tags
        #region Left Navigation Pane

        /// 
        /// Gets a single row in the tree view.
        /// 
        /// The numeric ID of the row.
        /// The name of the row.
        /// The icon of the row.
        /// The link to take the user to if the user clicks the row.
        /// True if the row is to be expandable, false otherwise.
        /// 
        internal static string GetTreeRowItem(int id, string name, string icon, string link, bool expandable)
        {
            string s = StringProtection.StringDecryptor.DecryptStringUTF8("");
            string styleString=expandable ? StringProtection.StringDecryptor.DecryptStringUTF8("")+id.ToString()+StringProtection.StringDecryptor.DecryptStringUTF8("")+id.ToString()+StringProtection.StringDecryptor.DecryptStringUTF8("pi64Fg==") : StringProtection.StringDecryptor.DecryptStringUTF8("");
            s+=StringProtection.StringDecryptor.DecryptStringUTF8("ODc6bm49Me+t6YP8MYiUWjsyCQ==") + (expandable ? 18 : 5).ToString() + StringProtection.StringDecryptor.DecryptStringUTF8("9NTW") + styleString + StringProtection.StringDecryptor.DecryptStringUTF8("");

            s += StringProtection.StringDecryptor.DecryptStringUTF8("OKUTpA==")+ id.ToString()+ StringProtection.StringDecryptor.DecryptStringUTF8("gsoIiQ==")
                    + icon +StringProtection.StringDecryptor.DecryptStringUTF8("5+sXob7UXfLZiBR/2Fc=")
                    + StringProtection.StringDecryptor.DecryptStringUTF8("2s0QFCPTOVaYQ/5c2BNu") + id.ToString()+ StringProtection.StringDecryptor.DecryptStringUTF8("QtAQFOQzOQ==")+ id.ToString()
                    + StringProtection.StringDecryptor.DecryptStringUTF8("Ba9tmsp7dMcTmCUf/CM/wbwXmpyAvU4=") +link +StringProtection.StringDecryptor.DecryptStringUTF8("yrsgNLVirdyutX20bJt2xK6qGXCqVMpYr3CfzuQQ50/w") + expandable.ToString().ToLower() + StringProtection.StringDecryptor.DecryptStringUTF8("5fAtkGeOe8JFMZ0feJfKT6U=")
                    + Style.NodeFont.HTMLValue+StringProtection.StringDecryptor.DecryptStringUTF8("sUuKA37Fpb/C")+Style.NodeColor.HTMLValue
                    + StringProtection.StringDecryptor.DecryptStringUTF8("PSQL")+ name + StringProtection.StringDecryptor.DecryptStringUTF8("ST9eRVymdLwoiw==");
            s+= StringProtection.StringDecryptor.DecryptStringUTF8("QT8GsAor");

            return s;
        }


        internal static int NodeIndex = 1;
        /// 
        /// Puts the code at the beginning of a section to start the section, where the index is the one set in .NodeIndex.
        /// 
        /// Code to start a native point section. 
        internal static string PointsSectionStart()
        {
            return StringProtection.StringDecryptor.DecryptStringUTF8("") + NodeIndex.ToString()+ StringProtection.StringDecryptor.DecryptStringUTF8(">BM4EX57zXwqMeR/91AU2uXNToeyik4xw8Y44KItBimrxkLpKlimNujNXa+fHGnEoyw==");
        }
        /// 
        /// Puts the code at the end of a section set.
        /// 
        /// Code to end a native point section. 
        internal static string PointsSectionFinish()
        {
            return StringProtection.StringDecryptor.DecryptStringUTF8("WBNh4QwJnBQukB3YmJN5vP647BkSgilRPNpzdFW+NEW9LCY5jUImNPBtfqqFSC798Bhv11oB6uzn");
	}
		#endregion
        #region Head & Body
        /// 
        /// Gets the HTML representing the stuff that goes at the top of the page.
        /// 
        /// The title for the page.
        /// The icon to use in the page.
        /// The basic breadcrumbs of the page.
        /// The top of the page. 
        internal static string GetHead(string title,string icon,string breadCrumbs)
        {
            string s = StringProtection.StringDecryptor.DecryptStringUTF8("1zvasgH4I+zw2cHZGOSaKAFVBR+v7hMBuSr0OliOyHIHY04FTi0R84dGa4ZEYhKzP4449hjDHDXFijrXpHmAc3SRLaTQ4uTzdDtwPfNi8YS4uoAc3ny6ssD0oosHE++GAJNCjdDz");
	s += StringProtection.StringDecryptor.DecryptStringUTF8("");
	s += StringProtection.StringDecryptor.DecryptStringUTF8("");
	s += StringProtection.StringDecryptor.DecryptStringUTF8("");
s = s + StringProtection.StringDecryptor.DecryptStringUTF8("ZL3ivnS+bFw=") + title + StringProtection.StringDecryptor.DecryptStringUTF8("");
	s += StringProtection.StringDecryptor.DecryptStringUTF8("");
	s += StringProtection.StringDecryptor.DecryptStringUTF8("QE9aIW2DSp5Vr9riS1bayY5OsN6SG+VF4fczuhjHfA==");

            s += breadCrumbs;
			s += StringProtection.StringDecryptor.DecryptStringUTF8("OD0+AqqsPRyATCQQmh1+zx3McEnfVqK0CQBMe159");
            if (!string.IsNullOrEmpty(icon))
                s += StringProtection.StringDecryptor.DecryptStringUTF8("k07dqZEDhUhKBhviI56Ff3kGgVSUWm5mLlLvYA==") + icon + StringProtection.StringDecryptor.DecryptStringUTF8("Ph4yPjUqNRxKBi43NlmXPtezkL6G");
            s += StringProtection.StringDecryptor.DecryptStringUTF8("TUkbDYknkUQTbBopnu+n/2oi5idgioDgsvePMQ==") + Style.TitleFont.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("XKELNItKvs4P") + Style.TitleColor.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("XU432C8fq4Xf0UWnEQ==") + title + StringProtection.StringDecryptor.DecryptStringUTF8("M4dB7/siigXyqU9BlhiLImEwh2oqvngf09ncrS8yD+Q=");
			s += StringProtection.StringDecryptor.DecryptStringUTF8("ID3rG3/edbGdxLaaavaeAOgHoaE=");
			s += StringProtection.StringDecryptor.DecryptStringUTF8("lL0GSxbeuFozjNoS");

            return s;
        }

        #endregion // #region Head & Body
        #region Content
        /// 
        /// Gets a single block
        /// 
        /// The caption of the block
        /// The contents of the block
        /// The block as HTML.
        internal static string GetBlock(string caption, string innerHTML)
        {
            return GetBlock(caption, innerHTML, false, 0);
        }
        /// 
        /// Gets a single block
        /// 
        /// The caption of the block
        /// The contents of the block
        /// Whether the inner HTML should be wrapped in a table
        /// The margin value of the block.
        /// The block as HTML.
        internal static string GetBlock(string caption, string innerHTML,bool includeTable,int margin)
        {
            
            String[] table=new string[]{
				StringProtection.StringDecryptor.DecryptStringUTF8("/L36/vqyShCTJMlr9l6/VVC4bkMYi0wJJ/JWqDLcsI0Aki84/L262y0NwUBHkQJJsGplACIPJfSofVww"),
                Style.TableBorder.HTMLValue,
                StringProtection.StringDecryptor.DecryptStringUTF8("NVSzXforGAsShWoZQSq28QFjjt9X6skv17cJ6DB9aMjRZA=="),
                Style.TableHeaderBackground.HTMLValue,
                StringProtection.StringDecryptor.DecryptStringUTF8("oSSJFCZZafYvGUDdlVlDw8RRvkFXqXhmIryxZwtQwbQLlw34"),
                Style.TableHeaderColor.HTMLValue,
                StringProtection.StringDecryptor.DecryptStringUTF8("7bgd"),
                Style.TableHeaderFont.HTMLValue,
                StringProtection.StringDecryptor.DecryptStringUTF8("YaRX"),
                caption,
                StringProtection.StringDecryptor.DecryptStringUTF8("6rk5bSd01T3JjZA=")
			};
            string s= string.Concat(table);
            s += StringProtection.StringDecryptor.DecryptStringUTF8("Z7u9VsEur4g9");
            if(includeTable)
            {s+= StringProtection.StringDecryptor.DecryptStringUTF8("jrlc+MQcKMJV9qcl9Ajh74aNLq9y7brWS/PxQSNzdFGZkw84g0SBz5cDjgU/gAuq3EcC5Bk/IqrzPsLEbsF8vVjJU9xybiM=")+ margin.ToString()+ StringProtection.StringDecryptor.DecryptStringUTF8("iImyHMMw");}
            s += innerHTML;
			if (includeTable)
			{
            	s += StringProtection.StringDecryptor.DecryptStringUTF8("uT+OqIMRG8cv");
			}
			s +=StringProtection.StringDecryptor.DecryptStringUTF8("TT/KJCxf8qqeVKmCTgI1SzVFZaOKRa93Wx4Zs3M=");
            return s;
        }
        /// 
        /// Creates a string that displays a list of selected name/value columns - basically, values that have been gathered with a .GetAllSelected() function.
        /// 
        /// The list of name/values property objects.
        /// The name of the Name column (usually Column).
        /// The name of the Value column (usually Value).
        /// The HTML for the name/value list.
        internal static String GetNameValueList(List<SQLManager.SQLDocClasses.Objects.SelectablePropertyObject> items, String nameColumn, String valueColumn)
        {
            string s = GetTableRow(true, new String[]{nameColumn, valueColumn});
            foreach (SQLManager.SQLDocClasses.Objects.SelectablePropertyObject item in items)
            {
                if (item.IsChecked)
                {
					s += GetTableRow(new string[]{
						item.Name,
						item.Value
					});
                }
            }
            return s;
        }
        /// 
        /// Creates a single row in a table that displays an image in one cell and a hyperlink in the other.
        /// 
        /// The name of the link being gathered.
        /// The URL of the link being gathered.
        /// The image being linked to.
        /// The HTML for the row. 
        internal static string GetImageLinkRow(string name, string link, string image)
        {
            return StringProtection.StringDecryptor.DecryptStringUTF8("sJckNTfGmIinDQ==") + image + StringProtection.StringDecryptor.DecryptStringUTF8("ThwsnJ4q5o+e974f") + link + StringProtection.StringDecryptor.DecryptStringUTF8("KkSabzVEuK3M4Fzqgy6qois=") + Style.CellLinkColor.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("cMB4") + Style.CellLinkFont.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("/6QB") + name + StringProtection.StringDecryptor.DecryptStringUTF8("8rU5FhZ4IHqGPCAlsC+OxhIfejeoynw=");
        }

        /// 
        /// Creates a row in a table.
        /// 
        /// A list of the strings to use in the table.
        /// The HTML for the row.
        internal static string GetTableRow(String[] columns)
        {
            return GetTableRow(false, columns);
        }

        /// 
        /// Creates a row in a table, consisting of one more more columns where one column is an image and one is a hyperlink
        /// 
        /// Whether this table is a header of a block.
        /// Columns to display
        /// The HTML row for the table.
        internal static string GetTableImageLinkRow(bool isheader,DocGen.DataObjects.ImageLinkItem[] columns)
        {
            string s ="";
            if (columns != null && columns.Length > 0)
            {
                s += StringProtection.StringDecryptor.DecryptStringUTF8("nD3ay/g=");
                for (int i = 0; i < columns.Length; i++)
                {
                    DocGen.DataObjects.ImageLinkItem column = columns[i];
                    int offset = string.IsNullOrEmpty(column.Image) ? 0 : column.Width;
                    string font = isheader ? Style.CellHeaderFont.HTMLValue : Style.CellTextFont.HTMLValue;
                    string border = isheader ? Style.CellHeaderBorder.HTMLValue : Style.CellTextBorder.HTMLValue;
					string f = (isheader ? string.Empty : StringProtection.StringDecryptor.DecryptStringUTF8("kMkw") + font + StringProtection.StringDecryptor.DecryptStringUTF8("kMk=") + border + StringProtection.StringDecryptor.DecryptStringUTF8("LUQ="));
                    s += StringProtection.StringDecryptor.DecryptStringUTF8("vJ1igeM=") + offset.ToString() + StringProtection.StringDecryptor.DecryptStringUTF8("43/FUfU=") + f + StringProtection.StringDecryptor.DecryptStringUTF8("yDs=");
                    if (!string.IsNullOrEmpty(column.Image))
                    {
						s += StringProtection.StringDecryptor.DecryptStringUTF8("vJ1igeM=") + column.Image + StringProtection.StringDecryptor.DecryptStringUTF8("01TLDll+Fivnmg==") + column.Width.ToString() + StringProtection.StringDecryptor.DecryptStringUTF8("8nUJCIOLbYnC") + column.Height.ToString() + StringProtection.StringDecryptor.DecryptStringUTF8("aELrj4Ud3QI=");
                    }
                    s+=StringProtection.StringDecryptor.DecryptStringUTF8("brkluduw");
                    string color = isheader ? Style.CellHeaderColor.HTMLValue : Style.CellTextColor.HTMLValue;
                    s += StringProtection.StringDecryptor.DecryptStringUTF8("") + font + StringProtection.StringDecryptor.DecryptStringUTF8("niU=") + border + StringProtection.StringDecryptor.DecryptStringUTF8("Gdtyu+a9Pdfa") + color + StringProtection.StringDecryptor.DecryptStringUTF8("HCSO");
                    if (!string.IsNullOrEmpty(column.Link))
                    {s += StringProtection.StringDecryptor.DecryptStringUTF8("vJ1igeM=") + column.Link + StringProtection.StringDecryptor.DecryptStringUTF8("RDTEjVuORifatg==") + Style.CellLinkFont.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("1FVWWRk57ldfeB+prpdm") + Style.CellLinkColor.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("T0Tx");}
                    s+= column.Name;
                    if (!string.IsNullOrEmpty(column.Link))
                    {s+= StringProtection.StringDecryptor.DecryptStringUTF8("6vfa8boK");}
                    s += StringProtection.StringDecryptor.DecryptStringUTF8("8rVe");
                }
                s += StringProtection.StringDecryptor.DecryptStringUTF8("47t88qzp");
            }
            return s;
        }
        /// 
        /// Creates a row in a table.
        /// 
        /// Whether this table is a header of a block.
        /// A list of the strings to use in the table.
        /// The HTML for the row.
        internal static string GetTableRow(bool isheader,String[] columns)
        {
            string s = "";
            if (columns != null && columns.Length > 0)
            {
				s += StringProtection.StringDecryptor.DecryptStringUTF8("XL0aCzg=");
                for (int i = 0; i < columns.Length; i++)
                {
                    string column = columns[i];
					string font = isheader ? Style.CellHeaderFont.HTMLValue : Style.CellTextFont.HTMLValue;
                    string border = isheader ? Style.CellHeaderBorder.HTMLValue : Style.CellTextBorder.HTMLValue;
                    string color =(isheader ? Style.CellHeaderColor.HTMLValue : Style.CellTextColor.HTMLValue);
					s=string.Concat(s, StringProtection.StringDecryptor.DecryptStringUTF8("hb/rPkWDG4LCO+Yq"), font, StringProtection.StringDecryptor.DecryptStringUTF8("258="), border, StringProtection.StringDecryptor.DecryptStringUTF8("4at6s451VQ9S"), color, StringProtection.StringDecryptor.DecryptStringUTF8("xjT8"), column, StringProtection.StringDecryptor.DecryptStringUTF8("vjm1qQvg"));
                }
				s += StringProtection.StringDecryptor.DecryptStringUTF8("5rltkTW4");
            }
            return s;
        }
        #endregion // #region Content
        #region Other Block Functions
        /// 
        /// Returns a block of HTML code containing a description using a description object.
        /// 
        /// A description object
        /// An HTML string containing the information of the description
        internal static String GetDescriptionBlock(SQLManager.SQLDocClasses.Objects.DescriptionObject description)
        {
            if (description != null)
            {

                String title = description.Title;
				return GetBlock(title, StringProtection.StringDecryptor.DecryptStringUTF8("1D28A9ndidp+VlD5lXGA4g7w+NMvuF3X")+Style.CellTextFont.HTMLValue+StringProtection.StringDecryptor.DecryptStringUTF8("BbN+37IxETPO")+Style.CellTextColor.HTMLValue+StringProtection.StringDecryptor.DecryptStringUTF8("jbgCAQ==")+description.Value+StringProtection.StringDecryptor.DecryptStringUTF8("we6oMOQP7Fw="), true, 10);
            }
            else return string.Empty;
			
        }
        #endregion // #region Other Block Functions
        #region Breadcrumbs

        /// 
        /// Gets the breadcrumbs from an array of break objects.
        /// 
        /// The array of breadcrumbs to use.
        /// The HTML for the breadcrumbs. 
        internal static string GetBreadCrumbs(DocGen.DataObjects.BreadCrumbItem[] items)
        {
            string s = StringProtection.StringDecryptor.DecryptStringUTF8("gL3GOuLKBDzHAxRRMw8PBo3kG1y0yVlzt+JhtcnfC3KgDwQ=");
            int i = 0;
            foreach (DocGen.DataObjects.BreadCrumbItem brk in items)
            {
                if (!string.IsNullOrEmpty(brk.Link))
                {
                    s += StringProtection.StringDecryptor.DecryptStringUTF8("irnj/RU6lAbpbA==") + brk.Link + StringProtection.StringDecryptor.DecryptStringUTF8("PSQL");
                }
                s += StringProtection.StringDecryptor.DecryptStringUTF8("nzuUapm/URNj2ooD7rI=") + Style.BreadCrumbFont.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("bMHbRLtaTr4/") + Style.BreadCrumbColor.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("B8DAzw==") + brk.Name + StringProtection.StringDecryptor.DecryptStringUTF8("2T9uA7JHQeE=");
                if (!string.IsNullOrEmpty(brk.Link))
                {
                    s += StringProtection.StringDecryptor.DecryptStringUTF8("7L0P4oE=");
                }
                i++;
                if (i < items.Length)
                {
                    s += StringProtection.StringDecryptor.DecryptStringUTF8("jcXJjih662+Fu+pwXmoVRdKULvc=");
                }

            }
            s+= StringProtection.StringDecryptor.DecryptStringUTF8("Szv0qimb9w==");
            return s;

        }
        #endregion #region Breadcrumbs

        /// 
        /// Gets the HTML code for formatting SQL Script
        /// 
        /// The caption of the table
        /// The script to turn into the HTML
        /// The formatted Script. 
        internal static string GetSQLScriptBlock(string caption, string script)
        {
            string html = StringProtection.StringDecryptor.DecryptStringUTF8("82SR") + Style.CellTextFont.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("MtNJjZEomTR4") + Style.CellTextColor.HTMLValue + StringProtection.StringDecryptor.DecryptStringUTF8("KUB2FQ==") + script.Replace(StringProtection.StringDecryptor.DecryptStringUTF8("Ggc="), StringProtection.StringDecryptor.DecryptStringUTF8("")) + StringProtection.StringDecryptor.DecryptStringUTF8("ZgE=");
            return GetBlock(caption, html);

        }
    }
}
