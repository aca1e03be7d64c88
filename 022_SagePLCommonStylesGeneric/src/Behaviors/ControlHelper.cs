/*
 * Declares two attached properties that any element can carry, an image source and a brush, each
 * with static get and set wrappers that read and write the value on the given object.
 */
using Sage.PL.Common.Styles.Generic.Commons;
using System.Windows;
using System.Windows.Media;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    public static class ControlHelper
    {
        /// <summary>
        /// Registered without metadata, so the default is null and the value is not inherited. The
        /// field is internal, while its accessors are public.
        /// </summary>
        internal static DependencyProperty AttachedImageSourceProperty = DependencyProperty.RegisterAttached("AttachedImageSource", typeof(ImageSource), typeof(ControlHelper));
        /// <summary>
        /// Defaults to black. Inherits lets a brush set on a container reach every descendant that
        /// doesn't set its own, so one setting can colour a whole subtree.
        /// </summary>
        public static DependencyProperty AttachedBrushProperty = DependencyProperty.RegisterAttached("AttachedBrush", typeof(Brush), typeof(ControlHelper), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.Inherits));

        public static ImageSource GetAttachedImageSource(DependencyObject d)
        {
            return (ImageSource)d.GetValue(AttachedImageSourceProperty);
        }

        public static void SetAttachedImageSource(DependencyObject d, ImageSource value)
        {
            d.SetValue(AttachedImageSourceProperty, value);
        }

        public static Brush GetAttachedBrush(DependencyObject d)
        {
            return (Brush)d.GetValue(AttachedBrushProperty);
        }

        public static void SetAttachedBrush(DependencyObject d, Brush value)
        {
            d.SetValue(AttachedBrushProperty, value);
        }
    }
}
