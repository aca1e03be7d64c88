using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Grid;
using System.Windows.Input;

namespace Sage.PL.Common.Styles.Generic.Converters
{
    public class MouseEventToGridControlRowItem : EventArgsConverterBase<MouseEventArgs>
    {
        protected override object Convert(object sender, MouseEventArgs args)
        {
            GridControl gridControl = (GridControl)sender;
            int rowHandle = gridControl.View.GetRowHandleByMouseEventArgs(args);
            // int.MinValue means the mouse is not over any row.
            if (rowHandle == int.MinValue) return null;
            if (gridControl.IsGroupRowHandle(rowHandle)) return null;
            // This returns the item of the row under the mouse, whether or not it is focused.
            return gridControl.GetRow(rowHandle);
        }
    }
}
