/*
 * Roles root of a database, holding RoleItem items; its caption defaults to Roles.
 */
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using System;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    [Serializable]
    public class RolesRootItem : ItemsRootItem<RoleItem>
    {
        public RolesRootItem()
            : base(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Roles"))
        {
        }
    }
}
