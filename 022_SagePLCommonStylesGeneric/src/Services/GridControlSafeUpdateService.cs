/*
 * Brackets data changes to a GridControl with BeginDataUpdate and EndDataUpdate. Each call is run
 * synchronously on this service's dispatcher thread. Callers must pair BeginUpdate with EndUpdate,
 * and a missing GridControl makes both calls do nothing.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Services
{
    public class GridControlSafeUpdateService : ServiceBase, IGridControlSafeUpdateService
    {
        public static readonly DependencyProperty GridControlProperty = DependencyProperty.Register("GridControl", typeof(GridControl), typeof(GridControlSafeUpdateService), new PropertyMetadata(null));
        public GridControl GridControl
        {
            get { return (GridControl)GetValue(GridControlProperty); }
            set { SetValue(GridControlProperty, value); }
        }

        public void BeginUpdate()
        {
            // Invoke blocks until the grid call runs on the UI thread, so the bracket is in place
            // before the caller goes on.
            Dispatcher.Invoke(new Action(() =>
            {
                if (GridControl != null)
                    GridControl.BeginDataUpdate();
            }));
        }

        public void EndUpdate()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                if (GridControl != null)
                    GridControl.EndDataUpdate();
            }));
        }
    }
}
