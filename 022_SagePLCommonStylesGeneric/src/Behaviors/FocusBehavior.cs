/*
 * Keeps a bindable IsFocused flag in step with keyboard focus on the attached element, in both
 * directions. GotFocus and LostFocus handlers write true or false into the flag. A change of the
 * flag to true, for example from a view model through the binding, asks the element to take focus.
 * If the element refuses focus at that moment, the request is retried once the dispatcher reaches
 * idle priority.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(UIElement))]
    public class FocusBehavior : Behavior<UIElement>
    {
        /// <summary>
        /// Binds two-way by default, so focus changes flow back into a bound view-model property
        /// without Mode=TwoWay in markup.
        /// </summary>
        public static readonly DependencyProperty IsFocusedProperty =
                            DependencyProperty.Register("IsFocused",
                                                        typeof(Boolean),
                                                        typeof(FocusBehavior),
                                                        new FrameworkPropertyMetadata(false,
                                                                                      FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                                      OnIsFocusedChanged));

        public Boolean IsFocused
        {
            get { return (Boolean)GetValue(IsFocusedProperty); }
            set { SetValue(IsFocusedProperty, value); }
        }

        #region OVERRIDES

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.LostFocus += AssociatedObject_LostFocus;
            AssociatedObject.GotFocus += AssociatedObject_GotFocus;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.LostFocus -= AssociatedObject_LostFocus;
            AssociatedObject.GotFocus -= AssociatedObject_GotFocus;

            base.OnDetaching();
        }

        #endregion OVERRIDES

        private void AssociatedObject_GotFocus(Object sender, RoutedEventArgs e)
        {
            IsFocused = true;
        }

        private void AssociatedObject_LostFocus(Object sender, RoutedEventArgs e)
        {
            IsFocused = false;
        }

        /// <summary>
        /// Only a change to true acts, so setting false does not move focus away. A true written by
        /// the GotFocus handler also lands here, which calls Focus again on an element that already
        /// has it.
        /// </summary>
        private static void OnIsFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((Boolean)e.NewValue)
            {
                if (!(d as FocusBehavior).AssociatedObject.Focus())
                {
                    // ApplicationIdle runs after pending higher-priority dispatcher work such as
                    // layout and rendering. An element that could not be focused yet, for example
                    // because it was not loaded, gets a second attempt.
                    DispatcherExtensions.BeginInvoke(Application.Current.Dispatcher, (Action)(() => { (d as FocusBehavior).AssociatedObject.Focus(); }), DispatcherPriority.ApplicationIdle);
                }
            }
        }
    }
}
