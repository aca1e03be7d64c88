/*
 * Defines the attached VisualState property with static get and set accessors, defaulting to
 * DependencyObjectVisualState.Default.
 */
namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    using System.Windows;
    using Enums;

    public static class DependencyObjectHelper
    {
        public static DependencyObjectVisualState GetVisualState(DependencyObject d)
        {
            return (DependencyObjectVisualState)d.GetValue(VisualStateProperty);
        }

        public static void SetVisualState(DependencyObject d, DependencyObjectVisualState value)
        {
            d.SetValue(VisualStateProperty, value);
        }

        /// <summary>
        /// Registered with Inherits, so a value set on an element flows to its descendants in the
        /// element tree unless a descendant sets its own.
        /// </summary>
        public static DependencyProperty VisualStateProperty =
            DependencyProperty.RegisterAttached("VisualState", typeof(DependencyObjectVisualState),
                typeof(DependencyObjectHelper), new FrameworkPropertyMetadata(DependencyObjectVisualState.Default, FrameworkPropertyMetadataOptions.Inherits));
    }
}
