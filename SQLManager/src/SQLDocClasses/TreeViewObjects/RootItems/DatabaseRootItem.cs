/*
 * A database node holding its descriptive lists and four sub roots (tables, views,
 * programmability, security), whose checks are tied to its own through HandleSubRoots.
 * BeforeSerialize must run before writing, so that each items root fills its XmlItems; after
 * reading, AfterDeserialize rebuilds Items from them and joins the sub roots again. It re-raises
 * its description object's Updated event as DescriptionUpdated.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System;
using System.Collections.Generic;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    /// <summary>
    /// A database: its description, properties, options and file groups, and the roots of its objects
    /// </summary>
    [Serializable]
    public class DatabaseRootItem : BaseTreeViewRoot
    {
        private DescriptionObject description;

        /// <summary>
        /// Gives an empty name, since serializers need a parameterless constructor.
        /// </summary>
        public DatabaseRootItem() : this(string.Empty) { }

        public DatabaseRootItem(string Name)
            : base(Name)
        {
            this.Description = new DescriptionObject(string.Empty);
            this.Properties = new List<SelectablePropertyObject>();
            this.Options = new List<SelectablePropertyObject>();
            this.FileGroups = new List<DatabaseFileGroupItem>();
            this.IsIncludeDescription = true;
            this.IsIncludeProperties = true;
            this.IsIncludeOptions = true;
            this.IsIncludeFileGroups = true;
            this.TablesRoot = new TablesRootItem();
            this.ViewsRoot = new ViewsRootItem();
            this.ProgrammabilityRoot = new ProgrammabilityRootItem();
            this.SecurityRoot = new SecurityRootItem();
            // Runs once all four roots exist: checking the database then checks each of them, and
            // a change to any one sets the database checked quietly while at least one is checked.
            this.HandleSubRoots(this.TablesRoot, this.ViewsRoot, this.ProgrammabilityRoot, this.SecurityRoot);
        }

        public DescriptionObject Description
        {
            get { return this.description; }
            set
            {
                // The old object is unhooked first, so it no longer raises DescriptionUpdated
                // here; a null description is allowed and is simply left unhooked.
                if (this.description != null) this.description.Updated -= this.Description_Updated;
                this.description = value;
                if (this.description != null) this.description.Updated += this.Description_Updated;
            }
        }

        public List<SelectablePropertyObject> Properties { get; set; }
        public List<SelectablePropertyObject> Options { get; set; }
        public List<DatabaseFileGroupItem> FileGroups { get; set; }
        public bool IsIncludeDescription { get; set; }
        public bool IsIncludeProperties { get; set; }
        public bool IsIncludeOptions { get; set; }
        public bool IsIncludeFileGroups { get; set; }

        public TablesRootItem TablesRoot { get; set; }
        public ViewsRootItem ViewsRoot { get; set; }
        public ProgrammabilityRootItem ProgrammabilityRoot { get; set; }
        public SecurityRootItem SecurityRoot { get; set; }

        public event EventHandler DescriptionUpdated;

        private void Description_Updated(object sender, EventArgs e)
        {
            // The sender becomes this database, so a listener learns which database's description
            // changed.
            this.DescriptionUpdated?.Invoke(this, e);
        }

        public override bool IsVisible
        {
            get { return this.IsChecked; }
        }

        public override void InitIncludes()
        {
            this.TablesRoot.InitIncludes();
            this.ViewsRoot.InitIncludes();
            this.ProgrammabilityRoot.InitIncludes();
            this.SecurityRoot.InitIncludes();
        }

        internal void BeforeSerialize()
        {
            this.TablesRoot.BeforeSerialize();
            this.ViewsRoot.BeforeSerialize();
            this.ProgrammabilityRoot.BeforeSerialize();
            this.SecurityRoot.BeforeSerialize();
        }

        internal void AfterDeserialize()
        {
            this.TablesRoot.AfterDeserialize();
            this.ViewsRoot.AfterDeserialize();
            // Runs only after the roots above have rebuilt their Items; here only tables and views
            // items get their own AfterDeserialize.
            this.TablesRoot.XmlItems.ForEach(x => x.AfterDeserialize());
            this.ViewsRoot.XmlItems.ForEach(x => x.AfterDeserialize());
            this.ProgrammabilityRoot.AfterDeserialize();
            this.SecurityRoot.AfterDeserialize();
            // A serializer builds the object through the constructor, which joined freshly made
            // roots, and then replaces the root properties with those it read; this call joins the
            // read roots instead.
            this.HandleSubRoots(this.TablesRoot, this.ViewsRoot, this.ProgrammabilityRoot, this.SecurityRoot);
        }
    }
}
