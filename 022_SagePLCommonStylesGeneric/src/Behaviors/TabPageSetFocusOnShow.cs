/*
 * Moves keyboard focus into an element each time it becomes visible, such as a page shown in a tab
 * control. The visibility handler defers the work to ContextIdle so that it runs after layout of
 * the newly shown content. The deferred pass walks the descendants looking for an element that has
 * a FocusBehavior and is already focused or can take focus. The notFirstTime flag lets every
 * showing after the first keep focus that already sits inside the element.
 */
using DevExpress.Mvvm.UI.Interactivity;
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(UIElement))]
    public class TabPageSetFocusOnShow : Behavior<UIElement>
    {
        /// <summary>
        /// False until the first deferred pass finishes. On the first showing, focus is placed even
        /// if it is already inside the element.
        /// </summary>
        private bool notFirstTime;

        #region OVERRIDES

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.IsVisibleChanged += AssociatedObject_IsVisibleChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.IsVisibleChanged -= AssociatedObject_IsVisibleChanged;
            base.OnDetaching();
        }

        #endregion OVERRIDES

        private void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!AssociatedObject.IsVisible)
            {
                return;
            }

            // Becoming hidden is ignored above, so only a change to visible schedules a pass.
            Dispatcher.BeginInvoke(new Action(AssociatedObject_IsVisibleChanged_Delayed), DispatcherPriority.ContextIdle);
        }

        private void AssociatedObject_IsVisibleChanged_Delayed()
        {
            // the focus is already inside the associated object
            if (Keyboard.FocusedElement != null && notFirstTime && Keyboard.FocusedElement is Visual && AssociatedObject.IsParent(Keyboard.FocusedElement as Visual))
            {
                // Existing focus inside the element is left alone, but only from the second pass
                // onward.
                return;
            }

            UIElement firstNotVisible = null;

            AssociatedObject.WalkDown(false,
                (v) =>
                {
                    var element = v as UIElement;
                    if (element == null) return false;
                    var behavior = Interaction.GetBehaviors(v);
                    if (behavior == DependencyProperty.UnsetValue) return false;

                    // Only elements with a FocusBehavior among their attached behaviors are
                    // candidates; all others are passed over.
                    if (behavior.OfType<FocusBehavior>().SingleOrDefault() == null) return false;

                    if (element.IsFocused)
                    {
                        firstNotVisible = null;
                        return true;
                    }

                    if (element.IsVisible && element.IsEnabled)
                    {
                        element.Focus();
                        firstNotVisible = null;
                        return true;
                    }

                    // Remembers the first candidate that is hidden or disabled. A later candidate
                    // that is focused or takes focus clears it again.
                    if (firstNotVisible == null) firstNotVisible = element;

                    return false;
                });

            // If no candidate held or took focus, focus moves to the next tab stop after the first
            // hidden or disabled candidate.
            if (firstNotVisible != null)
            {
                firstNotVisible.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }

            notFirstTime = true;
        }
    }
}
