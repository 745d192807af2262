/*
 * Base for items that carry a name and checked, selected, loaded and busy flags. Each setter calls
 * OnPropertyChanged only when the value actually changes, so no-op assignments raise nothing. The
 * shorter constructors chain into the three-argument one, defaulting to an empty name and false
 * flags.
 */
using System;
using SQLManager.SQLDocClasses.Objects;

namespace SQLManager.SQLDocClasses.TreeViewObjects.BaseItems
{
    [Serializable]
    public class BaseItem : NotifyPropertyClass
    {
        public BaseItem() : this(string.Empty, false, false) { }
        public BaseItem(string Name) : this(Name, false, false) { }
        public BaseItem(string Name, bool IsChecked) : this(Name, IsChecked, false) { }

        public BaseItem(string Name, bool IsChecked, bool IsSelected)
        {
            this.Name = Name;
            this.IsChecked = IsChecked;
            this.IsSelected = IsSelected;

            Loaded = false;
            IsBusy = false;
        }

        private bool loaded;
        /// <summary>
        /// Loaded also raises a change for NotLoaded, because that property is computed from the
        /// same field and has no setter of its own.
        /// </summary>
        public bool Loaded { get { return loaded; } set { if (loaded != value) { loaded = value; OnPropertyChanged(() => Loaded); OnPropertyChanged(() => NotLoaded); } } }

        public bool NotLoaded { get { return !loaded; } }

        private bool isBusy;
        public bool IsBusy { get { return isBusy; } set { if (isBusy != value) { isBusy = value; OnPropertyChanged(() => IsBusy); } } }

        private bool isChecked;
        public bool IsChecked { get { return isChecked; } set { if (isChecked != value) { isChecked = value; OnPropertyChanged(() => IsChecked); } } }
        
        private bool isSelected;
        public bool IsSelected { get { return isSelected; } set { if (isSelected != value) { isSelected = value; OnPropertyChanged(() => IsSelected); } } }

        private string name;
        public string Name { get { return name; } set { if (name != value) { name = value; OnPropertyChanged(() => Name); } } }
    }
}
