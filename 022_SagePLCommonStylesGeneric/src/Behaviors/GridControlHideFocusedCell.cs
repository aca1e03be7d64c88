/*
 * Marks a grid view while a text or password in-place editor is open. The ShownEditor handler
 * writes true to the HideCellFocus attached property on the view itself, and the HiddenEditor
 * handler writes false. A style or trigger can then react to that flag.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(GridViewBase))]
    internal class GridControlHideFocusedCell : Behavior<GridViewBase>
    {
        /// <summary>
        /// Attached with a default of false, so a view without this behavior reads false.
        /// </summary>
        public static DependencyProperty HideCellFocusProperty = DependencyProperty.RegisterAttached("HideCellFocus", typeof(bool), typeof(GridControlHideFocusedCell));

        public static bool GetHideCellFocus(DependencyObject d)
        {
            return (bool)d.GetValue(HideCellFocusProperty);
        }

        public static void SetHideCellFocus(DependencyObject d, bool value)
        {
            d.SetValue(HideCellFocusProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.HiddenEditor += AssociatedObject_HiddenEditor;
            AssociatedObject.ShownEditor += AssociatedObject_ShownEditor;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.HiddenEditor -= AssociatedObject_HiddenEditor;
            AssociatedObject.ShownEditor -= AssociatedObject_ShownEditor;

            base.OnDetaching();
        }

        private void AssociatedObject_ShownEditor(object sender, EditorEventArgs e)
        {
            // Only TextEdit and PasswordBoxEdit set the flag. Any other editor type leaves it
            // unchanged while it is shown.
            if (e.Editor is TextEdit || e.Editor is PasswordBoxEdit)
            {
                ChangeHideFocusedCellBorder(true);
            }
        }

        /// <summary>
        /// Clears the flag for every editor type, so the flag is false after any edit ends, even
        /// one that never set it.
        /// </summary>
        private void AssociatedObject_HiddenEditor(object sender, EditorEventArgs e)
        {
            ChangeHideFocusedCellBorder(false);
        }

        private void ChangeHideFocusedCellBorder(bool hide)
        {
            AssociatedObject.SetValue(HideCellFocusProperty, hide);
        }
    }
}
