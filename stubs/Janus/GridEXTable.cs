// Stands in for the Janus GridEX grid: tables, columns, value lists, format styles and the small
// settings objects of the grid. Columns are built from the bound data (the designer layouts are gone);
// a column or child table that the code names before the data has it is added under that name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEXTable
    {
        string dataMember = "";
        InheritableBoolean allowAddNew, allowEdit;

        internal GridEXTable(GridEX grid, GridEXTable parent, string key)
        {
            GridEX = grid;
            ParentTable = parent;
            Key = key ?? "";
            Columns = new GridEXColumnCollection(this);
            ChildTables = new GridEXTableCollection(grid, this);
        }

        public GridEX GridEX { get; }
        public GridEXTable ParentTable { get; }
        public string Key { get; set; }
        public GridEXColumnCollection Columns { get; }
        public GridEXTableCollection ChildTables { get; }

        /// <summary>For a child table: the name of the DataRelation that gives its rows.</summary>
        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; GridEX.OnStructureChanged(); }
        }

        public InheritableBoolean AllowAddNew
        {
            get { return allowAddNew; }
            set { allowAddNew = value; GridEX.ApplyEditFlags(); }
        }

        public InheritableBoolean AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; GridEX.ApplyEditFlags(); }
        }

        /// <summary>The relation from the parent table's data to this table's rows.</summary>
        internal DataRelation Relation
        {
            get
            {
                DataTable parent = ParentTable?.DataTable;
                if (parent == null) return null;
                string name = dataMember != "" ? dataMember : Key;
                foreach (DataRelation r in parent.ChildRelations)
                    if (string.Equals(r.RelationName, name, StringComparison.OrdinalIgnoreCase)) return r;
                return null;
            }
        }

        internal DataTable DataTable => ParentTable == null ? GridEX.BoundView?.Table : Relation?.ChildTable;

        /// <summary>Adds a column for each data column that no column shows yet.</summary>
        internal bool Generate()
        {
            DataTable t = DataTable;
            if (t == null) return false;
            bool added = false;
            foreach (DataColumn dc in t.Columns)
            {
                bool present = false;
                foreach (GridEXColumn c in Columns)
                    if (string.Equals(c.DataMember, dc.ColumnName, StringComparison.OrdinalIgnoreCase)) { present = true; break; }
                if (present) continue;
                Columns.AddColumn(new GridEXColumn(this, dc.ColumnName));
                added = true;
            }
            return added;
        }

        internal bool Editable
        {
            get
            {
                if (allowEdit != InheritableBoolean.Default) return allowEdit == InheritableBoolean.True;
                return ParentTable != null ? ParentTable.Editable : GridEX.AllowEdit != InheritableBoolean.False;
            }
        }

        internal bool AddsNew
        {
            get
            {
                if (allowAddNew != InheritableBoolean.Default) return allowAddNew == InheritableBoolean.True;
                return ParentTable == null && GridEX.AllowAddNew == InheritableBoolean.True;
            }
        }
    }

    public class GridEXTableCollection : IEnumerable<GridEXTable>
    {
        readonly GridEX grid;
        readonly GridEXTable owner;
        readonly List<GridEXTable> items = new List<GridEXTable>();

        internal GridEXTableCollection(GridEX grid, GridEXTable owner)
        {
            this.grid = grid;
            this.owner = owner;
        }

        internal GridEXTableCollection(IEnumerable<GridEXTable> tables)
        {
            items.AddRange(tables);
        }

        public int Count => items.Count;

        public GridEXTable this[int index] => items[index];

        public GridEXTable this[string key]
        {
            get
            {
                foreach (GridEXTable t in items)
                    if (string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)) return t;
                if (owner == null) return null;
                GridEXTable table = new GridEXTable(grid, owner, key);
                items.Add(table);
                grid.OnStructureChanged();
                return table;
            }
        }

        public IEnumerator<GridEXTable> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class GridEXColumn
    {
        string caption, formatString = "";
        bool visible = true, hasValueList, selectable = true;
        int width = 100;
        EditType editType;
        GridEXValueListItemCollection valueList;

        internal GridEXColumn(GridEXTable table, string key)
        {
            Table = table;
            Key = key;
            DataMember = key;
            caption = key;
        }

        internal DataGridViewColumn View;

        public GridEXTable Table { get; }
        public string Key { get; set; }
        public string DataMember { get; set; }
        public int Index => Table.Columns.IndexOf(this);
        public int LeftMargin { get; set; }
        public ColumnCompareTarget CompareTarget { get; set; }
        public GroupInterval DefaultGroupInterval { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; if (View != null) View.HeaderText = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (View != null) View.Visible = value;
                Table.GridEX.MirrorStrips();
            }
        }

        public int Width
        {
            get { return View != null ? View.Width : width; }
            set
            {
                width = value;
                if (View == null) return;
                View.Width = Math.Max(value, View.MinimumWidth);
                View.FillWeight = Math.Max(value, 1);
            }
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? ""; if (View != null) View.DefaultCellStyle.Format = formatString; }
        }

        public EditType EditType
        {
            get { return editType; }
            set { editType = value; Table.GridEX.ApplyEditFlags(); }
        }

        public bool Selectable
        {
            get { return selectable; }
            set { selectable = value; Table.GridEX.ApplyEditFlags(); }
        }

        public bool HasValueList
        {
            get { return hasValueList; }
            set { hasValueList = value; Table.GridEX.InvalidateRows(); }
        }

        public GridEXValueListItemCollection ValueList => valueList ?? (valueList = new GridEXValueListItemCollection(this));

        internal bool ReadOnly => editType == EditType.NoEdit || !selectable;

        internal DataColumn DataColumn
        {
            get
            {
                DataTable t = Table.DataTable;
                return t != null && !string.IsNullOrEmpty(DataMember) && t.Columns.Contains(DataMember) ? t.Columns[DataMember] : null;
            }
        }

        /// <summary>The text a value shows in this column: the value list's text or the formatted value.</summary>
        internal string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (hasValueList && valueList != null)
            {
                GridEXValueListItem item = valueList.Find(value);
                if (item != null) return item.Text;
            }
            IFormattable f = value as IFormattable;
            return f != null && formatString != "" ? f.ToString(formatString, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal void ApplyView()
        {
            View.HeaderText = caption;
            View.Visible = visible;
            View.Width = Math.Max(width, View.MinimumWidth);
            View.FillWeight = Math.Max(width, 1);
            View.DefaultCellStyle.Format = formatString;
            View.ReadOnly = ReadOnly;
        }
    }

    public class GridEXColumnCollection : IEnumerable<GridEXColumn>
    {
        readonly GridEXTable table;
        readonly List<GridEXColumn> items = new List<GridEXColumn>();

        internal GridEXColumnCollection(GridEXTable table)
        {
            this.table = table;
        }

        public int Count => items.Count;

        public GridEXColumn this[int index] => items[index];

        /// <summary>The column with this key; one that the lost layout held and the data does not is added.</summary>
        public GridEXColumn this[string key]
        {
            get
            {
                GridEXColumn found = Find(key);
                if (found != null) return found;
                GridEXColumn column = new GridEXColumn(table, key);
                AddColumn(column);
                table.GridEX.OnStructureChanged();
                return column;
            }
        }

        internal GridEXColumn Find(string key)
        {
            foreach (GridEXColumn c in items)
                if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) return c;
            foreach (GridEXColumn c in items)
                if (string.Equals(c.DataMember, key, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public int IndexOf(GridEXColumn column) => items.IndexOf(column);

        internal void AddColumn(GridEXColumn column) => items.Add(column);

        internal void Clear() => items.Clear();

        public IEnumerator<GridEXColumn> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class GridEXValueListItem
    {
        public GridEXValueListItem(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; set; }
        public string Text { get; set; }
        public override string ToString() => Text;
    }

    public class GridEXValueListItemCollection : IEnumerable<GridEXValueListItem>
    {
        readonly GridEXColumn column;
        readonly List<GridEXValueListItem> items = new List<GridEXValueListItem>();

        internal GridEXValueListItemCollection(GridEXColumn column)
        {
            this.column = column;
        }

        public int Count => items.Count;
        public GridEXValueListItem this[int index] => items[index];

        public void Add(GridEXValueListItem item)
        {
            items.Add(item);
            column.Table.GridEX.InvalidateRows();
        }

        public void Clear() => items.Clear();

        /// <summary>Fills the list from a list of rows or objects: one item for each, value and text read by member name.</summary>
        public void PopulateValueList(IEnumerable source, string valueMember, string displayMember)
        {
            items.Clear();
            foreach (object o in source)
                items.Add(new GridEXValueListItem(Member(o, valueMember), Convert.ToString(Member(o, displayMember))));
            column.Table.GridEX.InvalidateRows();
        }

        internal static object Member(object item, string name)
        {
            if (string.IsNullOrEmpty(name)) return item;
            DataRowView drv = item as DataRowView;
            if (drv != null) return drv[name];
            DataRow row = item as DataRow;
            if (row != null) return row[name];
            PropertyDescriptor p = TypeDescriptor.GetProperties(item).Find(name, true);
            return p != null ? p.GetValue(item) : null;
        }

        internal GridEXValueListItem Find(object value)
        {
            foreach (GridEXValueListItem item in items)
                if (GridEX.SameValue(item.Value, value)) return item;
            return null;
        }

        public IEnumerator<GridEXValueListItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class GridEXFormatStyle
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public TriState FontStrikeout { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public TextAlignment LineAlignment { get; set; }

        internal void ApplyTo(DataGridViewCellStyle style, Font font)
        {
            if (!ForeColor.IsEmpty) { style.ForeColor = ForeColor; style.SelectionForeColor = ForeColor; }
            if (!BackColor.IsEmpty) style.BackColor = BackColor;
            if (FontStrikeout != TriState.Empty && font != null)
                style.Font = GridEX.StyledFont(font, FontStrikeout == TriState.True ? font.Style | FontStyle.Strikeout : font.Style & ~FontStyle.Strikeout);
            if (TextAlignment != TextAlignment.Empty)
                style.Alignment = TextAlignment == TextAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                    : TextAlignment == TextAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }
    }

    /// <summary>The saved layout of a grid. The layouts themselves are lost, so the string is kept but the columns come from the data.</summary>
    public class GridEXLayout
    {
        public string LayoutString { get; set; }
    }

    public class GridEXEditorsControlStyle
    {
        public ButtonAppearance ButtonAppearance { get; set; }
    }

    public class GridEXBuiltInTextList
    {
        readonly Dictionary<GridEXBuiltInText, string> texts = new Dictionary<GridEXBuiltInText, string>();

        public string this[GridEXBuiltInText key]
        {
            get { string s; return texts.TryGetValue(key, out s) ? s : key.ToString(); }
            set { texts[key] = value; }
        }
    }

    /// <summary>A set of sort keys; 009 only keeps one in a field.</summary>
    public class GridEXSortKeyCollection
    {
    }
}
