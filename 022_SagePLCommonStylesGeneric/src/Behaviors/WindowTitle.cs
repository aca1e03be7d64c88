/*
 * Forwards a bound Title value to whatever shows it. Each change first asks
 * FindAttachedPropertyValueUp for an Action<string> under ViewHelper.TitleChangeActionProperty and
 * hands the title to that action alone; otherwise it sets Title on the enclosing Window, or does
 * nothing when there is none.
 */
using System;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;
using Sage.PL.Common.Styles.Generic.Commons;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(DependencyObject))]
    public class WindowTitle : Behavior<DependencyObject>
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(WindowTitle), new PropertyMetadata(OnTitleChanged));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newValue = e.NewValue as string;
            var sender = ((d as WindowTitle)).AssociatedObject;
            var changeTitleAction = sender.FindAttachedPropertyValueUp<Action<string>>(ViewHelper.TitleChangeActionProperty);

            if (changeTitleAction != null)
            {
                changeTitleAction(newValue);
                // Returning here keeps the window title from also being changed.
                return;
            }

            var parentWindow = sender.WalkUp<Window>(true);

            if (parentWindow == null)
            {
                return;
            }

            parentWindow.Title = newValue;
        }
    }
}
