namespace SQLManager.SQLDocClasses.Objects
{
    using System;
    /// <summary>
    /// The description object
    /// </summary>
    [
    Serializable
    ]
    public class DescriptionObject:
        SQLManager.SQLDocClasses.Objects.NotifyPropertyClass
    {
        /// <summary>
        /// The value
        /// </summary>
        private string value;
        /// <summary>
        /// The user value
        /// </summary>
        private string userValue;
        /// <summary>
        /// Initializes a new instance of the <see cref="DescriptionObject"/> class.
        /// </summary>
        public DescriptionObject() :
            this(string.Empty)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DescriptionObject"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public DescriptionObject(string value)
        {
            Value = value;
            Title = StringProtection.StringDecryptor.DecryptStringUTF8("fSNhITS7gTHj8wevld5ZvYTFXPV5qLRR");
        }
        /// <summary>
        /// The updated
        /// </summary>
        public event EventHandler Updated;
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }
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
                    OnPropertyChanged(() => UpdateDescriptionCommandVisible);
                    UserValue = Value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the user value.
        /// </summary>
        /// <value>The user value.</value>
        public string UserValue
        {
            get
            {
                return userValue;
            }
            set
            {
                if (userValue != value)
                {
                    userValue = value;
                    OnPropertyChanged(() => UserValue);
                    OnPropertyChanged(() => UpdateDescriptionCommandVisible);
                }
            }
        }
        /// <summary>
        /// The update description command
        /// </summary>
        private MVVMHelper.RelayCommand _UpdateDescriptionCommand;
        /// <summary>
        /// Gets the update description command.
        /// </summary>
        /// <value>The update description command.</value>
        public MVVMHelper.RelayCommand UpdateDescriptionCommand
        {
            get
            {
                return _UpdateDescriptionCommand ??
                    (_UpdateDescriptionCommand = new MVVMHelper.RelayCommand(UpdateDescription));
            }
        }
        /// <summary>
        /// The clear command
        /// </summary>
        private MVVMHelper.RelayCommand _ClearCommand;
        /// <summary>
        /// Gets the clear command.
        /// </summary>
        /// <value>The clear command.</value>
        public MVVMHelper.RelayCommand ClearCommand
        {
            get
            {
                return _ClearCommand ??
                    (_ClearCommand = new MVVMHelper.RelayCommand(Clear));
            }
        }
        /// <summary>
        /// Updates the description.
        /// </summary>
        private void UpdateDescription()
        {
            if (Updated != null)
                Updated(this, new EventArgs());
        }
        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void Clear()
        {
            UserValue = Value;
        }
        /// <summary>
        /// Gets a value indicating whether [update description command visible].
        /// </summary>
        /// <value><c>true</c> if [update description command visible]; otherwise, <c>false</c>.</value>
        public bool UpdateDescriptionCommandVisible
        {
            get
            {
                return Value != UserValue;
            }
        }
    }
}
