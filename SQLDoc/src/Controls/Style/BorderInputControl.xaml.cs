using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MVVMHelper;
using SQLManager.CustomizeObject;
using SQLManager.Styles;
using Clipboard = System.Windows.Clipboard;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using MessageBox = System.Windows.MessageBox;
using Rectangle = System.Windows.Shapes.Rectangle;
using Size = System.Windows.Size;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

namespace SQLDoc.Controls.Style
{
    /// <summary>
    /// Logica di interazione per BorderInputControl.xaml
    /// </summary>
    public partial class BorderInputControl : UserControl, INotifyPropertyChanged
    {
        #region Constructor
        public BorderInputControl()
        {
            InitializeComponent();
            this.loadSizes();
        }
        #endregion

        #region Public Properties
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged(() => this.Text);
            }
        }

        /// <summary>
        /// Gets or sets the selected border.
        /// </summary>
        /// <value>The selected border.</value>
        public SQLBorder SelectedBorder
        {
            get { return _selectedBorder; }
            set
            {
                _selectedBorder = value;
                OnPropertyChanged(() => SelectedBorder);
                OnPropertyChanged(() => SelectedBrush);
                this.InUse = this.SelectedBorder != null && this.SelectedBorder.Use;
                this.SelectedSize = this.SelectedBorder != null ? this.SelectedBorder.Size : 0;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the border of this <see cref="BorderInputControl"/> is in use.
        /// </summary>
        /// <value><c>true</c> if in use; otherwise, <c>false</c>.</value>
        public bool InUse
        {
            get { return _inUse; }
            set
            {
                _inUse = value;
                OnPropertyChanged(() => InUse);
                OnPropertyChanged(() => ContentVisible);


            }
        }
        /// <summary>
        /// Gets a value indicating whether the content is visible.
        /// </summary>
        /// <value>The content is visible.</value>
        public Visibility ContentVisible
        {
            get { return this.InUse ? Visibility.Visible : Visibility.Collapsed; }
        }
        /// <summary>
        /// Gets the selected brush.
        /// </summary>
        /// <value>The selected brush.</value>
        public SolidColorBrush SelectedBrush
        {
            get
            {
                Color actual = this.SelectedBorder != null ? (!String.IsNullOrEmpty(this.SelectedBorder.Color.Hex) ? (Color)ColorConverter.ConvertFromString(this.SelectedBorder.Color.Hex) : Color.FromRgb(this.SelectedBorder.Color.R, this.SelectedBorder.Color.G, this.SelectedBorder.Color.B)) : Colors.Black;
                return new SolidColorBrush(actual);
            }
        }
        /// <summary>
        /// Gets or sets the sizes.
        /// </summary>
        /// <value>The sizes.</value>
        public List<int> Sizes
        {
            get { return _sizes; }
            set { _sizes = value; }
        }
        /// <summary>
        /// Gets or sets the selected size.
        /// </summary>
        /// <value>The selected size.</value>
        public int SelectedSize
        {
            get { return _selectedSize; }
            set
            {
                _selectedSize = value;
                OnPropertyChanged(() => SelectedSize);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the sizes.
        /// </summary>
        private void loadSizes()
        {
            for (int i = 0; i < 11; i++)
            {
                this.Sizes.Add(i);
            }
        }

        /// <summary>
        /// Chooses the color.
        /// </summary>
        private void ChooseColor()
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = System.Drawing.Color.FromArgb(this.SelectedBorder.Color.R, this.SelectedBorder.Color.G, this.SelectedBorder.Color.B);
            DialogResult result = colorDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.SelectedBorder.Color.R = colorDialog.Color.R;
                this.SelectedBorder.Color.G = colorDialog.Color.G;
                this.SelectedBorder.Color.B = colorDialog.Color.B;
                this.SelectedBorder.Color.Hex = string.Empty;

                OnPropertyChanged(() => this.SelectedBrush);

            }

        }

        /// <summary>
        /// Handles the MouseDown event of the Rectangle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Rectangle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.ChooseColor();
        }

        #endregion

        #region Events
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler expected;
                PropertyChangedEventHandler propertyChanged = this._propertyChanged;
                do
                {
                    expected = propertyChanged;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
                    propertyChanged = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, updated, expected);
                }
                while (propertyChanged != expected);
            }
            remove
            {
                PropertyChangedEventHandler expected;
                PropertyChangedEventHandler propertyChanged = this._propertyChanged;
                do
                {
                    expected = propertyChanged;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
                    propertyChanged = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, updated, expected);
                }
                while (propertyChanged != expected);
            }
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action">The action.</param>
        protected void OnPropertyChanged<T>(Expression<Func<T>> action)
        {
            var propertyName = BorderInputControl.GetPropertyName(action); OnPropertyChanged(propertyName);
        }
        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action">The action.</param>
        /// <returns></returns>
        private static string GetPropertyName<T>(Expression<Func<T>> action)
        {
            var body = (MemberExpression)action.Body;
            return body.Member.Name;
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this._propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Private Properties and Variables
        private string _text = string.Empty;
        private SQLBorder _selectedBorder;
        private bool _inUse;

        private List<int> _sizes = new List<int>();
        private int _selectedSize;
        #endregion

        #region Commands
        private RelayCommand _selectCommand;
        public RelayCommand SelectCommand
        {
            get { return _selectCommand ?? (_selectCommand = new RelayCommand(SelectCommandExecute)); }
        }
        #endregion

        #region Commands Method

        /// <summary>
        /// Selects the command execute.
        /// </summary>
        private void SelectCommandExecute()
        {

            this.ChooseColor();

        }
        #endregion
    }
}
