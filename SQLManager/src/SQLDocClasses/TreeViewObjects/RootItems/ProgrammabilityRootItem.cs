/*
 * Groups the stored procedure, function and default roots under one checkable node and keeps their
 * check state in step in both directions. Checking or unchecking this node pushes the value to all
 * three sub-roots. A check change on any sub-root sets this node to checked when at least one
 * sub-root is checked. Each direction detaches the opposite handlers while it writes, so one
 * change does not bounce back. Include options toggled here are copied to the matching option on
 * each sub-root, and the serialization hooks are forwarded to all three sub-roots.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System;
using System.Collections.Generic;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    [Serializable]
    public class ProgrammabilityRootItem : BaseTreeViewRoot
    {
        #region fields

        private StoredProceduresRootItem storedProceduresRoot;

        private FunctionsRootItem functionsRoot;

        private DefaultsRootItem defaultsRoot;

        #endregion

        #region ctor

        public ProgrammabilityRootItem()
            : base(Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.EXPANDER_NAME_PROGRAMMABILITY))
        {
            // Only the properties option is created here. SubRootItems starts empty and receives
            // its three members in InitIncludes.
            this.IncludeProperties = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.INCLUDE_PROPERTIES), true);
            this.StoredProceduresRoot = new StoredProceduresRootItem();
            this.FunctionsRoot = new FunctionsRootItem();
            this.DefaultsRoot = new DefaultsRootItem();

            this.SubRootItems = new List<BaseTreeViewRoot>();

            // The handlers for both directions of the check sync are attached at construction;
            // InitIncludes only adds the include option handlers.
            this.HandlePropertyChanged();
            this.HandleStoredProceduresRootPropertyChanged();
            this.HandleFunctionsRootPropertyChanged();
            this.HandleDefaultsRootPropertyChanged();
        }

        #endregion

        #region props

        public string ExpanderIncludesName { get { return Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.EXPANDER_INCLUDES); } }

        private SelectableObject includeProperties;
        public SelectableObject IncludeProperties
        {
            get { return this.includeProperties; }
            set { this.includeProperties = value; }
        }

        /// <summary>
        /// Unlike the sub-roots, this node offers no parameters option. A new list is returned on
        /// each read.
        /// </summary>
        public override List<SelectableObject> Includes
        {
            get { return new List<SelectableObject>() { this.IncludeDescription, this.IncludeSQLScript, this.IncludeProperties }; }
        }

        public StoredProceduresRootItem StoredProceduresRoot
        {
            get { return this.storedProceduresRoot; }
            set
            {
                // The notification is raised only when a different instance is assigned; assigning
                // the same reference does nothing.
                if (this.storedProceduresRoot != value)
                {
                    this.storedProceduresRoot = value;
                    this.OnPropertyChanged(() => this.StoredProceduresRoot);
                }
            }
        }

        public FunctionsRootItem FunctionsRoot
        {
            get { return this.functionsRoot; }
            set
            {
                if (this.functionsRoot != value)
                {
                    this.functionsRoot = value;
                    this.OnPropertyChanged(() => this.FunctionsRoot);
                }
            }
        }

        public DefaultsRootItem DefaultsRoot
        {
            get { return this.defaultsRoot; }
            set
            {
                if (this.defaultsRoot != value)
                {
                    this.defaultsRoot = value;
                    this.OnPropertyChanged(() => this.DefaultsRoot);
                }
            }
        }

        public override bool IsVisible
        {
            get
            {
                // The node is visible when at least one sub-root is visible; if all three are
                // hidden, the group is hidden too.
                return this.StoredProceduresRoot.IsVisible ||
                       this.FunctionsRoot.IsVisible ||
                       this.DefaultsRoot.IsVisible;
            }
        }

        #endregion

        #region internal

        internal void BeforeSerialize()
        {
            // Each sub-root copies its Items into its typed XmlItems list, so all three calls must
            // run before the tree is serialized.
            this.StoredProceduresRoot.BeforeSerialize();
            this.FunctionsRoot.BeforeSerialize();
            this.DefaultsRoot.BeforeSerialize();
        }

        internal void AfterDeserialize()
        {
            this.StoredProceduresRoot.AfterDeserialize();
            this.FunctionsRoot.AfterDeserialize();
            this.DefaultsRoot.AfterDeserialize();

            // Root_PropertyChanged is attached to the sub-root instances present after
            // deserialization, so that child check changes reach this node again.
            this.HandleStoredProceduresRootPropertyChanged();
            this.HandleFunctionsRootPropertyChanged();
            this.HandleDefaultsRootPropertyChanged();
        }

        #endregion

        #region public

        public override void InitIncludes()
        {
            this.StoredProceduresRoot.InitIncludes();
            this.FunctionsRoot.InitIncludes();
            this.DefaultsRoot.InitIncludes();

            // The list is rebuilt on each call, in the order stored procedures, functions,
            // defaults.
            this.SubRootItems = new List<BaseTreeViewRoot>() { this.StoredProceduresRoot, this.FunctionsRoot, this.DefaultsRoot };
            
            // These handlers copy each include option's state to the same option on every
            // sub-root. Like the sub-root calls above, calling this again subscribes them again.
            this.IncludeDescription.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IncludeDescription_PropertyChanged);
            this.IncludeProperties.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IncludeProperties_PropertyChanged);
            this.IncludeSQLScript.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IncludeSQLScript_PropertyChanged);
        }

        #endregion

        #region private

        private void UnHandleStoredProceduresRootPropertyChanged()
        {
            this.StoredProceduresRoot.PropertyChanged -= this.Root_PropertyChanged;
        }

        private void HandleStoredProceduresRootPropertyChanged()
        {
            this.StoredProceduresRoot.PropertyChanged += this.Root_PropertyChanged;
        }

        private void UnHandleFunctionsRootPropertyChanged()
        {
            this.FunctionsRoot.PropertyChanged -= this.Root_PropertyChanged;
        }

        private void HandleFunctionsRootPropertyChanged()
        {
            this.FunctionsRoot.PropertyChanged += this.Root_PropertyChanged;
        }

        private void UnHandleDefaultsRootPropertyChanged()
        {
            this.DefaultsRoot.PropertyChanged -= this.Root_PropertyChanged;
        }

        private void HandleDefaultsRootPropertyChanged()
        {
            this.DefaultsRoot.PropertyChanged += this.Root_PropertyChanged;
        }

        private void UnHandlePropertyChanged()
        {
            this.PropertyChanged -= this.ProgrammabilityRootItem_PropertyChanged;
        }

        private void HandlePropertyChanged()
        {
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ProgrammabilityRootItem_PropertyChanged);
        }

        #endregion

        #region event handler

        private void Root_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsChecked changes matter here; other property changes of a sub-root are
            // ignored.
            if (e.PropertyName == Resources.ModelExpandersStrings.IS_CHECKED)
            {
                // This node's own handler is detached while IsChecked is recomputed, because
                // otherwise it would push the result back down to every sub-root. Example: if only
                // FunctionsRoot is checked, the result here is true, and without the detach
                // StoredProceduresRoot and DefaultsRoot would be checked as well.
                this.UnHandlePropertyChanged();

                this.IsChecked = this.StoredProceduresRoot.IsChecked || this.FunctionsRoot.IsChecked || this.DefaultsRoot.IsChecked ? true : false;

                this.HandlePropertyChanged();
            }
        }

        private void ProgrammabilityRootItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Resources.ModelExpandersStrings.IS_CHECKED)
            {
                // The sub-root handlers are detached while the value is pushed down, because
                // otherwise the first assignment would recompute this node from a mix of old and
                // new child values. Example: unchecking this node sets StoredProceduresRoot to
                // false while the other two are still true, so the OR would set this node back to
                // true.
                this.UnHandleStoredProceduresRootPropertyChanged();
                this.UnHandleFunctionsRootPropertyChanged();
                this.UnHandleDefaultsRootPropertyChanged();

                this.StoredProceduresRoot.IsChecked = this.IsChecked;
                this.FunctionsRoot.IsChecked = this.IsChecked;
                this.DefaultsRoot.IsChecked = this.IsChecked;

                this.HandleStoredProceduresRootPropertyChanged();
                this.HandleFunctionsRootPropertyChanged();
                this.HandleDefaultsRootPropertyChanged();
            }
        }

        private void IncludeSQLScript_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Resources.ModelExpandersStrings.IS_CHECKED)
            {
                // Each assignment can in turn trigger the sub-root's own SQL script handler, which
                // that sub-root's InitIncludes attached.
                this.StoredProceduresRoot.IncludeSQLScript.IsChecked = this.IncludeSQLScript.IsChecked;
                this.FunctionsRoot.IncludeSQLScript.IsChecked = this.IncludeSQLScript.IsChecked;
                this.DefaultsRoot.IncludeSQLScript.IsChecked = this.IncludeSQLScript.IsChecked;
            }
        }

        private void IncludeProperties_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Resources.ModelExpandersStrings.IS_CHECKED)
            {
                // Forwards the properties option the same way; each sub-root's properties option
                // is a separate object, created in that sub-root's constructor.
                this.StoredProceduresRoot.IncludeProperties.IsChecked = this.IncludeProperties.IsChecked;
                this.FunctionsRoot.IncludeProperties.IsChecked = this.IncludeProperties.IsChecked;
                this.DefaultsRoot.IncludeProperties.IsChecked = this.IncludeProperties.IsChecked;
            }
        }

        private void IncludeDescription_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Resources.ModelExpandersStrings.IS_CHECKED)
            {
                // The description option is forwarded last; all three sub-roots receive the same
                // value.
                this.StoredProceduresRoot.IncludeDescription.IsChecked = this.IncludeDescription.IsChecked;
                this.FunctionsRoot.IncludeDescription.IsChecked = this.IncludeDescription.IsChecked;
                this.DefaultsRoot.IncludeDescription.IsChecked = this.IncludeDescription.IsChecked;
            }
        }

        #endregion
    }
}
