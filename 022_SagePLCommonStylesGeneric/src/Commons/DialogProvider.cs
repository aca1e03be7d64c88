using System;
using System.Windows;
using System.Windows.Interop;
using Sage.PL.Common.Styles.Generic.Behaviors;
using Sage.PL.Common.Styles.Generic.Controls;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	/// <summary>
	/// Shows a view in a SageDialog. A DialogBehavior on the view is handed the dialog, so its
	/// settings reach the window.
	/// </summary>
	public static class DialogProvider
	{
		/// <summary>
		/// Shows the view modeless and returns its window at once. owned makes the main window (or
		/// the WinForms/MFC host's main form) its owner.
		/// </summary>
		public static Window Show(FrameworkElement view, bool owned)
		{
			var dialog = CreateDialog(view);
			if (owned)
			{
				SetOwner(dialog, Application.Current == null ? null : Application.Current.MainWindow);
			}

			dialog.Show();
			return dialog;
		}

		/// <summary>
		/// Shows the view modal and returns the dialog result. Without an owner window the
		/// WinForms/MFC host's main form owns it.
		/// </summary>
		public static bool? ShowDialog(FrameworkElement view, Window owner)
		{
			var dialog = CreateDialog(view);
			SetOwner(dialog, owner);
			return dialog.ShowDialog();
		}

		private static SageDialog CreateDialog(FrameworkElement view)
		{
			var dialog = new SageDialog() { Content = view };
			var dialogBehavior = view.FindBehavior<DialogBehavior>();
			if (dialogBehavior != null)
			{
				dialogBehavior.SetupWindow(dialog);
			}

			return dialog;
		}

		private static void SetOwner(Window dialog, Window owner)
		{
			if (owner != null)
			{
				dialog.Owner = owner;
				return;
			}

			var hostHandle = WpfInterop.WinForms ? WpfInterop.WinFormsMainFormHandle : WpfInterop.MfcMainForm;
			if (hostHandle != IntPtr.Zero)
			{
				new WindowInteropHelper(dialog).Owner = hostHandle;
			}
		}
	}
}
