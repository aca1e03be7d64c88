/*
 * Exposes a TreeView's selected item as a bindable SelectedItem property that binds two-way by
 * default. Selection changes in the tree are copied into SelectedItem. A value pushed in from a
 * binding selects something in the tree only when that value is a TreeViewItem.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Controls;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    public class TreeViewBindableSelectedItemBehavior : Behavior<TreeView>
    {
        #region Dependency Properties

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(TreeViewBindableSelectedItemBehavior), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        #endregion Dependency Properties

        #region Static Methods

        private static void OnSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Data objects from a bound ItemsSource are not TreeViewItem instances. For them, and
            // for null, a binding change only updates the property and leaves the tree's selection
            // as it is.
            var newValue = e.NewValue as TreeViewItem;
            if (newValue != null)
            {
                newValue.SetValue(TreeViewItem.IsSelectedProperty, true);
            }
        }

        #endregion Static Methods

        #region OVERRIDES

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectedItemChanged += OnTreeViewSelectedItemChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectedItemChanged -= OnTreeViewSelectedItemChanged;
            base.OnDetaching();
        }

        #endregion OVERRIDES

        #region Event Handler

        /// <summary>
        /// Runs for every selection change in the tree. Through the two-way binding, the new item
        /// reaches the bound source.
        /// </summary>
        private void OnTreeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SelectedItem = e.NewValue;
        }

        #endregion Event Handler
    }
}
