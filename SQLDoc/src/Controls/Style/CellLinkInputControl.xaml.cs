/*
 * Lets the user edit the font and color a DocumentStyle uses for cells shown as links. LoadData
 * copies CellLinkFont and CellLinkColor into the two child input controls and sets their captions.
 * SaveData writes the child controls' current selections back onto the same style fields, so a
 * caller loads, lets the user edit, then saves.
 */
namespace SQLDoc.Controls.Style
{
	using System;
	using System.ComponentModel;
	using SQLDoc.Helper;

	using SQLDoc.Interfaces;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using SQLManager.Styles;
	using System.Data.Common;
	using Validations;
	using System.Linq.Expressions;
	/// <summary>
	/// 链接单元格样式控件
	/// </summary>
	public partial class CellLinkInputControl : UserControl, INotifyPropertyChanged, IStyleInputControl
	{

		#region INotifyPropertyChanged 成员

		// 属性改变通知事件
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged<T>(Expression<Func<T>> action)
		{
			var propertyName = GetPropertyName<T>(action);
			OnPropertyChanged(propertyName); 
		}
		private static string GetPropertyName<T>(Expression<Func<T>> action)
		{
			// The lambda body must be a plain member access such as () => SomeProperty; any other
			// body makes this cast throw InvalidCastException.
			var expression = (MemberExpression)action.Body;
			string propertyName = expression.Member.Name;
			return propertyName;
		}
		private void OnPropertyChanged(String propertyName)
		{
			// With no subscribers the event is null, and the notification is skipped.
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion


		public CellLinkInputControl()
		{
			this.InitializeComponent();
		}


		public bool LoadData(DocumentStyle style)
		{
			fontInputControl.SelectedFont = style.CellLinkFont;
			fontInputControl.Text = "作为链接的单元格字体";
			colorInputControl.SelectedColor = style.CellLinkColor;
			colorInputControl.Text = "作为链接的单元格颜色";
			// Always returns true; the style values are not checked.
			return true;
		}

		public bool SaveData(DocumentStyle style)
		{
			// Overwrites the style's link settings with whatever the child controls hold, even if
			// nothing was changed.
			style.CellLinkFont = fontInputControl.SelectedFont;
			style.CellLinkColor = colorInputControl.SelectedColor;
			return true;
		}
	}
}
