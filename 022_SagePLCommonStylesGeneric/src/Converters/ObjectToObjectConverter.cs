/*
 * A XAML-declared lookup converter: it finds the single Map item whose Source equals the bound
 * value and returns that item's Target. If no item matches, it returns Default, or UnsetValue when
 * Default is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.Converters
{
    /// <summary>
    /// Map is the content property, so map items written as child elements in XAML are added to
    /// this list.
    /// </summary>
    [ContentProperty("Map")]
    public class ObjectToObjectConverter : DependencyObject, IValueConverter
    {
        public static readonly DependencyProperty DefaultProperty = DependencyProperty.Register("Default", typeof(object), typeof(ObjectToObjectConverter));
        public object Default
        {
            get { return GetValue(DefaultProperty); }
            set { SetValue(DefaultProperty, value); }
        }

        /// <summary>
        /// Map's registered default is null, so each instance creates its own list here. Without
        /// it, adding map items from XAML would fail.
        /// </summary>
        public ObjectToObjectConverter()
        {
            Map = new List<Object2ObjectMapItem>();
        }

        public static readonly DependencyProperty MapProperty = DependencyProperty.Register("Map", typeof(List<Object2ObjectMapItem>), typeof(ObjectToObjectConverter), new PropertyMetadata(null));
        public List<Object2ObjectMapItem> Map
        {
            get { return (List<Object2ObjectMapItem>)GetValue(MapProperty); }
            set { SetValue(MapProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Two map items with equal Source make SingleOrDefault throw, so sources must be
            // unique.
            var po = Map.SingleOrDefault(el => el.Source.Equals(value));
            if (po == null)
            {
                if (Default != null) return Default;
                return DependencyProperty.UnsetValue;
            }
            return po.Target;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning UnsetValue means no value is passed back to the source.
            return DependencyProperty.UnsetValue;
        }
    }
}
