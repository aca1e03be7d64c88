// Stands in for the Janus GridEX grid: rows, cells, selected items and the event arguments and
// delegates of the grid. A row wraps a DataRowView; what the code sets on it for display (texts,
// images, styles, check marks) is kept by the grid per DataRow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    internal class CellState
    {
        public string Text;
        public Image Image;
        public int ImageIndex = -1;
        public Size ImageSize;
        public GridEXFormatStyle FormatStyle;
        public string ToolTipText;
        public bool Enabled = true;
        public bool ButtonEnabled = true;
        public ColumnType CellDisplayType;
    }

    internal class RowState
    {
        public bool Formatted;
        public bool Expanded;
        public GridEXFormatStyle RowStyle;
        public readonly Dictionary<GridEXColumn, CellState> Cells = new Dictionary<GridEXColumn, CellState>();
        public readonly Dictionary<GridEXColumn, object> Unbound = new Dictionary<GridEXColumn, object>();

        public CellState Cell(GridEXColumn column)
        {
            CellState s;
            if (!Cells.TryGetValue(column, out s)) Cells[column] = s = new CellState();
            return s;
        }
    }

    public class GridEXRow
    {
        readonly DataRowView drv;
        internal readonly DataGridView view;
        GridEXCellCollection cells;

        internal GridEXRow(GridEX grid, GridEXTable table, DataRowView drv, int position, DataGridView view)
        {
            GridEX = grid;
            Table = table;
            this.drv = drv;
            Position = position;
            this.view = view;
        }

        internal RowState State => GridEX.StateOf(drv);
        internal DataRowView RowView => drv;

        public GridEX GridEX { get; }
        public GridEXTable Table { get; }
        public int Position { get; }
        public int RowIndex => Position;
        public object DataRow => drv;
        public GridEXCellCollection Cells => cells ?? (cells = new GridEXCellCollection(this));
        public RowType RowType => drv == null || drv.IsNew ? RowType.NewRecord : RowType.Record;

        public GridEXFormatStyle RowStyle
        {
            get { RowState s = State; return s.RowStyle ?? (s.RowStyle = new GridEXFormatStyle()); }
            set { State.RowStyle = value; GridEX.InvalidateRows(); }
        }

        public bool IsChecked
        {
            get { return GridEX.IsRowChecked(drv); }
            set { GridEX.SetRowChecked(drv, value); }
        }

        public bool Selected
        {
            get { return view != null && Position >= 0 && Position < view.Rows.Count && view.Rows[Position].Selected; }
            set { if (view != null && Position >= 0 && Position < view.Rows.Count) view.Rows[Position].Selected = value; }
        }

        /// <summary>Child rows show under the grid for the current row, so expanding makes the row current.</summary>
        public bool Expanded
        {
            get { return State.Expanded; }
            set { State.Expanded = value; if (value && Table.ParentTable == null) GridEX.MoveTo(view, Position); }
        }

        public GridEXRow Parent => Table.ParentTable == null ? null : GridEX.ParentRowOf(this);

        public void BeginEdit() => drv?.BeginEdit();

        public void EndEdit()
        {
            drv?.EndEdit();
            GridEX.InvalidateRows();
        }

        public void Delete() => drv?.Delete();

        internal object GetValue(GridEXColumn column)
        {
            if (drv == null) return null;
            DataColumn dc = column.DataColumn;
            if (dc != null && drv.Row.Table == dc.Table) return drv.Row.RowState == DataRowState.Deleted ? null : drv[dc.ColumnName];
            object v;
            return State.Unbound.TryGetValue(column, out v) ? v : null;
        }

        internal void SetValue(GridEXColumn column, object value)
        {
            if (drv == null) return;
            DataColumn dc = column.DataColumn;
            if (dc != null && drv.Row.Table == dc.Table) drv.Row[dc] = value ?? DBNull.Value;
            else State.Unbound[column] = value;
            GridEX.InvalidateRows();
        }
    }

    public class GridEXCellCollection : IEnumerable<GridEXCell>
    {
        readonly GridEXRow row;

        internal GridEXCellCollection(GridEXRow row)
        {
            this.row = row;
        }

        public int Count => row.Table.Columns.Count;
        public GridEXCell this[int index] => new GridEXCell(row, row.Table.Columns[index]);
        /// <summary>The cell of the column with this key, or null when the table has no such column.</summary>
        public GridEXCell this[string key]
        {
            get
            {
                GridEXColumn column = row.Table.Columns.Find(key);
                return column == null ? null : new GridEXCell(row, column);
            }
        }
        public GridEXCell this[GridEXColumn column] => new GridEXCell(row, column);

        public IEnumerator<GridEXCell> GetEnumerator()
        {
            foreach (GridEXColumn c in row.Table.Columns) yield return new GridEXCell(row, c);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridEXCell
    {
        readonly GridEXRow row;

        internal GridEXCell(GridEXRow row, GridEXColumn column)
        {
            this.row = row;
            Column = column;
        }

        CellState State => row.State.Cell(Column);

        public GridEXColumn Column { get; }
        public GridEXRow Row => row;

        public object Value
        {
            get { return row.GetValue(Column); }
            set { row.SetValue(Column, value); }
        }

        /// <summary>The shown text: one set by the code, else the value list's text or the formatted value.</summary>
        public string Text
        {
            get { return State.Text ?? Column.Format(Value); }
            set { State.Text = value; row.GridEX.InvalidateRows(); }
        }

        public int ImageIndex
        {
            get { return State.ImageIndex; }
            set { State.ImageIndex = value; row.GridEX.InvalidateRows(); }
        }

        public Image Image
        {
            get { return State.Image; }
            set { State.Image = value; row.GridEX.InvalidateRows(); }
        }

        public Size ImageSize
        {
            get { return State.ImageSize; }
            set { State.ImageSize = value; }
        }

        public GridEXFormatStyle FormatStyle
        {
            get { CellState s = State; return s.FormatStyle ?? (s.FormatStyle = new GridEXFormatStyle()); }
            set { State.FormatStyle = value; row.GridEX.InvalidateRows(); }
        }

        public string ToolTipText
        {
            get { return State.ToolTipText; }
            set { State.ToolTipText = value; }
        }

        public ColumnType CellDisplayType
        {
            get { return State.CellDisplayType; }
            set { State.CellDisplayType = value; }
        }

        public bool Enabled
        {
            get { return State.Enabled; }
            set { State.Enabled = value; }
        }

        public bool ButtonEnabled
        {
            get { return State.ButtonEnabled; }
            set { State.ButtonEnabled = value; }
        }

        /// <summary>True when this is the current cell; setting it makes it current.</summary>
        public bool Selected
        {
            get { return row.Selected && row.GridEX.CurrentColumn == Column; }
            set { if (value) row.GridEX.MakeCurrent(row, Column); }
        }
    }

    public class GridEXSelectedItem
    {
        readonly GridEXRow row;

        internal GridEXSelectedItem(GridEXRow row)
        {
            this.row = row;
        }

        public GridEXRow GetRow() => row;
        public int Position => row.Position;
        public GridEXTable Table => row.Table;
        public RowType RowType => row.RowType;
    }

    public class GridEXSelectedItemCollection : IEnumerable<GridEXSelectedItem>
    {
        readonly GridEX grid;
        readonly List<GridEXSelectedItem> items = new List<GridEXSelectedItem>();

        internal GridEXSelectedItemCollection(GridEX grid, IEnumerable<GridEXRow> rows)
        {
            this.grid = grid;
            foreach (GridEXRow r in rows) items.Add(new GridEXSelectedItem(r));
        }

        public int Count => items.Count;
        public GridEXSelectedItem this[int index] => items[index];

        /// <summary>Selects the root row at this position.</summary>
        public void Add(int position)
        {
            grid.SelectPosition(position, true);
            GridEXRow r = grid.GetRow(position);
            if (r != null) items.Add(new GridEXSelectedItem(r));
        }

        public void Clear()
        {
            grid.ClearSelection();
            items.Clear();
        }

        public IEnumerator<GridEXSelectedItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public class RowActionEventArgs : EventArgs
    {
        public RowActionEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public class RowActionCancelEventArgs : CancelEventArgs
    {
        public RowActionCancelEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column) { Column = column; }
        public GridEXColumn Column { get; }
    }

    public class EditingCellEventArgs : CancelEventArgs
    {
        public EditingCellEventArgs(GridEXColumn column, object value) { Column = column; Value = value; }
        public GridEXColumn Column { get; }
        public object Value { get; }
    }

    public class RowCheckStateChangeEventArgs : EventArgs
    {
        public RowCheckStateChangeEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);
    public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);
    public delegate void RowActionCancelEventHandler(object sender, RowActionCancelEventArgs e);
    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);
    public delegate void EditingCellEventHandler(object sender, EditingCellEventArgs e);
    public delegate void RowCheckStateChangeEventHandler(object sender, RowCheckStateChangeEventArgs e);
}
