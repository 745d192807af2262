namespace SQLManager.SQLDocClasses.Objects
{
    using System;
    [
        Serializable
    ]
    public class SelectablePropertyObject :
        SQLManager.SQLDocClasses.Objects.SelectableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectablePropertyObject"/> class.
        /// </summary>
        public SelectablePropertyObject() :
            this(string.Empty, string.Empty, false)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectablePropertyObject"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public SelectablePropertyObject(string name, string value) :
            this(name, value, false)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectablePropertyObject"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        public SelectablePropertyObject(string name, string value, bool isChecked)
            : base(name, isChecked)
        {
            this.Value = value;
        }

        /// <summary>
        /// The value
        /// </summary>
        private string value;
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    OnPropertyChanged(() => Value);
                }
            }
        }
    }
}
