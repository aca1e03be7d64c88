/*
 * A binding that compares its bound value with ValueToCompare and returns ValueIfTrue on a match
 * and ValueIfFalse otherwise. The comparison value is first converted to the runtime type of the
 * bound value. Any failure during conversion or comparison yields UnsetValue, and the converter
 * never writes back to the source.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.MarkupExtensions
{
    public class CompareSwitchBindingExtension : Binding
    {
        #region ValueToCompare property

        /// <summary>
        /// ConstructorArgument ties each property to a constructor parameter of the same name, so
        /// XAML serialization can rebuild the extension through the constructor.
        /// </summary>
        [ConstructorArgument("valueToCompare")]
        public Object ValueToCompare { get; set; }

        #endregion ValueToCompare property

        #region ValueIfTrue property

        [ConstructorArgument("valueIfTrue")]
        public Object ValueIfTrue { get; set; }

        #endregion ValueIfTrue property

        #region ValueIfFalse property

        [ConstructorArgument("valueIfFalse")]
        public Object ValueIfFalse { get; set; }

        #endregion            

        /// <summary>
        /// Without a false value, a non-match yields UnsetValue, and the target then falls back to
        /// FallbackValue or its default.
        /// </summary>
        public CompareSwitchBindingExtension(String path, Object valueToCompare, Object valueIfTrue)
            : this(path, valueToCompare, valueIfTrue, DependencyProperty.UnsetValue)
        {
        }

        public CompareSwitchBindingExtension(String path, Object valueToCompare, Object valueIfTrue, Object valueIfFalse)
            : base(path)
        {
            this.ValueToCompare = valueToCompare;
            this.ValueIfTrue = valueIfTrue;
            this.ValueIfFalse = valueIfFalse;
            // The converter keeps a reference to this extension and reads its properties on each
            // conversion, so it sees values set after construction.
            this.Converter = new CompareSwitchConverter(this);
        }

        private class CompareSwitchConverter : IValueConverter
        {
            private CompareSwitchBindingExtension compareSwitchBindingExtension;

            public CompareSwitchConverter(CompareSwitchBindingExtension compareSwitchBindingExtension)
            {
                this.compareSwitchBindingExtension = compareSwitchBindingExtension;
            }

            public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
            {
                try
                {
                    var valueToCompare = compareSwitchBindingExtension.ValueToCompare;
                    if (valueToCompare != null)
                    {
                        // Example: ValueToCompare "3" with a bound int 3 becomes 3, and the match
                        // gives ValueIfTrue. A null bound value makes GetType throw, which the
                        // catch turns into UnsetValue.
                        valueToCompare = System.Convert.ChangeType(valueToCompare, value.GetType(), culture);
                    }

                    return Object.Equals(value, valueToCompare) ? compareSwitchBindingExtension.ValueIfTrue : compareSwitchBindingExtension.ValueIfFalse;
                }
                catch
                {
                    // Failed type changes, such as "abc" against an int, end here instead of
                    // breaking the binding.
                    return DependencyProperty.UnsetValue;
                }
            }

            public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
            {
                // DoNothing leaves the source unchanged when the target changes.
                return Binding.DoNothing;
            }
        }
    }


}
