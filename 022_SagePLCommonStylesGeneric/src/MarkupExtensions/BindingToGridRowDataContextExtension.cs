/*
 * A Binding rooted at RowData.Row of the nearest ancestor CellEditor, which is the grid row's data
 * item. The path overload appends a member path, so "Name" becomes "RowData.Row.Name".
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.MarkupExtensions
{
    public class BindingToGridRowDataContextExtension : Binding
    {
        public BindingToGridRowDataContextExtension()
            :base("RowData.Row")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(CellEditor), 1);
        }

        public BindingToGridRowDataContextExtension(string path)
            :base("RowData.Row."+path)
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(CellEditor), 1);
        }
    }


}
