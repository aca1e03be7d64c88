// Stands in for the Janus GridEX grid: a control that hosts a DataGridView bound to a DataTable or
// DataView. It builds its columns from the data, shows the rows of the first child table (a
// DataRelation) for the current row in a second grid below, filters through a filter row
// (DataView.RowFilter), sums in a total row, keeps checked rows, and raises its events from the
// DataGridView's events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEX : Control, ISupportInitialize
    {
        internal readonly DataGridView Dgv = new DataGridView();
        readonly DataGridView childDgv = new DataGridView();
        readonly DataGridView filterDgv = new DataGridView();
        readonly DataGridView totalDgv = new DataGridView();
        readonly Splitter splitter = new Splitter();
        readonly Dictionary<DataRow, RowState> states = new Dictionary<DataRow, RowState>();
        readonly HashSet<DataRow> checkedRows = new HashSet<DataRow>();
        readonly Dictionary<GridEXColumn, string> filterTexts = new Dictionary<GridEXColumn, string>();
        DataGridView active;
        object dataSource;
        string dataMember = "";
        DataView sourceView, view, childView;
        DataRow shownParent, addingAsked;
        string filterExpr = "";
        bool useCheckBoxes, initializing, building;
        int lastRowCount = -1;
        InheritableBoolean allowEdit, allowAddNew, allowDelete, totalRow;
        FilterMode filterMode;
        BorderStyle borderStyle;
        SelectionMode selectionMode;
        bool columnAutoResize, automaticSort = true;

        public GridEX()
        {
            RootTable = new GridEXTable(this, null, "");
            DropDowns = new GridEXDropDownCollection();
            Controls.Add(Dgv);
            Controls.Add(filterDgv);
            Controls.Add(totalDgv);
            Controls.Add(splitter);
            Controls.Add(childDgv);
            foreach (DataGridView g in new[] { Dgv, childDgv }) Setup(g);
            childDgv.Dock = DockStyle.Bottom;
            childDgv.Height = 120;
            childDgv.Visible = splitter.Visible = false;
            splitter.Dock = DockStyle.Bottom;
            foreach (DataGridView g in new[] { filterDgv, totalDgv })
            {
                g.BindingContext = new BindingContext();
                g.ColumnHeadersVisible = false;
                g.AllowUserToAddRows = g.AllowUserToDeleteRows = g.AllowUserToResizeRows = false;
                g.ScrollBars = System.Windows.Forms.ScrollBars.None;
                g.Visible = false;
            }
            filterDgv.Dock = DockStyle.Top;
            totalDgv.Dock = DockStyle.Bottom;
            totalDgv.ReadOnly = true;
            totalDgv.Enabled = false;
            filterDgv.CellValueChanged += (s, e) => { if (e.RowIndex == 0) ApplyFilterRow(); };
            filterDgv.EditingControlShowing += (s, e) =>
            {
                e.Control.TextChanged -= FilterTextChanged;
                e.Control.TextChanged += FilterTextChanged;
            };
            Dgv.ColumnWidthChanged += (s, e) => SyncStripWidths();
            Dgv.Scroll += (s, e) => { foreach (DataGridView g in new[] { filterDgv, totalDgv }) SyncScroll(g); };
            Dgv.CurrentCellChanged += (s, e) => ShowChildRows(false);
            Dgv.DataBindingComplete += (s, e) => CheckRowCount();
            Dgv.RowsAdded += (s, e) => CheckRowCount();
            Dgv.RowsRemoved += (s, e) => CheckRowCount();
            active = Dgv;
            Size = new Size(200, 150);
        }

        void Setup(DataGridView g)
        {
            g.BindingContext = new BindingContext();
            g.AutoGenerateColumns = false;
            g.Dock = DockStyle.Fill;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.MultiSelect = false;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.AllowUserToResizeRows = false;
            g.RowHeadersWidth = 24;
            g.BackgroundColor = SystemColors.Window;
            g.CellFormatting += OnCellFormatting;
            g.CellPainting += OnCellPainting;
            g.DataError += (s, e) => e.ThrowException = false;
            g.Enter += (s, e) => active = g;
            g.CellBeginEdit += OnCellBeginEdit;
            g.CellValueChanged += OnCellValueChanged;
            g.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (g.CurrentCell is DataGridViewCheckBoxCell && g.IsCurrentCellDirty) g.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            g.CellMouseClick += OnCellMouseClick;
            g.CellDoubleClick += (s, e) =>
            {
                GridEXRow row = e.RowIndex >= 0 ? MakeRow(g, e.RowIndex) : null;
                if (row != null) RowDoubleClick?.Invoke(this, new RowActionEventArgs(row));
            };
            g.ColumnHeaderMouseClick += (s, e) =>
            {
                GridEXColumn c = g.Columns[e.ColumnIndex].Tag as GridEXColumn;
                if (c != null) ColumnHeaderClick?.Invoke(this, new ColumnActionEventArgs(c));
            };
            g.SelectionChanged += (s, e) => { if (!building) SelectionChanged?.Invoke(this, EventArgs.Empty); };
            g.CurrentCellChanged += (s, e) => { if (!building) CurrentCellChanged?.Invoke(this, EventArgs.Empty); };
            g.CellEndEdit += (s, e) =>
            {
                GridEXColumn c = g.Columns[e.ColumnIndex].Tag as GridEXColumn;
                if (c != null) CellEdited?.Invoke(this, new ColumnActionEventArgs(c));
            };
            g.RowLeave += (s, e) =>
            {
                DataRowView d = e.RowIndex < g.Rows.Count ? g.Rows[e.RowIndex].DataBoundItem as DataRowView : null;
                if (d != null && d.IsNew && !AcceptNew(d)) d.CancelEdit();
            };
            g.UserDeletingRow += (s, e) =>
            {
                GridEXRow row = MakeRow(g, e.Row.Index);
                if (row == null || DeletingRecord == null) return;
                RowActionCancelEventArgs a = new RowActionCancelEventArgs(row);
                DeletingRecord(this, a);
                e.Cancel = a.Cancel;
            };
            g.KeyDown += (s, e) =>
            {
                // A column's button (the layouts that placed them are lost) is pressed with F4.
                GridEXColumn c = CurrentColumn;
                if (e.KeyCode == Keys.Insert && g == Dgv && RootTable.AddsNew) { EnterNewRow(c); e.Handled = true; }
                if (e.KeyCode == Keys.F4 && c != null && ColumnButtonClick != null) { ColumnButtonClick(this, new ColumnActionEventArgs(c)); e.Handled = true; }
                if (e.KeyCode == Keys.Delete && g.AllowUserToDeleteRows && !g.IsCurrentCellInEditMode && DeletingRecords != null)
                {
                    CancelEventArgs a = new CancelEventArgs();
                    DeletingRecords(this, a);
                    e.Handled = a.Cancel;
                }
                if (!e.Handled) OnKeyDown(e);
            };
            g.KeyUp += (s, e) => OnKeyUp(e);
            g.KeyPress += (s, e) => OnKeyPress(e);
            g.MouseDown += (s, e) => OnMouseDown(Translate(g, e));
            g.MouseUp += (s, e) => OnMouseUp(Translate(g, e));
            g.MouseMove += (s, e) => OnMouseMove(Translate(g, e));
            g.MouseClick += (s, e) => OnMouseClick(Translate(g, e));
            g.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Translate(g, e));
            g.Click += (s, e) => OnClick(e);
            g.DoubleClick += (s, e) => OnDoubleClick(e);
        }

        static MouseEventArgs Translate(Control c, MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left, e.Y + c.Top, e.Delta);

        #region Properties

        public GridEXTable RootTable { get; }
        public GridEXDropDownCollection DropDowns { get; }
        public GridEXLayout DesignTimeLayout { get; set; }
        public GridEXBuiltInTextList BuiltInTexts { get; } = new GridEXBuiltInTextList();
        public GridEXEditorsControlStyle EditorsControlStyle { get; } = new GridEXEditorsControlStyle();
        public GridEXFormatStyle TotalRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle FilterRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle PreviewRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle RowFormatStyle { get; } = new GridEXFormatStyle();
        public ImageList ImageList { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }
        public GroupRowVisualStyle GroupRowVisualStyle { get; set; }
        public HideSelection HideSelection { get; set; }
        public bool GroupByBoxVisible { get; set; }
        public bool CardHeaders { get; set; }
        public bool AllowCardSizing { get; set; }
        public int CardWidth { get; set; }
        public bool Hierarchical { get; set; }
        public bool DelayEditionOnClick { get; set; }
        public bool AutoEdit { get; set; }
        public bool DynamicFiltering { get; set; }
        public FilterRowUpdateMode FilterRowUpdateMode { get; set; }
        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }
        public FilterConditionOperator DefaultFilterRowComparison { get; set; }
        public CellSelectionMode CellSelectionMode { get; set; }
        public ColumnSetNavigation ColumnSetNavigation { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public GridLineStyle GridLineStyle { get; set; }
        public NewRowPosition NewRowPosition { get; set; }
        public ScrollBars ScrollBars { get; set; }
        public int TableSpacing { get; set; }
        public TabKeyBehavior TabKeyBehavior { get; set; }

        public GridEXTableCollection Tables
        {
            get
            {
                List<GridEXTable> all = new List<GridEXTable>();
                Collect(RootTable, all);
                return new GridEXTableCollection(all);
            }
        }

        static void Collect(GridEXTable t, List<GridEXTable> all)
        {
            all.Add(t);
            foreach (GridEXTable c in t.ChildTables) Collect(c, all);
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Bind(); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; Bind(); }
        }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                Dgv.BorderStyle = value == BorderStyle.None || value == BorderStyle.NoBorders ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyle.Flat || value == BorderStyle.FixedSingle ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public SelectionMode SelectionMode
        {
            get { return selectionMode; }
            set { selectionMode = value; Dgv.MultiSelect = childDgv.MultiSelect = value == SelectionMode.MultipleSelection; }
        }

        public bool ColumnAutoResize
        {
            get { return columnAutoResize; }
            set
            {
                columnAutoResize = value;
                Dgv.AutoSizeColumnsMode = childDgv.AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            }
        }

        public bool AllowColumnDrag
        {
            get { return Dgv.AllowUserToOrderColumns; }
            set { Dgv.AllowUserToOrderColumns = value; }
        }

        public bool AutomaticSort
        {
            get { return automaticSort; }
            set { automaticSort = value; RebuildColumns(); }
        }

        public InheritableBoolean AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; ApplyEditFlags(); }
        }

        public InheritableBoolean AllowAddNew
        {
            get { return allowAddNew; }
            set { allowAddNew = value; ApplyEditFlags(); }
        }

        public InheritableBoolean AllowDelete
        {
            get { return allowDelete; }
            set { allowDelete = value; ApplyEditFlags(); }
        }

        public InheritableBoolean TotalRow
        {
            get { return totalRow; }
            set { totalRow = value; MirrorStrips(); }
        }

        public FilterMode FilterMode
        {
            get { return filterMode; }
            set { filterMode = value; if (value == FilterMode.None) ClearFilterRow(); MirrorStrips(); }
        }

        /// <summary>EditOn starts editing the current cell, EditOff ends it.</summary>
        public EditMode EditMode
        {
            get { return active.IsCurrentCellInEditMode ? EditMode.EditOn : EditMode.EditOff; }
            set
            {
                if (value == EditMode.EditOn || value == EditMode.Automatic || value == EditMode.InCell || value == EditMode.Inline)
                {
                    if (active.CurrentCell != null && !active.CurrentCell.ReadOnly) active.BeginEdit(true);
                }
                else if (value == EditMode.EditOff || value == EditMode.Off) active.EndEdit();
            }
        }

        internal DataView BoundView => view;

        /// <summary>The number of root rows, without a new row that is still being entered.</summary>
        public int RowCount => view == null ? 0 : view.Count > 0 && view[view.Count - 1].IsNew ? view.Count - 1 : view.Count;

        /// <summary>The position of the current root row; -1 moves to the new row when adding is allowed.</summary>
        public int Row
        {
            get { return CurrentIndex(Dgv); }
            set
            {
                if (value == -1) EnterNewRow(CurrentColumn);
                else MoveTo(Dgv, value);
            }
        }

        /// <summary>The index in RootTable.Columns of the current column.</summary>
        public int Col
        {
            get { GridEXColumn c = CurrentColumn; return c == null ? -1 : c.Index; }
            set { if (value >= 0 && value < RootTable.Columns.Count) SetCurrentColumn(Dgv, RootTable.Columns[value]); }
        }

        public GridEXColumn CurrentColumn
        {
            get { return active.CurrentCell == null ? null : active.Columns[active.CurrentCell.ColumnIndex].Tag as GridEXColumn; }
            set { if (value != null) SetCurrentColumn(value.Table.ParentTable == null ? Dgv : childDgv, value); }
        }

        public GridEXRow CurrentRow => GetRow();

        public GridEXSelectedItemCollection SelectedItems
        {
            get
            {
                List<GridEXRow> rows = new List<GridEXRow>();
                foreach (DataGridViewRow r in active.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
                {
                    GridEXRow row = MakeRow(active, r.Index);
                    if (row != null) rows.Add(row);
                }
                return new GridEXSelectedItemCollection(this, rows);
            }
        }

        public int FirstRow
        {
            get { return Dgv.FirstDisplayedScrollingRowIndex; }
            set { if (value >= 0 && value < Dgv.Rows.Count) Dgv.FirstDisplayedScrollingRowIndex = value; }
        }

        public int VerticalScrollPosition
        {
            get { return Dgv.FirstDisplayedScrollingRowIndex; }
            set { FirstRow = value; }
        }

        public int HorizontalScrollPosition
        {
            get { return Dgv.HorizontalScrollingOffset; }
            set { Dgv.HorizontalScrollingOffset = Math.Max(0, value); }
        }

        #endregion

        #region Events

        public event ColumnActionEventHandler CellValueChanged;
        public event ColumnActionEventHandler CellUpdated;
        public event ColumnActionEventHandler CellEdited;
        public event ColumnActionEventHandler ColumnButtonClick;
        public event ColumnActionEventHandler ColumnHeaderClick;
        public event CancelEventHandler AddingRecord;
        public event RowActionCancelEventHandler DeletingRecord;
        public event CancelEventHandler DeletingRecords;
        public event RowActionCancelEventHandler ExpandingRow;
        public event RowCheckStateChangeEventHandler RowCheckStateChanged;
        public event EventHandler CurrentCellChanged;
        public event RowActionEventHandler RowDoubleClick;
        public event RowLoadEventHandler FormattingRow;
        public event EditingCellEventHandler EditingCell;
        public event EventHandler SelectionChanged;
        public event EventHandler RowCountChanged;

        #endregion

        #region Binding and columns

        public void SetDataBinding(object dataSource, string dataMember)
        {
            this.dataSource = dataSource;
            this.dataMember = dataMember ?? "";
            Bind();
        }

        static DataView Resolve(object source, string member)
        {
            DataView v = source as DataView;
            if (v != null) return v;
            DataTable t = source as DataTable;
            if (t != null) return t.DefaultView;
            DataSet ds = source as DataSet;
            if (ds != null) return member != "" && ds.Tables.Contains(member) ? ds.Tables[member].DefaultView : null;
            IListSource ls = source as IListSource;
            return ls?.GetList() as DataView;
        }

        void Bind()
        {
            if (initializing) return;
            if (sourceView != null) sourceView.ListChanged -= OnSourceChanged;
            if (view != null) view.ListChanged -= OnViewChanged;
            states.Clear();
            checkedRows.Clear();
            sourceView = Resolve(dataSource, dataMember);
            view = sourceView == null ? null
                : new DataView(sourceView.Table, Combine(sourceView.RowFilter, filterExpr), sourceView.Sort, sourceView.RowStateFilter);
            if (view != null)
            {
                sourceView.ListChanged += OnSourceChanged;
                view.ListChanged += OnViewChanged;
                GenerateAll(RootTable);
            }
            RebuildColumns();
        }

        static void GenerateAll(GridEXTable t)
        {
            t.Generate();
            foreach (GridEXTable c in t.ChildTables) GenerateAll(c);
        }

        void OnSourceChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset || view == null) return;
            string f = Combine(sourceView.RowFilter, filterExpr);
            if (view.RowFilter != f) view.RowFilter = f;
            if (sourceView.Sort != "" && view.Sort != sourceView.Sort) view.Sort = sourceView.Sort;
        }

        void OnViewChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
            {
                if (RootTable.Generate()) BeginInvokeSafe(RebuildColumns);
                return;
            }
            if (e.ListChangedType == ListChangedType.Reset) states.Clear();
            FillTotals();
        }

        void BeginInvokeSafe(Action a)
        {
            if (IsHandleCreated) BeginInvoke(a); else a();
        }

        /// <summary>Builds the columns again from the data (the layout's columns are dropped).</summary>
        public void RetrieveStructure()
        {
            RootTable.Columns.Clear();
            RootTable.Generate();
            RebuildColumns();
        }

        public void AutoSizeColumns()
        {
            foreach (DataGridViewColumn c in Dgv.Columns)
                if (c.Visible && c.InheritedAutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                    Dgv.AutoResizeColumn(c.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }

        internal void OnStructureChanged()
        {
            if (view == null || initializing || building) return;
            GenerateAll(RootTable);
            RebuildColumns();
        }

        GridEXTable ShownChildTable => RootTable.ChildTables.FirstOrDefault(t => t.Relation != null);

        internal void RebuildColumns()
        {
            if (initializing || building) return;
            building = true;
            try
            {
                Build(Dgv, RootTable);
                if (Dgv.DataSource != view) Dgv.DataSource = view;
                GridEXTable child = ShownChildTable;
                childDgv.Visible = splitter.Visible = child != null;
                if (child != null)
                {
                    child.Generate();
                    Build(childDgv, child);
                }
                ApplyEditFlags();
            }
            finally
            {
                building = false;
            }
            ShowChildRows(true);
            MirrorStrips();
            CheckRowCount();
        }

        void Build(DataGridView g, GridEXTable table)
        {
            if (g.IsCurrentCellInEditMode) g.EndEdit();
            g.Columns.Clear();
            if (useCheckBoxes && table == RootTable)
                g.Columns.Add(new DataGridViewTextBoxColumn { Width = 24, ReadOnly = true, HeaderText = "", SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            foreach (GridEXColumn c in table.Columns)
            {
                DataColumn dc = c.DataColumn;
                DataGridViewColumn col = dc != null && dc.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                col.Name = c.Key;
                col.DataPropertyName = dc?.ColumnName;
                col.SortMode = automaticSort && dc != null ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                col.Tag = c;
                c.View = col;
                c.ApplyView();
                g.Columns.Add(col);
            }
        }

        /// <summary>Applies the add, edit and delete settings of the grid, its tables and columns.</summary>
        internal void ApplyEditFlags()
        {
            // New rows are added to the view by the grid itself (Row = -1, Insert), not through the DataGridView's new-row line.
            Dgv.AllowUserToAddRows = childDgv.AllowUserToAddRows = false;
            Dgv.AllowUserToDeleteRows = childDgv.AllowUserToDeleteRows = allowDelete == InheritableBoolean.True;
            foreach (DataGridView g in new[] { Dgv, childDgv })
                foreach (DataGridViewColumn c in g.Columns)
                {
                    GridEXColumn gc = c.Tag as GridEXColumn;
                    if (gc != null) c.ReadOnly = gc.ReadOnly || (gc.DataColumn?.ReadOnly ?? false);
                }
        }

        /// <summary>Shows the child rows of the current root row, raising ExpandingRow first (its handler may load them).</summary>
        void ShowChildRows(bool force)
        {
            GridEXTable child = ShownChildTable;
            int i = CurrentIndex(Dgv);
            DataRowView parent = child != null && view != null && i >= 0 && i < view.Count && !view[i].IsNew ? view[i] : null;
            if (!force && parent?.Row == shownParent) return;
            shownParent = parent?.Row;
            DataView cv = null;
            if (parent != null)
            {
                RowState state = StateOf(parent);
                RowActionCancelEventArgs a = new RowActionCancelEventArgs(MakeRow(Dgv, i));
                if (!state.Expanded) ExpandingRow?.Invoke(this, a);
                if (!a.Cancel)
                {
                    cv = parent.CreateChildView(child.Relation);
                    state.Expanded = true;
                }
            }
            if (cv == null && childView == null) return;
            childView = cv;
            childDgv.DataSource = cv;
        }

        void CheckRowCount()
        {
            if (RowCount == lastRowCount) return;
            lastRowCount = RowCount;
            FillTotals();
            RowCountChanged?.Invoke(this, EventArgs.Empty);
        }

        public override void Refresh()
        {
            foreach (RowState s in states.Values)
            {
                s.Formatted = false;
                s.Cells.Clear();
            }
            if (view != null && RootTable.Generate()) RebuildColumns();
            FillTotals();
            base.Refresh();
        }

        internal void InvalidateRows()
        {
            Dgv.Invalidate();
            childDgv.Invalidate();
        }

        #endregion

        #region Rows

        internal RowState StateOf(DataRowView drv)
        {
            if (drv == null) return new RowState();
            RowState s;
            if (!states.TryGetValue(drv.Row, out s)) states[drv.Row] = s = new RowState();
            return s;
        }

        GridEXTable TableOf(DataGridView g) => g == Dgv ? RootTable : ShownChildTable;

        internal GridEXRow MakeRow(DataGridView g, int index)
        {
            DataView list = g == Dgv ? view : childView;
            GridEXTable table = TableOf(g);
            if (list == null || table == null || index < 0) return null;
            return index < list.Count ? new GridEXRow(this, table, list[index], index, g) : null;
        }

        static int CurrentIndex(DataGridView g) => g.CurrentCell != null ? g.CurrentCell.RowIndex : -1;

        /// <summary>The current row of the grid that had the focus last.</summary>
        public GridEXRow GetRow()
        {
            GridEXRow r = MakeRow(active, CurrentIndex(active));
            return r ?? (active != Dgv ? MakeRow(Dgv, CurrentIndex(Dgv)) : null);
        }

        public GridEXRow GetRow(int position) => MakeRow(Dgv, position);

        public GridEXRow[] GetRows()
        {
            List<GridEXRow> rows = new List<GridEXRow>();
            for (int i = 0; i < RowCount; i++) rows.Add(MakeRow(Dgv, i));
            return rows.ToArray();
        }

        public object GetValue(string columnKey) => GetRow()?.Cells[columnKey]?.Value;

        public void SetValue(string columnKey, object value)
        {
            GridEXCell cell = GetRow()?.Cells[columnKey];
            if (cell != null) cell.Value = value;
        }

        internal GridEXRow ParentRowOf(GridEXRow child)
        {
            DataRelation rel = child.Table.Relation;
            DataRow parent = rel == null || child.RowView == null ? null : child.RowView.Row.GetParentRow(rel);
            if (parent == null || view == null) return null;
            for (int i = 0; i < view.Count; i++)
                if (view[i].Row == parent) return MakeRow(Dgv, i);
            return null;
        }

        /// <summary>Ends the edit in progress and writes the pending row to the data.</summary>
        public void UpdateData()
        {
            foreach (DataGridView g in new[] { Dgv, childDgv })
            {
                if (g.DataSource == null) continue;
                if (g.IsCurrentCellInEditMode) g.EndEdit();
                CurrencyManager cm = g.BindingContext[g.DataSource] as CurrencyManager;
                if (cm == null || cm.Position < 0 || cm.Position >= cm.Count) continue;
                DataRowView d = cm.Current as DataRowView;
                if (d != null && d.IsNew && !AcceptNew(d)) cm.CancelCurrentEdit();
                else cm.EndCurrentEdit();
            }
            if (view != null && view.Count > 0 && view[view.Count - 1].IsNew)
            {
                DataRowView d = view[view.Count - 1];
                if (AcceptNew(d)) d.EndEdit(); else d.CancelEdit();
            }
        }

        /// <summary>Asks AddingRecord, once for each new row, whether the row is added.</summary>
        bool AcceptNew(DataRowView d)
        {
            if (d.Row == addingAsked || AddingRecord == null) return true;
            addingAsked = d.Row;
            CancelEventArgs a = new CancelEventArgs();
            AddingRecord(this, a);
            return !a.Cancel;
        }

        internal void MoveTo(DataGridView g, int index)
        {
            if (g == null || index < 0 || index >= g.Rows.Count) return;
            DataGridViewColumn col = g.CurrentCell != null ? g.Columns[g.CurrentCell.ColumnIndex] : null;
            if (col == null || !col.Visible) col = g.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (col == null) return;
            g.CurrentCell = g.Rows[index].Cells[col.Index];
            active = g;
            if (g == Dgv) ShowChildRows(false);
        }

        internal void MakeCurrent(GridEXRow row, GridEXColumn column)
        {
            if (row.view == null) return;
            MoveTo(row.view, row.Position);
            SetCurrentColumn(row.view, column);
        }

        /// <summary>Adds a new row to the view (once) and makes it current.</summary>
        void EnterNewRow(GridEXColumn c)
        {
            if (view == null || !RootTable.AddsNew) return;
            if (view.Count == 0 || !view[view.Count - 1].IsNew) view.AddNew();
            int i = view.Count - 1;
            DataGridViewColumn col = c?.View != null && c.View.Visible && c.View.DataGridView == Dgv ? c.View : Dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (col == null || i >= Dgv.Rows.Count) return;
            Dgv.CurrentCell = Dgv.Rows[i].Cells[col.Index];
            active = Dgv;
        }

        void SetCurrentColumn(DataGridView g, GridEXColumn c)
        {
            if (c.View == null || !c.View.Visible || c.View.DataGridView != g) return;
            int r = CurrentIndex(g);
            if (r < 0 && g.Rows.Count > 0) r = 0;
            if (r >= 0) g.CurrentCell = g.Rows[r].Cells[c.View.Index];
        }

        internal void SelectPosition(int position, bool add)
        {
            if (position < 0 || position >= Dgv.Rows.Count) return;
            if (!add) Dgv.ClearSelection();
            else Dgv.MultiSelect = true;
            Dgv.Rows[position].Selected = true;
            active = Dgv;
        }

        internal void ClearSelection() => active.ClearSelection();

        /// <summary>Makes the first row after startRow (in the given direction) whose value matches current.</summary>
        public bool Find(GridEXColumn column, ConditionOperator conditionOperator, object value, int startRow, int direction)
        {
            if (column == null || view == null) return false;
            int step = direction < 0 ? -1 : 1;
            if (column.Table.ParentTable == null)
            {
                for (int i = startRow + step; i >= 0 && i < view.Count; i += step)
                    if (Matches(MakeRow(Dgv, i).Cells[column].Value, conditionOperator, value)) { MoveTo(Dgv, i); return true; }
                return false;
            }
            DataRelation rel = column.Table.Relation;
            if (rel == null) return false;
            for (int i = 0; i < view.Count; i++)
            {
                DataView cv = view[i].CreateChildView(rel);
                for (int j = 0; j < cv.Count; j++)
                {
                    if (!Matches(new GridEXRow(this, column.Table, cv[j], j, null).Cells[column].Value, conditionOperator, value)) continue;
                    MoveTo(Dgv, i);
                    MoveTo(childDgv, j);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Selects every root row whose value matches; the first becomes current.</summary>
        public int FindAll(GridEXColumn column, ConditionOperator conditionOperator, object value)
        {
            if (column == null || view == null) return 0;
            Dgv.ClearSelection();
            Dgv.MultiSelect = true;
            int found = 0;
            for (int i = 0; i < view.Count; i++)
            {
                if (!Matches(MakeRow(Dgv, i).Cells[column].Value, conditionOperator, value)) continue;
                if (found++ == 0) MoveTo(Dgv, i);
                if (i < Dgv.Rows.Count) Dgv.Rows[i].Selected = true;
            }
            return found;
        }

        internal static bool SameValue(object a, object b) => Compare(a, b) == 0;

        static int? Compare(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null && b == null ? 0 : (int?)null;
            if (a.Equals(b)) return 0;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DateTime && b is DateTime) return ((DateTime)a).CompareTo((DateTime)b);
            if (a is bool || b is bool)
            {
                bool x, y;
                return bool.TryParse(Convert.ToString(a), out x) && bool.TryParse(Convert.ToString(b), out y) ? x.CompareTo(y) : (int?)null;
            }
            return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.CurrentCultureIgnoreCase);
        }

        static bool IsNumber(object o) => o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float;

        static bool Matches(object cell, ConditionOperator op, object value)
        {
            if (op == ConditionOperator.Contains || op == ConditionOperator.BeginsWith)
            {
                string s = Convert.ToString(cell), v = Convert.ToString(value);
                int at = s.IndexOf(v, StringComparison.CurrentCultureIgnoreCase);
                return op == ConditionOperator.Contains ? at >= 0 : at == 0;
            }
            int? c = Compare(cell, value);
            if (c == null) return op == ConditionOperator.NotEqual;
            switch (op)
            {
                case ConditionOperator.NotEqual: return c != 0;
                case ConditionOperator.GreaterThan: return c > 0;
                case ConditionOperator.GreaterThanOrEqualTo: return c >= 0;
                case ConditionOperator.LessThan: return c < 0;
                case ConditionOperator.LessThanOrEqualTo: return c <= 0;
                default: return c == 0;
            }
        }

        public object GetTotal(GridEXColumn column, AggregateFunction function)
        {
            DataView list = column.Table.ParentTable == null ? view : childView;
            if (list == null) return 0m;
            List<decimal> values = new List<decimal>();
            int count = 0;
            for (int i = 0; i < list.Count; i++)
            {
                object v = new GridEXRow(this, column.Table, list[i], i, null).Cells[column].Value;
                if (v == null || v is DBNull) continue;
                count++;
                decimal d;
                if (IsNumber(v)) values.Add(Convert.ToDecimal(v));
                else if (decimal.TryParse(Convert.ToString(v), out d)) values.Add(d);
            }
            switch (function)
            {
                case AggregateFunction.Count: return count;
                case AggregateFunction.Average: return values.Count == 0 ? 0m : values.Average();
                case AggregateFunction.Min: return values.Count == 0 ? 0m : values.Min();
                case AggregateFunction.Max: return values.Count == 0 ? 0m : values.Max();
                default: return values.Sum();
            }
        }

        public GridArea HitTest(int x, int y)
        {
            foreach (DataGridView g in new[] { Dgv, childDgv })
            {
                if (!g.Visible || !g.Bounds.Contains(x, y)) continue;
                switch (g.HitTest(x - g.Left, y - g.Top).Type)
                {
                    case DataGridViewHitTestType.Cell: return GridArea.Cell;
                    case DataGridViewHitTestType.RowHeader: return GridArea.Row;
                    case DataGridViewHitTestType.ColumnHeader: return GridArea.ColumnHeader;
                }
            }
            return GridArea.NoWhere;
        }

        /// <summary>The part of the grid under the mouse pointer.</summary>
        public GridArea HitTest()
        {
            Point p = PointToClient(Cursor.Position);
            return HitTest(p.X, p.Y);
        }

        public int RowPositionFromPoint(int x, int y)
        {
            if (!Dgv.Bounds.Contains(x, y)) return -1;
            int r = Dgv.HitTest(x - Dgv.Left, y - Dgv.Top).RowIndex;
            return r < RowCount ? r : -1;
        }

        #endregion

        #region Checked rows

        void UseCheckBoxes()
        {
            if (useCheckBoxes) return;
            useCheckBoxes = true;
            RebuildColumns();
        }

        internal bool IsRowChecked(DataRowView drv)
        {
            UseCheckBoxes();
            return drv != null && checkedRows.Contains(drv.Row);
        }

        internal void SetRowChecked(DataRowView drv, bool value)
        {
            UseCheckBoxes();
            if (drv == null) return;
            bool changed = value ? checkedRows.Add(drv.Row) : checkedRows.Remove(drv.Row);
            Dgv.Invalidate();
            if (changed && RowCheckStateChanged != null)
            {
                int i = view == null ? -1 : ((System.Collections.IList)view).IndexOf(drv);
                RowCheckStateChanged(this, new RowCheckStateChangeEventArgs(MakeRow(Dgv, i) ?? new GridEXRow(this, RootTable, drv, -1, null)));
            }
        }

        public GridEXRow[] GetCheckedRows()
        {
            UseCheckBoxes();
            return GetRows().Where(r => r.RowView != null && checkedRows.Contains(r.RowView.Row)).ToArray();
        }

        public void UnCheckAllRecords()
        {
            UseCheckBoxes();
            checkedRows.Clear();
            Dgv.Invalidate();
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            if (g != Dgv || !useCheckBoxes || e.ColumnIndex != 0 || e.RowIndex < 0) return;
            GridEXRow row = MakeRow(g, e.RowIndex);
            if (row != null && row.RowView != null) row.IsChecked = !row.IsChecked;
        }

        #endregion

        #region Cell display and editing

        static readonly Dictionary<Tuple<Font, FontStyle>, Font> fonts = new Dictionary<Tuple<Font, FontStyle>, Font>();

        internal static Font StyledFont(Font font, FontStyle style)
        {
            Tuple<Font, FontStyle> key = Tuple.Create(font, style);
            Font f;
            if (!fonts.TryGetValue(key, out f)) fonts[key] = f = new Font(font, style);
            return f;
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            if (e.RowIndex < 0 || building) return;
            GridEXColumn column = g.Columns[e.ColumnIndex].Tag as GridEXColumn;
            GridEXRow row = MakeRow(g, e.RowIndex);
            if (row == null || row.RowView == null || row.RowType == RowType.NewRecord) return;
            if (column == null) return;
            RowState state = row.State;
            if (!state.Formatted)
            {
                state.Formatted = true;
                FormattingRow?.Invoke(this, new RowLoadEventArgs(row));
            }
            Font font = e.CellStyle.Font ?? g.Font;
            RowFormatStyle.ApplyTo(e.CellStyle, font);
            state.RowStyle?.ApplyTo(e.CellStyle, font);
            CellState cell;
            state.Cells.TryGetValue(column, out cell);
            cell?.FormatStyle?.ApplyTo(e.CellStyle, e.CellStyle.Font ?? font);
            if (g.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) return;
            if (cell != null && cell.Text != null) e.Value = cell.Text;
            else if (column.HasValueList) e.Value = column.Format(e.Value);
            else return;
            e.FormattingApplied = true;
            if (cell != null && cell.ToolTipText != null) g.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = cell.ToolTipText;
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || building) return;
            GridEXColumn column = g.Columns[e.ColumnIndex].Tag as GridEXColumn;
            GridEXRow row = MakeRow(g, e.RowIndex);
            if (row == null || row.RowView == null) return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            if (column == null)
            {
                // The check box of a checked row is drawn here, from the grid's set of checked rows.
                e.PaintBackground(e.ClipBounds, selected);
                Rectangle box = new Rectangle(e.CellBounds.Left + (e.CellBounds.Width - 13) / 2, e.CellBounds.Top + (e.CellBounds.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, checkedRows.Contains(row.RowView.Row) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                e.Handled = true;
                return;
            }
            CellState cell;
            if (!row.State.Cells.TryGetValue(column, out cell)) return;
            Image image = cell.Image;
            if (image == null && cell.ImageIndex >= 0 && ImageList != null && cell.ImageIndex < ImageList.Images.Count) image = ImageList.Images[cell.ImageIndex];
            if (image == null) return;
            e.PaintBackground(e.ClipBounds, selected);
            Rectangle r = e.CellBounds;
            Size size = cell.ImageSize.IsEmpty ? image.Size : cell.ImageSize;
            if (size.Height > r.Height - 2) size = new Size(size.Width * (r.Height - 2) / Math.Max(size.Height, 1), r.Height - 2);
            int x = r.Left + 2 + Math.Min(Math.Max(column.LeftMargin, 0), Math.Max(0, r.Width - size.Width - 4));
            e.Graphics.DrawImage(image, x, r.Top + (r.Height - size.Height) / 2, size.Width, size.Height);
            if (cell.CellDisplayType != ColumnType.Image)
            {
                Rectangle text = new Rectangle(x + size.Width + 2, r.Top, Math.Max(0, r.Right - x - size.Width - 2), r.Height);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, text,
                    selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.Handled = true;
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            GridEXColumn column = g.Columns[e.ColumnIndex].Tag as GridEXColumn;
            if (column == null) { e.Cancel = true; return; }
            // A new row takes values while adding is allowed; rows already there only where the table allows editing.
            GridEXRow row = MakeRow(g, e.RowIndex);
            bool isNew = row != null && row.RowType == RowType.NewRecord;
            if (!isNew && !column.Table.Editable) { e.Cancel = true; return; }
            if (EditingCell != null)
            {
                EditingCellEventArgs a = new EditingCellEventArgs(column, g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                EditingCell(this, a);
                if (a.Cancel) { e.Cancel = true; return; }
            }
            if (column.HasValueList)
            {
                e.Cancel = true;
                ShowValueList(g, column, e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>Edits a value-list column through a drop-down list laid over the cell.</summary>
        void ShowValueList(DataGridView g, GridEXColumn column, int rowIndex, int columnIndex)
        {
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = g.GetCellDisplayRectangle(columnIndex, rowIndex, false), Font = g.Font };
            foreach (GridEXValueListItem item in column.ValueList) box.Items.Add(item);
            object current = g.Rows[rowIndex].Cells[columnIndex].Value;
            box.SelectedItem = column.ValueList.Find(current);
            box.SelectionChangeCommitted += (s, e) =>
            {
                GridEXValueListItem item = box.SelectedItem as GridEXValueListItem;
                if (item == null || rowIndex >= g.Rows.Count) return;
                g.Rows[rowIndex].Cells[columnIndex].Value = item.Value ?? DBNull.Value;
                g.InvalidateRow(rowIndex);
            };
            box.Leave += (s, e) => { g.Controls.Remove(box); box.Dispose(); };
            g.Controls.Add(box);
            box.Focus();
            box.DroppedDown = true;
        }

        void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView g = (DataGridView)sender;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || building) return;
            GridEXColumn column = g.Columns[e.ColumnIndex].Tag as GridEXColumn;
            if (column == null) return;
            CellValueChanged?.Invoke(this, new ColumnActionEventArgs(column));
            CellUpdated?.Invoke(this, new ColumnActionEventArgs(column));
            FillTotals();
        }

        #endregion

        #region Filter row and total row

        /// <summary>Lays the filter row and the total row out with the grid's columns.</summary>
        internal void MirrorStrips()
        {
            if (building) return;
            filterDgv.Visible = filterMode == FilterMode.Automatic && view != null;
            totalDgv.Visible = totalRow == InheritableBoolean.True && view != null;
            foreach (DataGridView strip in new[] { filterDgv, totalDgv })
            {
                strip.Columns.Clear();
                strip.RowHeadersVisible = Dgv.RowHeadersVisible;
                strip.RowHeadersWidth = Dgv.RowHeadersWidth;
                foreach (DataGridViewColumn c in Dgv.Columns)
                    strip.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Tag = c.Tag, Visible = c.Visible, Width = c.Width, ReadOnly = c.Tag == null,
                        SortMode = DataGridViewColumnSortMode.NotSortable, DefaultCellStyle = { Alignment = c.DefaultCellStyle.Alignment }
                    });
                if (strip.Columns.Count > 0) strip.Rows.Add();
                strip.Height = strip.RowTemplate.Height + 3;
            }
            FilterRowFormatStyle.ApplyTo(filterDgv.DefaultCellStyle, Font);
            TotalRowFormatStyle.ApplyTo(totalDgv.DefaultCellStyle, Font);
            foreach (DataGridView strip in new[] { filterDgv, totalDgv })
            {
                Color back = strip.DefaultCellStyle.BackColor;
                strip.DefaultCellStyle.SelectionBackColor = back.IsEmpty ? SystemColors.Window : back;
                strip.DefaultCellStyle.SelectionForeColor = strip.DefaultCellStyle.ForeColor.IsEmpty ? SystemColors.WindowText : strip.DefaultCellStyle.ForeColor;
            }
            if (filterDgv.Rows.Count > 0)
                foreach (DataGridViewColumn c in filterDgv.Columns)
                {
                    string text;
                    GridEXColumn gc = c.Tag as GridEXColumn;
                    if (gc != null && filterTexts.TryGetValue(gc, out text)) filterDgv.Rows[0].Cells[c.Index].Value = text;
                }
            FillTotals();
        }

        void SyncStripWidths()
        {
            foreach (DataGridView strip in new[] { filterDgv, totalDgv })
                for (int i = 0; i < strip.Columns.Count && i < Dgv.Columns.Count; i++) strip.Columns[i].Width = Dgv.Columns[i].Width;
        }

        void SyncScroll(DataGridView strip)
        {
            try { strip.HorizontalScrollingOffset = Dgv.HorizontalScrollingOffset; }
            catch (Exception) { }
        }

        void FilterTextChanged(object sender, EventArgs e)
        {
            if (!DynamicFiltering || FilterRowUpdateMode != FilterRowUpdateMode.WhenValueChanges || filterDgv.CurrentCell == null) return;
            filterDgv.CurrentCell.Value = ((Control)sender).Text;
        }

        void ClearFilterRow()
        {
            filterTexts.Clear();
            SetFilter("");
        }

        void ApplyFilterRow()
        {
            if (filterDgv.Rows.Count == 0 || view == null) return;
            filterTexts.Clear();
            List<string> parts = new List<string>();
            foreach (DataGridViewColumn c in filterDgv.Columns)
            {
                GridEXColumn gc = c.Tag as GridEXColumn;
                string text = Convert.ToString(filterDgv.Rows[0].Cells[c.Index].Value).Trim();
                if (gc == null || text == "") continue;
                filterTexts[gc] = text;
                DataColumn dc = gc.DataColumn;
                if (dc != null) parts.Add(Condition(gc, dc, text));
            }
            SetFilter(string.Join(" AND ", parts));
        }

        void SetFilter(string expr)
        {
            filterExpr = expr;
            if (view == null) return;
            try { view.RowFilter = Combine(sourceView.RowFilter, filterExpr); }
            catch (Exception) { view.RowFilter = sourceView.RowFilter; }
            CheckRowCount();
        }

        static string Combine(string a, string b)
        {
            if (string.IsNullOrEmpty(a)) return b ?? "";
            return string.IsNullOrEmpty(b) ? a : "(" + a + ") AND (" + b + ")";
        }

        /// <summary>A RowFilter condition for what the user typed in the filter cell of a column.</summary>
        string Condition(GridEXColumn gc, DataColumn dc, string text)
        {
            string name = "[" + dc.ColumnName.Replace("]", "\\]") + "]";
            if (gc.HasValueList)
            {
                List<string> values = gc.ValueList.Where(i => i.Text != null && i.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    .Select(i => Literal(i.Value)).ToList();
                return values.Count == 0 ? "1 = 0" : name + " IN (" + string.Join(", ", values) + ")";
            }
            decimal number;
            DateTime date;
            if (dc.DataType != typeof(string) && IsNumberType(dc.DataType) && decimal.TryParse(text, out number))
                return name + " = " + number.ToString(CultureInfo.InvariantCulture);
            if (dc.DataType == typeof(DateTime) && DateTime.TryParse(text, out date))
                return name + " >= " + Literal(date.Date) + " AND " + name + " < " + Literal(date.Date.AddDays(1));
            string like = text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            string start = DefaultFilterRowComparison == FilterConditionOperator.BeginsWith ? "" : "%";
            string target = dc.DataType == typeof(string) ? name : "CONVERT(" + name + ", 'System.String')";
            return target + " LIKE '" + start + like + "%'";
        }

        static bool IsNumberType(Type t) => t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(decimal) || t == typeof(double) || t == typeof(float);

        static string Literal(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            if (v is DateTime) return "#" + ((DateTime)v).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (IsNumber(v)) return Convert.ToString(v, CultureInfo.InvariantCulture);
            return "'" + Convert.ToString(v).Replace("'", "''") + "'";
        }

        /// <summary>Sums the decimal and floating columns into the total row.</summary>
        void FillTotals()
        {
            if (!totalDgv.Visible || totalDgv.Rows.Count == 0) return;
            foreach (DataGridViewColumn c in totalDgv.Columns)
            {
                GridEXColumn gc = c.Tag as GridEXColumn;
                Type t = gc?.DataColumn?.DataType;
                bool sum = t == typeof(decimal) || t == typeof(double) || t == typeof(float);
                object total = sum ? GetTotal(gc, AggregateFunction.Sum) : null;
                totalDgv.Rows[0].Cells[c.Index].Value = total == null ? "" : ((decimal)total).ToString(gc.FormatString != "" ? gc.FormatString : "N2");
            }
        }

        #endregion

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            active.Focus();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            Dgv.ContextMenuStrip = childDgv.ContextMenuStrip = ContextMenuStrip;
        }

        public void BeginInit() => initializing = true;

        public void EndInit()
        {
            initializing = false;
            if (dataSource != null) Bind();
        }
    }

    /// <summary>A grid shown as the drop-down list of a column.</summary>
    public class GridEXDropDown : GridEX
    {
    }

    public class GridEXDropDownCollection
    {
        readonly Dictionary<string, GridEXDropDown> items = new Dictionary<string, GridEXDropDown>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The drop-down of this name; the layout that declared them is lost, so a new one is made on first use.</summary>
        public GridEXDropDown this[string key]
        {
            get
            {
                GridEXDropDown d;
                if (!items.TryGetValue(key, out d)) items[key] = d = new GridEXDropDown { Name = key };
                return d;
            }
        }
    }
}
