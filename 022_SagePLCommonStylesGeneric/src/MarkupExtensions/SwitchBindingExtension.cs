/*
 * A binding that maps its bound value to ValueIfTrue or ValueIfFalse by converting it with
 * Convert.ToBoolean. The nested converter reads both values from the extension at conversion time.
 * Values that cannot be turned into a boolean yield UnsetValue, and nothing is ever written back.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.MarkupExtensions
{
    public class SwitchBindingExtension : Binding
    {
        #region ValueIfTrue property

        [ConstructorArgument("valueIfTrue")]
        public Object ValueIfTrue { get; set; }

        #endregion ValueIfTrue property

        #region ValueIfFalse property

        [ConstructorArgument("valueIfFalse")]
        public Object ValueIfFalse { get; set; }

        #endregion            

        /// <summary>
        /// With only a true value, a false result yields UnsetValue, so the target falls back to
        /// FallbackValue or its default.
        /// </summary>
        public SwitchBindingExtension(String path, Object valueIfTrue)
            : this(path, valueIfTrue, DependencyProperty.UnsetValue)
        {
        }

        public SwitchBindingExtension(String path, Object valueIfTrue, Object valueIfFalse)
            : base(path)
        {
            this.ValueIfTrue = valueIfTrue;
            this.ValueIfFalse = valueIfFalse;
            this.Converter = new SwitchConverter(this);
        }

        private class SwitchConverter : IValueConverter
        {
            private SwitchBindingExtension switchBindingExtension;

            public SwitchConverter(SwitchBindingExtension switchBindingExtension)
            {
                this.switchBindingExtension = switchBindingExtension;

            }

            public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
            {
                try
                {
                    // Convert.ToBoolean treats null as false, parses "True" or "False" strings,
                    // and treats any nonzero number as true. For example, 0 gives ValueIfFalse,
                    // and a string like "yes" throws and goes to the catch.
                    return System.Convert.ToBoolean(value) ? switchBindingExtension.ValueIfTrue : switchBindingExtension.ValueIfFalse;
                }
                catch
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
            {
                // DoNothing leaves the source untouched.
                return Binding.DoNothing;
            }
        }
    }


}
