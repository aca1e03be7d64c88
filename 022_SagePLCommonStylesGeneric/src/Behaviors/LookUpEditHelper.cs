/*
 * Lets XAML switch on automatic data reloading for a DevExpress LookUpEdit through the
 * InstantRefreshData attached property. Setting it to true hooks two static handlers to the
 * editor, so RefreshData runs whenever the editor gains keyboard focus and again whenever its
 * popup is closing. Setting it back to false unhooks both handlers.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
	public static class LookUpEditHelper
	{
		public static readonly DependencyProperty InstantRefreshDataProperty =
			DependencyProperty.RegisterAttached("InstantRefreshData", typeof(Boolean), typeof(LookUpEditHelper),
										 new PropertyMetadata(false, InstantRefreshDataChanged));

		public static Boolean GetInstantRefreshData(DependencyObject obj)
		{
			return (Boolean)obj.GetValue(InstantRefreshDataProperty);
		}

		public static void SetInstantRefreshData(DependencyObject obj, Boolean value)
		{
			obj.SetValue(InstantRefreshDataProperty, value);
		}

		/// <summary>
		/// WPF calls this only when the value actually changes, so setting true twice does not
		/// subscribe the handlers twice. Elements other than LookUpEdit are ignored.
		/// </summary>
		private static void InstantRefreshDataChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			Boolean value = (Boolean)e.NewValue;

			LookUpEdit lue = sender as LookUpEdit;

			if (lue == null)
				return;

			if (value)
			{
				lue.PopupClosing += LookUpEdit_PopupClosing;
				lue.GotKeyboardFocus += LookUpEdit_GotKeyboardFocus;
			}
			else
			{
				lue.PopupClosing -= LookUpEdit_PopupClosing;
				lue.GotKeyboardFocus -= LookUpEdit_GotKeyboardFocus;
			}
		}

		private static void LookUpEdit_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			LookUpEdit lue = sender as LookUpEdit;

			if (lue == null)
				return;

			lue.RefreshData();
		}

		private static void LookUpEdit_PopupClosing(object sender, ClosePopupEventArgs e)
		{
			LookUpEdit lue = sender as LookUpEdit;

			if (lue == null)
				return;

			lue.RefreshData();
		}
	}
}
