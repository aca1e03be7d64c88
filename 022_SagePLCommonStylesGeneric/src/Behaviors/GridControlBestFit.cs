/*
 * Resizes every column of a DevExpress grid to fit its content when the grid loads. It also
 * exposes that resize as an Action through the BestFitColumns property, so the same work can be
 * invoked later by whoever reads the property.
 */
using System;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(GridControl))]
    public class GridControlBestFit : Behavior<GridControl>
    {
        public static DependencyProperty BestFitColumnsProperty = DependencyProperty.Register("BestFitColumns", typeof(Action), typeof(GridControlBestFit));

        public Action BestFitColumns
        {
            get { return (Action)GetValue(BestFitColumnsProperty); }
            set { SetValue(BestFitColumnsProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            // Combines the callback with whatever delegate the property already holds and stores
            // the result back, so a reader of the property gets an action that performs the best
            // fit.
            BestFitColumns += BestFitColumnsCallback;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            BestFitColumns -= BestFitColumnsCallback;
            base.OnDetaching();
        }

        /// <summary>
        /// The grid's view must be a TableView. Another view type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private void BestFitColumnsCallback()
        {
            GridControl gridControl = AssociatedObject;
            ((TableView)gridControl.View).BestFitColumns();
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            BestFitColumnsCallback();
        }
    }
}
