/*
 * Limits the width of an element under an AdornerLayer so it does not extend past the layer's
 * right edge. It recomputes on every LayoutUpdated and leaves the width alone when no adorner
 * layer is found above the element.
 */
namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    using DevExpress.Mvvm.UI.Interactivity;

    using Sage.PL.Common.Styles.Generic.Commons;

    [TargetType(typeof(FrameworkElement))]
    internal class ValidationErrorTemplateBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.LayoutUpdated += AssociatedObject_LayoutUpdated;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.LayoutUpdated -= AssociatedObject_LayoutUpdated;
            base.OnDetaching();
        }

        private void AssociatedObject_LayoutUpdated(object sender, EventArgs e)
        {
            var adorner = this.AssociatedObject.WalkUp<AdornerLayer>(false);
            if (adorner == null)
            {
                return;
            }

            var relativePoint = AssociatedObject.TransformToAncestor(adorner).Transform(new Point(0, 0));
            // Example: a layer width of 500 and an offset of 380 leave 120. A desired width of 90
            // gives NaN, meaning automatic width, while a desired width of 200 is capped at 120. A
            // negative remainder becomes 0.
            var width = adorner.ActualWidth - relativePoint.X;
            if (AssociatedObject.DesiredSize.Width < width)
            {
                width = double.NaN;
            }

            if (width < 0)
            {
                width = 0;
            }

            AssociatedObject.Width = width;
        }
    }
}
