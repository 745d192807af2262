/*
 * Holds the properties of one database index for display in the tree. Each setter except Id raises
 * OnPropertyChanged only when the value actually changes. The Description setter moves the Updated
 * subscription from the old DescriptionObject to the new one, so Description_Updated re-raises
 * DescriptionUpdated with this IndexItem as sender. The constructors assign through these setters,
 * so a new item is wired to its DescriptionObject once it is built.
 */
using System;
using System.ComponentModel;
using SQLManager.SQLDocClasses.Statics;
using Language;
using SQLManager.SQLDocClasses.Objects;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace SQLManager.SQLDocClasses.TreeViewObjects
{
    [Serializable()]
    public class IndexItem : BaseItems.BaseItem
    {
        #region Private members

        // Determines if the index is clustered
        private bool isClustered;

        // Determines if the index is primary
        private bool isPrimary;

        // Stores the column name of the index
        private string column;

        // Determines if the index is unique
        private bool isUnique;

        // Stores the description of the index
        private Objects.DescriptionObject description;

        #endregion

        #region public members

        // Event that is fired when the description is updated
        public event EventHandler DescriptionUpdated;

        /// <summary>
        /// Plain auto-property, so setting Id raises no change notification, unlike the other
        /// properties.
        /// </summary>
        public int Id { get; set; }

        public bool IsClustered
        {
            get
            {
                return isClustered;
            }
            set
            {
                // The inequality check keeps notifications to real changes: setting IsClustered to
                // true twice raises OnPropertyChanged once.
                if (isClustered != value)
                {
                    isClustered = value;
                    OnPropertyChanged(() => IsClustered);
                }
            }
        }
        public bool IsPrimary
        {
            get
            {
                return isPrimary;
            }
            set
            {
                if (isPrimary != value)
                {
                    isPrimary = value;
                    OnPropertyChanged(() => IsPrimary);
                }
            }
        }
        public string Column
        {
            get
            {
                return column;
            }
            set
            {
                if (column != value)
                {
                    column = value;
                    OnPropertyChanged(() => Column);
                }
            }
        }
        public bool IsUnique
        {
            get
            {
                return isUnique;
            }
            set
            {
                if (isUnique != value)
                {
                    isUnique = value;
                    OnPropertyChanged(() => IsUnique);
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
                    // Detach before replacing so updates from the old DescriptionObject no longer
                    // reach this item; either the old or the new value may be null.
                    if (description != null) description.Updated -= Description_Updated;
                    description = value;
                    if (description != null) description.Updated += Description_Updated;
                    // Notifies after the subscription swap, so a listener reacting to the change
                    // already sees the new object wired up.
                    OnPropertyChanged(() => Description);
                }
            }
        }

        #endregion

        #region Constructors

        // default constructor
        public IndexItem() : this(0, false, false, string.Empty, string.Empty, false, string.Empty) { }

        // constructor
        public IndexItem(int Id, bool isClustered, bool isPrimary, string name, string column, bool isUnique, string description)
        {
            // Each assignment goes through its setter, so property-change notices and the
            // description subscription happen during construction.
            this.Id = Id;
            this.IsClustered = isClustered;
            this.IsPrimary = isPrimary;
            this.Name = name;
            this.Column = column;
            this.IsUnique = isUnique;
            // The description string is always wrapped in a new DescriptionObject, so Description
            // is non-null after construction unless set to null later.
            this.Description = new DescriptionObject(description);
        }

        #endregion

        #region Private methods

        // Event handler for the description's updated event
        private void Description_Updated(object sender, EventArgs e)
        {
            // Raise the DescriptionUpdated event
            if (DescriptionUpdated != null) DescriptionUpdated(this, new EventArgs());
        }

        #endregion
    }
}
