/*
 * Declares an inherited Indent attached property of type Double with a default of 0.0. A value set
 * on a container reaches every descendant that doesn't set its own; the class only stores the
 * value, and other markup reads it.
 */
using System;
using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    public static class IndentGroup
    {
        public static DependencyProperty IndentProperty = DependencyProperty.RegisterAttached("Indent",
                                                                                     typeof(Double),
                                                                                     typeof(IndentGroup),
                                                                                     new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits));

        public static Double GetIndent(DependencyObject d)
        {
            return (Double)d.GetValue(IndentProperty);
        }

        public static void SetIndent(DependencyObject d, Double value)
        {
            d.SetValue(IndentProperty, value);
        }
    }
}
