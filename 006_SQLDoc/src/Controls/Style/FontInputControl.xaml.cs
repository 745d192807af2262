using System.ComponentModel;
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

        public string Text
        {
            get { return text; }
            set { text = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text))); }
        }

        public SQLFont SelectedFont
        {
            get { return selectedFont; }
            set { selectedFont = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedFont))); }
        }
    }
}
