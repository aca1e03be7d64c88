using System.Windows;

namespace Sage.PL.Common.Styles.Generic.AttachedProperties
{
    /// <summary>
    /// Atached properties for wizards
    /// </summary>
    public class WizardAttachedProperties : DependencyObject
    {
        /// <summary>
        /// Gets value of <see cref="BlockEnterKeyToNextPageProperty"/> for specified element
        /// </summary>
        /// <param name="d">Element to get value for</param>
        /// <returns></returns>
        public static bool GetBlockEnterKeyToNextPage(DependencyObject d)
        {
            // A null element reads as false rather than throwing.
            return d != null && (bool)d.GetValue(BlockEnterKeyToNextPageProperty);
        }

        /// <summary>
        /// Sets value of <see cref="BlockEnterKeyToNextPageProperty"/> for specified element
        /// </summary>
        /// <param name="d">Element to set value</param>
        /// <param name="value">New value</param>
        public static void SetBlockEnterKeyToNextPage(DependencyObject d, bool value)
        {
            // Unlike the getter, d must not be null.
            d.SetValue(BlockEnterKeyToNextPageProperty, value);
        }

        /// <summary>
        /// Specified whrether we should block Enter Key to Next Page in Wizard
        /// </summary>
        public static readonly DependencyProperty BlockEnterKeyToNextPageProperty = DependencyProperty.RegisterAttached(
            "BlockEnterKeyToNextPage", typeof(bool), typeof(WizardAttachedProperties),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
    }
}
