/*
 * Holds one foreign key as data for the tree view: the column that holds the key, the table and
 * column it points to, an id and a description. The Column, ConnectedTable, ConnectedColumn and
 * Description setters call OnPropertyChanged from BaseItem only when the new value differs. The
 * Description setter moves its subscription to DescriptionObject.Updated from the old object to
 * the new one. Any Updated raised by the current description comes back out as DescriptionUpdated
 * with this item as sender, so listeners need not track which DescriptionObject is attached.
 */
using System;

using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;


namespace SQLManager.SQLDocClasses.TreeViewObjects
{
    [Serializable()]
    public class ForeignKeyItem : BaseItem
    {
        private string column;
        private string connectedTable;
        private string connectedColumn;
        private DescriptionObject description;

        public event EventHandler DescriptionUpdated;
        private int id;




        public ForeignKeyItem()
            : this(0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
        {

        }

        /// <summary>
        /// The fields start null, so each setter call here sees a change and raises
        /// OnPropertyChanged, even when it is given an empty string.
        /// </summary>
        public ForeignKeyItem(int Id, string name, string column, string connectedTable, string connectedColumn, string description)
        {
            this.Id = Id;

            Name = name;
            Column = column;
            ConnectedTable = connectedTable;
            ConnectedColumn = connectedColumn;
            // Going through the Description setter rather than the field is what subscribes
            // Description_Updated to the new object's Updated event.
            Description = new DescriptionObject(description);
        }




        /// <summary>
        /// Unlike the other properties, Id raises no change notification.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the clolumn that has the foreign key.
        /// </summary>
        public string Column
        {
            get { return column; }
            set
            {
                if (column != value)
                {
                    column = value;
                    OnPropertyChanged(() => Column);
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreign key table.
        /// </summary>
        public string ConnectedTable
        {
            get { return connectedTable; }
            set
            {
                if (connectedTable != value)
                {
                    connectedTable = value;
                    OnPropertyChanged(() => ConnectedTable);
                }
            }
        }

        /// <summary>
        /// Gest or sets the Column in the reffernce table from the foreign key.
        /// </summary>
        public string ConnectedColumn
        {
            get { return connectedColumn; }
            set
            {
                if (connectedColumn != value)
                {
                    connectedColumn = value;
                    OnPropertyChanged(() => ConnectedColumn);
                }
            }
        }

        /// <summary>
        /// Gets ther connected table and column.
        /// </summary>
        public string ConnectedTableColumn
        {
            // Built on each read with string.Format. ConnectedTable fills {0} and ConnectedColumn
            // fills {1} of the format text returned by DecryptStringUTF8.
            get { return string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("RoDu2Y0AhyU="), ConnectedTable, ConnectedColumn); }
        }

        /// <summary>
        /// Gets (or sets) the description.
        /// </summary>
        public DescriptionObject Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    // Detaching from the old object first stops it from raising DescriptionUpdated
                    // on this item after it has been replaced. A null on either side is skipped.
                    if (description != null) description.Updated -= Description_Updated;
                    description = value;
                    if (description != null) description.Updated += Description_Updated;
                    OnPropertyChanged(() => Description);
                }
            }
        }




        /// <summary>
        /// The null check avoids invoking the event when no handler is attached. The incoming
        /// sender is dropped, and this item is passed in its place.
        /// </summary>
        private void Description_Updated(object sender, EventArgs e)
        {
            if (DescriptionUpdated != null)
                DescriptionUpdated(this, new EventArgs());
        }
    }
}
