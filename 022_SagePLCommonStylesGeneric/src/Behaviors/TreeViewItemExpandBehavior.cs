/*
 * Toggles the expansion of the tree view item that holds a grid whenever the grid gets a left
 * mouse button press, so clicking anywhere on the row opens or closes it.
 */
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;
using Sage.PL.Common.Styles.Generic.Commons;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(Grid))]
    internal class TreeViewItemExpandBehavior : Behavior<Grid>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;

            base.OnDetaching();
        }

        private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var treeViewItem = ((Grid)sender).WalkUp<TreeViewItem>(true);

            // Leaf items are left as they are; only an item with children flips IsExpanded.
            if (treeViewItem.HasItems)
            {
                treeViewItem.IsExpanded = !treeViewItem.IsExpanded;
            }
        }
    }
}
