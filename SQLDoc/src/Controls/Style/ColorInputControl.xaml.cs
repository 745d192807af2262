/*
 * Holds a document-style colour as a SQLColor and shows it through SelectedBrush, which is rebuilt
 * from that colour on each read. Setting SelectedColor raises change notices for itself and for
 * SelectedBrush, so a binding to the brush repaints too. A mouse click opens the Windows Forms
 * colour dialog seeded with the current colour. A confirmed choice comes back through StyleColors
 * as a new SQLColor.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Media;
using SQLDoc.Helper;
using SQLManager.CustomizeObject;

namespace SQLDoc.Controls.Style
{
    /// <summary>
    /// Shows a colour of a document style; a click on it chooses another
    /// </summary>
    public partial class ColorInputControl : UserControl, INotifyPropertyChanged
    {
        private string text = string.Empty;
        private SQLColor selectedColor = new SQLColor();

        public ColorInputControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> action)
        {
            // Takes the property name from the lambda body; a lambda that is not a plain member
            // access throws InvalidCastException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)action.Body).Member.Name));
        }

        public string Text
        {
            get { return text; }
            set { text = value; OnPropertyChanged(() => Text); }
        }

        public SQLColor SelectedColor
        {
            get { return selectedColor; }
            // SelectedBrush has no field of its own, so its notice must be raised here.
            set { selectedColor = value; OnPropertyChanged(() => SelectedColor); OnPropertyChanged(() => SelectedBrush); }
        }

        public SolidColorBrush SelectedBrush
        {
            // A non-empty Hex on the colour wins over R, G and B in ToColor.
            get { return new SolidColorBrush(StyleColors.ToColor(SelectedColor)); }
        }

        private void Rectangle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var dialog = new System.Windows.Forms.ColorDialog { Color = System.Drawing.Color.FromArgb(SelectedColor.R, SelectedColor.G, SelectedColor.B) };
            // Cancelling the dialog leaves SelectedColor and the brush unchanged.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                SelectedColor = StyleColors.ToSQLColor(Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B));
        }
    }
}
