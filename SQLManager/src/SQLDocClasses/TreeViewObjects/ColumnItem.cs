using System;
using System.ComponentModel;
using SQLManager.SQLDocClasses.Statics;
using Language;
using SQLManager.SQLDocClasses.Objects;
using System.Linq.Expressions;
using System.Xml.Serialization;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;

namespace SQLManager.SQLDocClasses.TreeViewObjects
{
    // Represents a column item in the tree view.
    [Serializable()]
    public class ColumnItem : BaseItem
    {
        #region [ Private Members ]
        private string type; // Stores the data type of the column
        private Objects.DescriptionObject description; // Stores the description of the column
        private int maxLength; // Stores the maximum length of the column
        private int size; // Stores the size of the column
        private bool isNullable; // Stores whether the column is nullable or not
        private string _default; // Stores the default value of the column
        private string boundDefault; // Stores the bound default value of the column
        private int _id; // Stores the column id
        #endregion

        #region [ Public Members ]
        // Event triggered when the description is updated
        public event EventHandler DescriptionUpdated;

        // Get/Set methods that handle the setting and getting of the respective 
        // private variables
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                if (type != value)
                {
                    type = value;
                    OnPropertyChanged(() => Type);
                }
            }
        }
        public Objects.DescriptionObject Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description != value)
                {
                    if (description != null) description.Updated -= Description_Updated;
                    description = value;
                    if (description != null) description.Updated += Description_Updated;
                    OnPropertyChanged(() => Description);
                }
            }
        }
        public int MaxLength
        {
            get
            {
                return maxLength;
            }
            set
            {
                if (maxLength != value)
                {
                    maxLength = value;
                    OnPropertyChanged(() => MaxLength);
                }
            }
        }
        public int Size
        {
            get
            {
                return size;
            }
            set
            {
                if (size != value)
                {
                    size = value;
                    OnPropertyChanged(() => Size);
                }
            }
        }
        public bool IsNullable
        {
            get
            {
                return isNullable;
            }
            set
            {
                if (isNullable != value)
                {
                    isNullable = value;
                    OnPropertyChanged(() => IsNullable);
                }
            }
        }
        public string Default
        {
            get
            {
                return _default;
            }
            set
            {
                if (_default != value)
                {
                    _default = value;
                    OnPropertyChanged(() => Default);
                }
            }
        }
        public string BoundDefault
        {
            get
            {
                return boundDefault;
            }
            set
            {
                if (boundDefault != value)
                {
                    boundDefault = value;
                    OnPropertyChanged(() => BoundDefault);
                }
            }
        }
        #endregion

        #region [ Constructors ]
        // Constructor with default values
        public ColumnItem() : this(0, string.Empty, string.Empty, string.Empty, 0, 0, false, string.Empty, string.Empty) { }

        // Constructor that takes in specific values for all the properties
        public ColumnItem(int columnId, string name, string type, string description, int maxLength, int size, bool isNullable, string _default, string boundDefault)
        {
            this.Id = columnId;
            this.Name = name;
            this.Type = type;
            this.Description = new DescriptionObject(description);
            this.MaxLength = maxLength;
            this.Size = size;
            this.IsNullable = isNullable;
            this.Default = _default;
            this.BoundDefault = boundDefault;
        }
        #endregion

        #region [ Private Methods ]
        // Called when the description is updated to propagate the 
        // DescriptionUpdated event
        private void Description_Updated(object sender, EventArgs e)
        {
            if (DescriptionUpdated != null) DescriptionUpdated(this, new EventArgs());
        }
        #endregion
    }
}
