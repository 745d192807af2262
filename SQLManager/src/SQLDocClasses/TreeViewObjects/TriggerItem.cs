using System;
using System.ComponentModel;
using DBTypes;
using SQLManager.SQLDocClasses.Statics;
using Language;
using SQLManager.SQLDocClasses.Objects;
using System.Linq.Expressions;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using DBTypes.Enums;
using StringProtection;

namespace SQLManager.SQLDocClasses.TreeViewObjects
{
    // Represents a trigger item in the treeview.
    [Serializable()]
    public class TriggerItem : BaseItem
    {
        #region Private members

        private bool ansiNullsON;
        private bool quotedIdentifierON;
        private ETriggerAction action;
        private ETriggerType type;
        private Objects.DescriptionObject description;

        #endregion

        #region public events and members

        // The event that is raised when the description is updated.
        public event EventHandler DescriptionUpdated;

        // The Id of the trigger item.
        public int Id { get; set; }

        // The ANSI nulls setting for the trigger.
        public bool ANSINullsON
        {
            get
            {
                return ansiNullsON;
            }
            set
            {
                if (ansiNullsON != value)
                {
                    ansiNullsON = value;
                    OnPropertyChanged(() => ANSINullsON);
                }
            }
        }

        // The quoted identifier setting for the trigger.
        public bool QuotedIdentifierON
        {
            get
            {
                return quotedIdentifierON;
            }
            set
            {
                if (quotedIdentifierON != value)
                {
                    quotedIdentifierON = value;
                    OnPropertyChanged(() => QuotedIdentifierON);
                }
            }
        }

        // The action type of the trigger.
        public ETriggerAction Action
        {
            get
            {
                return action;
            }
            set
            {
                if (action != value)
                {
                    action = value;
                    OnPropertyChanged(() => Action);
                }
            }
        }

        // The type of the trigger.
        public ETriggerType Type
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

        // The description of the trigger.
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

        // The formatted string of the trigger type and action.
        public string ActionType { get { return string.Format(StringDecryptor.DecryptStringUTF8("uICQk/tuRc8="), Type, Action); } }

        #endregion

        #region Constructors

        // Default constructor with default values
        public TriggerItem() : this(0, string.Empty, false, false, ETriggerAction.None, ETriggerType.AFTER, string.Empty) { }

        // Overloaded constructor to initialize all properties
        public TriggerItem(int id, string name, bool ansiNullsON, bool quotedIdentifierON, ETriggerAction action, ETriggerType type, string description)
        {
            this.Id = id;
            this.Name = name;
            this.ANSINullsON = ansiNullsON;
            this.QuotedIdentifierON = quotedIdentifierON;
            this.Action = action;
            this.Type = type;
            this.Description = new DescriptionObject(description);
        }

        #endregion

        #region Private methods

        // Event handler for the Description Updated event.
        private void Description_Updated(object sender, EventArgs e)
        {
            if (DescriptionUpdated != null) DescriptionUpdated(this, new EventArgs());
        }

        #endregion
    }
}
