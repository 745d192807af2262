using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using SQLManager.CustomizeObject;

namespace SQLDoc.Controls.Style
{
    /// <summary>
    /// Edits a font of a document style: family, size, bold and italic
    /// </summary>
    public partial class FontInputControl : UserControl, INotifyPropertyChanged
    {
        private string text = string.Empty;
        private SQLFont selectedFont = new SQLFont();

        public FontInputControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> action)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)action.Body).Member.Name));
        }

        public string Text
        {
            get { return text; }
            set { text = value; OnPropertyChanged(() => Text); }
        }

        /// <summary>
        /// A copy of the style's font, edited here; the style takes it when it is saved
        /// </summary>
        public SQLFont SelectedFont
        {
            get { return selectedFont; }
            set { selectedFont = new SQLFont(value.Family, value.Size, value.Bold, value.Italic); OnPropertyChanged(() => SelectedFont); }
        }
    }
}
