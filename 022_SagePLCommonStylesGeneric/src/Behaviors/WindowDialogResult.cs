/*
 * Behavior whose DialogResult, once set to true or false, closes the surrounding view. It first
 * calls a close Action found through ViewHelper.CloseActionProperty above the associated object;
 * otherwise it finds the Window above it and either sets Window.DialogResult or calls Close.
 */
using System.Windows;
using System.Windows.Interop;
using Sage.PL.Common.Styles.Generic.Commons;
using DependencyObject = System.Windows.DependencyObject;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [DevExpress.Mvvm.UI.Interactivity.TargetType(typeof(DependencyObject))]
    public class WindowDialogResult : DevExpress.Mvvm.UI.Interactivity.Behavior<DependencyObject>
    {
        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.Register("DialogResult", typeof(bool?), typeof(WindowDialogResult),
                new PropertyMetadata(OnDialogResultChanged));

        public bool? DialogResult
        {
            get { return (bool?) GetValue(DialogResultProperty); }
            set { SetValue(DialogResultProperty, value); }
        }

        private static void OnDialogResultChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Null is ignored, and the callback only runs on a change, so setting the same value
            // twice does not close twice.
            var newValue = e.NewValue as bool?;
            if (!newValue.HasValue)
            {
                return;
            }

            var ao = ((WindowDialogResult)d).AssociatedObject;

            var closeAction = ao.FindAttachedPropertyValueUp<System.Action>(ViewHelper.CloseActionProperty);
            if (closeAction != null)
            {
                closeAction();
                return;
            }

            var wnd = ao.WalkUp<Window>(true);
            if (wnd == null)
            {
                return;
            }

            // WPF accepts Window.DialogResult only on a window shown with ShowDialog and throws
            // InvalidOperationException otherwise; IsThreadModal tells whether a modal loop is
            // running on this thread.
            if (ComponentDispatcher.IsThreadModal)
            {
                wnd.DialogResult = newValue;
            }
            else
            {
                wnd.Close();
            }
        }

    }
}
