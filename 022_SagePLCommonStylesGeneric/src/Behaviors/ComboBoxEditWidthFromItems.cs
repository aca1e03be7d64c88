/*
 * Sizes a ComboBoxEdit to fit its widest item text when the control loads. Items are taken from
 * Items when it has entries, otherwise from ItemsSource. Each item's text comes from the property
 * named by DisplayMember, or from ToString, and is measured in a TextBlock with unbounded size.
 * The largest width plus DELTA becomes the editor's Width.
 */
namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;

    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Editors;

    [TargetType(typeof(ComboBoxEdit))]
    public class ComboBoxEditWidthFromItems : Behavior<ComboBoxEdit>
    {
        private const double DELTA = 33d;

        protected override void OnAttached()
        {
            base.OnAttached();

            // Width is computed only on each Loaded event, so items added later do not resize the
            // editor until it loads again.
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;

            base.OnDetaching();
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            SetWidthFromItems();
        }

        private void SetWidthFromItems()
        {
            // Starts empty, so no items, or an ItemsSource that is not an IEnumerable, reach the
            // early return below and leave Width unchanged.
            var sourceItems = new object[0].AsEnumerable();
            if (AssociatedObject.Items.Count > 0)
            {
                if (AssociatedObject.Items is IEnumerable)
                {
                    sourceItems = (AssociatedObject.Items as IEnumerable).Cast<object>();
                }
                else if (AssociatedObject.Items is IEnumerable<object>)
                {
                    sourceItems = AssociatedObject.Items as IEnumerable<object>;
                }
            }
            else if (AssociatedObject.ItemsSource != null)
            {
                sourceItems = (AssociatedObject.ItemsSource as IEnumerable ?? new object[0]).Cast<object>();
            }

            if (!sourceItems.Any())
            {
                return;
            }

            var result = 0d;
            var textBlock = new TextBlock();
            foreach (var item in sourceItems)
            {
                string text = null;

                if (!String.IsNullOrEmpty(AssociatedObject.DisplayMember))
                {
                    // The DisplayMember property is read by reflection on each item's runtime type
                    // and cast to string.
                    text = (string)item.GetType().GetProperty(AssociatedObject.DisplayMember).GetValue(item, null);
                }
                else
                {
                    text = item.ToString();
                }

                textBlock.Text = text;
                textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                result = Math.Max(result, textBlock.DesiredSize.Width);
            }

            // Example: item widths 80, 120 and 95 give a result of 120, so Width becomes 153.
            AssociatedObject.Width = result + DELTA;
        }
    }
}
