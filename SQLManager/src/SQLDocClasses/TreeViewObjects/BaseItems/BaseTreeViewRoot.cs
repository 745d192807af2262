namespace SQLManager.SQLDocClasses.TreeViewObjects.BaseItems
{
    using Language;
    using SQLManager.SQLDocClasses.Interfaces;
    using SQLManager.SQLDocClasses.Objects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    /// <summary>
    /// The base tree view root
    /// </summary>
    public partial class BaseTreeViewRoot :
        SQLManager.SQLDocClasses.TreeViewObjects.BaseItems.BaseItem
    {
        /// <summary>
        /// The include description
        /// </summary>
        private SQLManager.SQLDocClasses.Objects.SelectableObject _IncludeDescription;
        /// <summary>
        /// Gets or sets a value indicating whether [include description].
        /// </summary>
        /// <value><c>true</c> if [include description]; otherwise, <c>false</c>.</value>
        public SQLManager.SQLDocClasses.Objects.SelectableObject IncludeDescription
        {
            get
            {
                return _IncludeDescription;
            }
            set
            {
                _IncludeDescription = value;
            }
        }

        /// <summary>
        /// The include SQL script
        /// </summary>
        private SQLManager.SQLDocClasses.Objects.SelectableObject _IncludeSQLScript;
        /// <summary>
        /// Gets or sets a value indicating whether [include SQL script].
        /// </summary>
        /// <value><c>true</c> if [include SQL script]; otherwise, <c>false</c>.</value>
        public SQLManager.SQLDocClasses.Objects.SelectableObject IncludeSQLScript
        {
            get
            {
                return _IncludeSQLScript;
            }
            set
            {
                _IncludeSQLScript = value;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTreeViewRoot"/> class.
        /// </summary>
        /// <param name="Name">The name.</param>
        public BaseTreeViewRoot(string Name)
            : base(Name)
        {
            IncludeDescription = new SelectableObject(
                LanguageManager
                .GetLanguageVariableValue("", ""),true);
            IncludeSQLScript = new SelectableObject(
                LanguageManager
                .GetLanguageVariableValue("", ""),true);
        }

        /// <summary>
        /// Initializes the includes.
        /// </summary>
        public virtual void InitIncludes()
        {
            IncludeDescription.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(IncludeDescription_PropertyChanged);
            IncludeSQLScript.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(IncludeSQLScript_PropertyChanged);
        }

        /// <summary>
        /// The is expanded
        /// </summary>
        private bool isExpanded;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value><c>true</c> if this instance is expanded; otherwise, <c>false</c>.</value>
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged(() => IsExpanded);
                }
            }
        }

        /// <summary>
        /// The items
        /// </summary>
        private List<BaseTreeViewItem> _Items;
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        [XmlIgnore]
        public List<BaseTreeViewItem> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                if (_Items != value)
                {
                    _Items = value;
                    OnPropertyChanged(() => Items);
                    OnPropertyChanged(() => ItemsCount);
                    OnPropertyChanged(() => ItemsVisible);
                }
            }
        }
        /// <summary>
        /// The sub root items
        /// </summary>
        private List<BaseTreeViewRoot> _SubRootItems;
        /// <summary>
        /// Gets or sets the sub root items.
        /// </summary>
        /// <value>The sub root items.</value>
        [XmlIgnore]
        public List<BaseTreeViewRoot> SubRootItems
        {
            get
            {
                return _SubRootItems;
            }
            set
            {
                if (_SubRootItems != value)
                {
                    _SubRootItems = value;
                    OnPropertyChanged(() => SubRootItems);
                    OnPropertyChanged(() => ItemsCount);
                    OnPropertyChanged(() => ItemsVisible);
                }
            }
        }

        /// <summary>
        /// Gets the includes.
        /// </summary>
        /// <value>The includes.</value>
        public virtual List<SelectableObject> Includes
        {
            get
            {
                return new List<SelectableObject>()
                    {
                        IncludeDescription
                        ,IncludeSQLScript                       
                     };
            }
        }
        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <value>The items count.</value>
        public int ItemsCount
        {
            get
            {
                if (Items == null || Items.Count <= 0)
                {
                    if (SubRootItems == null || SubRootItems.Count <= 0)
                        return 0;

                    return SubRootItems.Count;
                }

                return Items.Count;
            }
        }

        /// <summary>
        /// Gets the checked items count.
        /// </summary>
        /// <value>The checked items count.</value>
        public int CheckedItemsCount
        {
            get
            {
                if (Items != null && Items.Count > 0
                    && Items.Where(x => x.IsChecked).Count() > 0)
                {
                    return Items.Where(x => x.IsChecked).Count();
                }
                else if (SubRootItems != null && SubRootItems.Count > 0
                    && SubRootItems.Where(x => x.IsChecked).Count() > 0)
                {
                    return SubRootItems.Where(x => x.IsChecked).Count();
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [items visible].
        /// </summary>
        /// <value><c>true</c> if [items visible]; otherwise, <c>false</c>.</value>
        public bool ItemsVisible
        {
            get
            {
                if (Items != null)
                    return Items.Count > 0;

                return false;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        public virtual bool IsVisible
        {
            get
            {
                if (ItemsCount > 0)
                    return IsChecked;

                return false;
            }
        }
    }
}
