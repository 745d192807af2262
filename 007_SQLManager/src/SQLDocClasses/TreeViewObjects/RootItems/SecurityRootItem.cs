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
            this.HandleSubRoots(this.UsersRoot, this.RolesRoot, this.SchemasRoot);
        }
    }
}
