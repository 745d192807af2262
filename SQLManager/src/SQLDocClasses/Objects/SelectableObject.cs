namespace SQLManager.SQLDocClasses.Objects
{
    using System;
    /// <summary>
    /// The selectable object
    /// </summary>
    [
        Serializable
    ]
    public class SelectableObject :
        SQLManager.SQLDocClasses.Objects.NotifyPropertyClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableObject"/> class.
        /// </summary>
        public SelectableObject() :
            this(string.Empty, false)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableObject"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public SelectableObject(string name) :
            this(name, false)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableObject"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="val">if set to <c>true</c> [is checked].</param>
        public SelectableObject(string name, bool val)
        {
            this.Name = name;
            this.IsChecked = val;
        }
        /// <summary>
        /// The name
        /// </summary>
        private string name;
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged(() => Name);
                }
            }
        }
        /// <summary>
        /// The is checked
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged(() => IsChecked);
                }
            }
        }
    }
}
