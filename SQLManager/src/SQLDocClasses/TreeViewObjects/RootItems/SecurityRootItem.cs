/*
 * Groups a database's users, roles and schemas roots as sub roots: checking this root checks all
 * three, and it stays checked while any of them is. InitIncludes joins the three roots' includes
 * and passes this root's description and script include checks down to them. The root is visible
 * when any sub root is.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    /// <summary>
    /// A database's users, roles and schemas
    /// </summary>
    [Serializable]
    public class SecurityRootItem : BaseTreeViewRoot
    {
        public SecurityRootItem()
            : base(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Security"))
        {
            this.UsersRoot = new UsersRootItem();
            this.RolesRoot = new RolesRootItem();
            this.SchemasRoot = new SchemasRootItem();
            this.HandleSubRoots(this.UsersRoot, this.RolesRoot, this.SchemasRoot);
        }

        public UsersRootItem UsersRoot { get; set; }
        public RolesRootItem RolesRoot { get; set; }
        public SchemasRootItem SchemasRoot { get; set; }

        public override bool IsVisible
        {
            get { return this.UsersRoot.IsVisible || this.RolesRoot.IsVisible || this.SchemasRoot.IsVisible; }
        }

        public override void InitIncludes()
        {
            this.UsersRoot.InitIncludes();
            this.RolesRoot.InitIncludes();
            this.SchemasRoot.InitIncludes();
            this.IncludeDescription.PropertyChanged += (sender, e) => this.PassOn(e, this.IncludeDescription, x => x.IncludeDescription);
            this.IncludeSQLScript.PropertyChanged += (sender, e) => this.PassOn(e, this.IncludeSQLScript, x => x.IncludeSQLScript);
        }

        /// <summary>
        /// Sets the matching include of the users, roles and schemas roots to this root's include
        /// </summary>
        private void PassOn(System.ComponentModel.PropertyChangedEventArgs e, SelectableObject include, Func<BaseTreeViewRoot, SelectableObject> subRootInclude)
        {
            // Only changes to the include's check are passed on; other property changes are
            // ignored.
            if (e.PropertyName != PROPERTY_IS_CHECKED) return;
            // Example: unchecking this root's description include unchecks the description include
            // of all three roots, and the roles and schemas roots then set IsIncludeDescription to
            // false on their items.
            foreach (var root in new BaseTreeViewRoot[] { this.UsersRoot, this.RolesRoot, this.SchemasRoot })
                subRootInclude(root).IsChecked = include.IsChecked;
        }

        internal void BeforeSerialize()
        {
            this.UsersRoot.BeforeSerialize();
            this.RolesRoot.BeforeSerialize();
            this.SchemasRoot.BeforeSerialize();
        }

        internal void AfterDeserialize()
        {
            this.UsersRoot.AfterDeserialize();
            this.RolesRoot.AfterDeserialize();
            this.SchemasRoot.AfterDeserialize();
            // Joins the deserialized sub roots in place of those the constructor made and joined.
            this.HandleSubRoots(this.UsersRoot, this.RolesRoot, this.SchemasRoot);
        }
    }
}
