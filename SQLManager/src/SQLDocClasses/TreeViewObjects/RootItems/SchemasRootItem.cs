/*
 * Schemas root of a database, holding SchemaItem items; its caption defaults to Schemas.
 */
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using System;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    [Serializable]
    public class SchemasRootItem : ItemsRootItem<SchemaItem>
    {
        public SchemasRootItem()
            : base(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Schemas"))
        {
        }
    }
}
