/*
 * Keeps one active navigation item in a TreeView in step between the tree and the item view
 * models, which are reached by reflection through properties named IsActive and
 * SubNavigationItems. Selecting an item whose SubNavigationItems collection is empty sets its
 * IsActive to true. When an item container's IsActive attached property turns true, the behavior
 * found up the tree records that container's DataContext as ActiveViewModel. It then sets the
 * previous model's IsActive to false and expands and scrolls to the item.
 */
using DevExpress.Mvvm.UI.Interactivity;
using Sage.PL.Common.Styles.Generic.Commons;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(TreeView))]
    class TreeViewItemActivateBehavior : Behavior<TreeView>
    {
        // Using a DependencyProperty as the backing store for IsActive.  This enables animation, styling, binding, etc...
        private static readonly DependencyProperty IsActiveProperty =
 DependencyProperty.RegisterAttached("IsActive", typeof(bool), typeof(TreeViewItemActivateBehavior), new PropertyMetadata(OnIsActiveChanged));


        /// <summary>
        /// Data context of the item currently marked active, or null. It is shared between the
        /// static change callback and this instance through the behavior lookup.
        /// </summary>
        object ActiveViewModel;

        public static bool GetIsActive(DependencyObject d)
        {
            return (bool)d.GetValue(IsActiveProperty);
        }

        public static void SetIsActive(DependencyObject d, bool value)
        {
            d.SetValue(IsActiveProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectedItemChanged += AssociatedObject_SelectedItemChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectedItemChanged -= AssociatedObject_SelectedItemChanged;
            base.OnDetaching();
        }


        static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            // The callback expects d to be a Control placed below a TreeView that carries this
            // behavior.
            var behavior = control.FindBehaviorUp<TreeViewItemActivateBehavior>();

            object itemViewModel = control.DataContext;
            object activeViewModel = behavior.ActiveViewModel;

            if (!(bool)e.NewValue)
            {
                // Forgets the active item only if it is the one turning false. A late false from
                // an item already replaced does not wipe out the newer active item.
                if (activeViewModel == itemViewModel) behavior.ActiveViewModel = null;
                return;
            }

            // Reference comparison: activating the already recorded item again skips the reset,
            // expand and scroll steps.
            if (activeViewModel == itemViewModel) return;

            if (activeViewModel != null)
            {
                var pi = activeViewModel.GetType().GetProperty("IsActive");

                // Writes false only while the old model still reports true.
                if ((bool)pi.GetValue(activeViewModel, null)) pi.SetValue(activeViewModel, false, null);
            }

            behavior.ActiveViewModel = itemViewModel;

            TreeViewItem treeViewItem = d.WalkUp<TreeViewItem>(true);
            // Opens every ancestor item so that the active item is visible before BringIntoView
            // scrolls to it.
            Expand(treeViewItem);
            treeViewItem.BringIntoView();
        }

        /// <summary>
        /// Recurses through Parent. For an item three levels deep, its parent and grandparent are
        /// expanded, and the walk stops at the first parent that is not a TreeViewItem.
        /// </summary>
        static void Expand(TreeViewItem treeViewItem)
        {
            TreeViewItem parentTreeViewItem = treeViewItem.Parent as TreeViewItem;

            if (parentTreeViewItem == null) return;
            parentTreeViewItem.IsExpanded = true;
            Expand(parentTreeViewItem);
        }

        private void AssociatedObject_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue == null) return;
            // Selecting an item with a non-empty SubNavigationItems collection does nothing.
            if (((System.Collections.ICollection)e.NewValue.GetType().GetProperty("SubNavigationItems").GetValue(e.NewValue, null)).Count != 0) return;

            var pi = e.NewValue.GetType().GetProperty("IsActive");
            // Sets true only when the model is not already active, so reselecting an active item
            // writes nothing.
            if (!(bool)pi.GetValue(e.NewValue, null))
            {
                pi.SetValue(e.NewValue, true, null);
            }
        }
    }
}
