/*
 * A tree view item for a role that adds a list of user names to the base data. It also has
 * read-only caption text, fetched through LanguageManager.GetLanguageVariableValue with arguments
 * from StringDecryptor.DecryptStringUTF8. Assigning a different Users list raises change
 * notifications for both Users and the derived UsersVisibility. UsersVisibility is true only when
 * the list is non-null and non-empty.
 */
using System;
using System.Collections.Generic;
using Language;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;


namespace SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems
{
    [Serializable()]
    public class RoleItem : BaseTreeViewItem
    {
        private List<string> users;

        /// <summary>
        /// Passes a new empty list, so a role built this way starts with UsersVisibility false
        /// rather than with a null list.
        /// </summary>
        public RoleItem()
            : this(0, string.Empty, string.Empty, string.Empty, string.Empty, new List<string>())
        {

        }

        public RoleItem(int Id, string Schema, string Name, string SQLScript, string Description, List<string> Users)
            : base(Id, Schema, Name, SQLScript, Description, false)
        {
            // The caller's list is stored by reference, not copied. Later changes made through
            // that list show up in this item without any notification.
            this.Users = Users;
        }


        /// <summary>
        /// Caption getters have no setter or field; each read repeats the DecryptStringUTF8 and
        /// GetLanguageVariableValue calls.
        /// </summary>
        public string ExpanderPropertiesName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("QLza9a5uaj/8TJz2G4wmXw=="), StringProtection.StringDecryptor.DecryptStringUTF8("QLza9a5uaj/8TJz2G4wmXw==")); }
        }

        public string ExpanderSQLScript
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw=="), StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw==")); }
        }

        public string ColumnHeaderName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("bW1EcwPkI09/"), StringProtection.StringDecryptor.DecryptStringUTF8("lidTWXbi8bNM7GQ2xI+E4w==")); }
        }

        public string ColumnHeaderValue
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("6l0rQefcJnyJQyL8YNGE+Q=="), StringProtection.StringDecryptor.DecryptStringUTF8("6l0rQefcJnyJQyL8YNGE+Q==")); }
        }

        public string ColumnHeaderIsChecked
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA=="), StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA==")); }
        }

        /// <summary>
        /// Gets the name of the expander members.
        /// </summary>
        public string ExpanderMembers
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("o+qBxBhPCh49+FV9gJkQ9w=="), StringProtection.StringDecryptor.DecryptStringUTF8("o+qBxBhPCh49+FV9gJkQ9w==")); }
        }

        /// <summary>
        /// Gets or sets the users that belong to the role.
        /// </summary>
        public List<string> Users
        {
            get { return users; }
            set
            {
                // This is a reference comparison, so editing the current list in place raises
                // nothing. A view bound to UsersVisibility only updates when a new list is
                // assigned.
                if (users != value)
                {
                    users = value;
                    OnPropertyChanged(() => Users);

                    OnPropertyChanged(() => UsersVisibility);
                }
            }
        }

        /// <summary>
        /// Gets if the role has users to show or not.
        /// </summary>
        public bool UsersVisibility
        {
            get
            {
                // For example, null gives false, an empty list gives false, and a list with one
                // user gives true.
                if (Users != null)
                    return Users.Count > 0;

                return false;
            }
        }
    }
}
