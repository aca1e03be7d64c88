/*
 * Gives a TreeViewItem a left margin of Length times its nesting depth. The depth is counted by
 * walking the visual tree up to the enclosing TreeView.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Sage.PL.Common.Styles.Generic.Converters
{
    internal class TreeViewLeftMarginMultiplierConverterExtension : MarkupExtension,IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            var item = value as TreeViewItem;
            if (item == null)
                return new Thickness(0);

            // Example: with Length 19, an item two levels below a top-level item has depth 2,
            // giving a left margin of 38.
            return new Thickness(Length*GetDepth(item), 0, 0, 0);
        }

        public Double Length { get; set; }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static Int32 GetDepth(TreeViewItem item)
        {
            TreeViewItem parent;
            // The loop body returns on its first pass, so this acts as a single check. Each
            // enclosing TreeViewItem adds one, and top-level items get 0.
            while ((parent = GetParent(item)) != null)
            {
                return GetDepth(parent) + 1;
            }
            return 0;
        }
        /// <summary>
        /// Steps up the visual tree past template parts. It returns null on reaching the TreeView
        /// itself, which ends the depth count.
        /// </summary>
        private static TreeViewItem GetParent(TreeViewItem item)
        {
            var parent = VisualTreeHelper.GetParent(item);

            while (!(parent is TreeViewItem || parent is TreeView))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as TreeViewItem;
        }

        /// <summary>
        /// Returning itself lets the converter be created inline in XAML with Length set.
        /// </summary>
        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
