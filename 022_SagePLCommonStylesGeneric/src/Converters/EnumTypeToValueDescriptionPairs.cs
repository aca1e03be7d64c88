/*
 * Turns an enum Type, passed as the bound value, into a list of value and description pairs for
 * use as an items source. Only members marked with DescriptionAttribute are included, in the order
 * GetEnumValues returns them.
 */
using Sage.PL.Common.Styles.Generic.DTO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;

namespace Sage.PL.Common.Styles.Generic.Converters
{
    public class EnumTypeToValueDescriptionPairs : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var result = new List<ValueDescriptionPair>();
            var typeOfEnum = value as Type;
            // A null value, or a Type that is not an enum, yields an empty list rather than null.
            if (typeOfEnum != null && typeOfEnum.IsEnum)
            {
                foreach (var vObj in typeOfEnum.GetEnumValues())
                {
                    var field = typeOfEnum.GetField(vObj.ToString());
                    var descriptionAttribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                    // Members without a Description are skipped. For example, an enum with A
                    // marked Description("x") and an unmarked B gives one pair: A with "x".
                    if (descriptionAttribute != null)
                    {
                        result.Add(new ValueDescriptionPair() 
                        { 
                            Description = descriptionAttribute.Description,
                            Value = vObj
                        });
                    }
                }
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
