/*
 * Lets the user edit how a DocumentStyle draws table headers: their font, text color and
 * background color, and the four borders of the table. LoadData spreads these values over seven
 * child input controls and sets each one's caption. SaveData reads all seven controls back into
 * the style, building a new border set from the four border controls. A caller loads, lets the
 * user edit, then saves.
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
	/// 标题样式控件
	/// </summary>
	public partial class TableHeaderInputControl : UserControl, INotifyPropertyChanged, IStyleInputControl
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
			// The lambda body must be a member access such as () => SomeProperty; any other body
			// throws InvalidCastException here.
			var expression = (MemberExpression)action.Body;
			string propertyName = expression.Member.Name;
			return propertyName;
		}
		private void OnPropertyChanged(String propertyName)
		{
			// Skipped when no handler is attached, since the event is then null.
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion


		public TableHeaderInputControl()
		{
			this.InitializeComponent();
		}


		public bool LoadData(DocumentStyle style)
		{
			// title
			fontInputControl.SelectedFont = style.TableHeaderFont;
			fontInputControl.Text = "表格头部字体";
			colorInputControl.SelectedColor = style.TableHeaderColor;
			colorInputControl.Text = "表格头部颜色";
			// The background uses a color control just like the text color, but its value goes to
			// TableHeaderBackground.
			backgroundInputControl.SelectedColor = style.TableHeaderBackground;
			backgroundInputControl.Text = "表格头部背景";

			// border
			leftBorderInputControl.SelectedBorder = style.TableBorder.Left;
			// Each side of TableBorder goes to its own border control, so each of the four can be
			// edited separately.
			leftBorderInputControl.Text = "左侧边框";
			rightBorderInputControl.SelectedBorder = style.TableBorder.Right;
			rightBorderInputControl.Text = "右侧边框";
			topBorderInputControl.SelectedBorder = style.TableBorder.Top;
			topBorderInputControl.Text = "上方边框";
			bottomBorderInputControl.SelectedBorder = style.TableBorder.Bottom;
			bottomBorderInputControl.Text = "下方边框";
			// Always returns true; no value is checked.
			return true;
		}

		public bool SaveData(DocumentStyle style)
		{
			style.TableHeaderFont = fontInputControl.SelectedFont;
			style.TableHeaderColor = colorInputControl.SelectedColor;
			style.TableHeaderBackground = backgroundInputControl.SelectedColor;
			// Instead of changing the existing border set, a fresh SQLBorderSet is built from all
			// four controls, so every side is replaced at once. The constructor takes the sides in
			// top, bottom, left, right order, which differs from the left, right, top, bottom
			// order LoadData reads them in; keep this order when editing the call.
			style.TableBorder = new SQLManager.Styles.SQLBorderSet
				(topBorderInputControl.SelectedBorder,
				bottomBorderInputControl.SelectedBorder,
				leftBorderInputControl.SelectedBorder,
				rightBorderInputControl.SelectedBorder);
			return true;
		}
	}
}
