/*
 * Keeps rows that are not selectable out of a GridControl's bulk selection, and turns a repeated
 * bulk selection into a clear. It reacts only to Refresh selection changes. The allSelected flag
 * alternates between filtering the selected rows and unselecting everything.
 */
namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Data;

    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Grid;

    public class GridControlCheckBoxSelectorColumnSelectionBehavior : Behavior<GridControl>
    {
        #region Properties

        public string IsSelectablePropertyName { get; set; }

        public IValueConverter Converter { get; set; }
        #endregion

        private bool allSelected;

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.SelectionChanged += this.AssociatedGrid_SelectionChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectionChanged -= this.AssociatedGrid_SelectionChanged;

            base.OnDetaching();
        }

        private void AssociatedGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            if (e.Action != CollectionChangeAction.Refresh)
            {
                return;
            }

            var handles = AssociatedObject.GetSelectedRowHandles();
            // Every second Refresh clears the whole selection, including SelectedItems when
            // present, and resets the flag.
            if (allSelected)
            {
                AssociatedObject.UnselectAll();
                if (AssociatedObject.SelectedItems != null)
                {
                    AssociatedObject.SelectedItems.Clear();
                }

                allSelected = false;
                return;
            }

            foreach (var handle in handles)
            {
                var item = AssociatedObject.GetRow(handle);
                // Each row's IsSelectablePropertyName value is read by reflection. It becomes a
                // bool through Converter when one is set, otherwise through a direct cast.
                var propertyValue = item.GetType().GetProperty(IsSelectablePropertyName).GetValue(item, null);
                var canBeSelected = true;
                if (Converter != null)
                {
                    canBeSelected = Convert.ToBoolean(Converter.Convert(propertyValue, typeof(bool), null, null));
                }
                else
                {
                    canBeSelected = (bool)propertyValue;
                }

                if (!canBeSelected)
                {
                    AssociatedObject.UnselectItem(handle);
                    if (AssociatedObject.SelectedItems != null
                       && AssociatedObject.SelectedItems.Contains(handle))
                    {
                        AssociatedObject.SelectedItems.Remove(handle);
                    }
                }
            }

            // Example: a Refresh that selects five rows, two of them not selectable, leaves three
            // selected and sets the flag. The next Refresh unselects all rows and clears the flag.
            allSelected = true;
        }
    }
}
