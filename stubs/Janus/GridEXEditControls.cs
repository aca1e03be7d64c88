// Stands in for the Janus grid edit controls (Janus.Windows.GridEX.EditControls): a text box with a
// side button, a numeric text box, an integer up-down and a multi-column combo, each on the WinForms
// control of the same kind.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    internal static class Align
    {
        public static HorizontalAlignment Of(TextAlignment a) =>
            a == TextAlignment.Far ? HorizontalAlignment.Right : a == TextAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
    }

    /// <summary>A text box with a button at its right edge that raises ButtonClick; the button shows once it has an image or a handler.</summary>
    public class EditBox : TextBox
    {
        readonly Button button = new Button { Dock = DockStyle.Right, Width = 20, Text = "...", Visible = false, Cursor = Cursors.Default, TabStop = false };
        TextAlignment textAlignment;
        BorderStyle borderStyle;
        EventHandler buttonClick;

        public EditBox()
        {
            Controls.Add(button);
            button.Click += (s, e) => buttonClick?.Invoke(this, e);
        }

        public VisualStyle VisualStyle { get; set; }
        public Size AutoScrollMargin { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Size ButtonImageSize { get; set; }

        public event EventHandler ButtonClick
        {
            add { buttonClick += value; button.Visible = true; }
            remove { buttonClick -= value; }
        }

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; TextAlign = Align.Of(value); }
        }

        public new BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyle.None || value == BorderStyle.NoBorders ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyle.Flat || value == BorderStyle.FixedSingle ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public Image ButtonImage
        {
            get { return button.Image; }
            set { button.Image = value; button.Text = value == null ? "..." : ""; button.Visible |= value != null; }
        }

        public bool ButtonEnabled
        {
            get { return button.Enabled; }
            set { button.Enabled = value; }
        }
    }

    /// <summary>A text box for a number: Value is the parsed number (null when empty), shown with FormatString or DecimalDigits.</summary>
    public class NumericEditBox : TextBox
    {
        object value;
        TextAlignment textAlignment;
        bool formatting;

        public NumericEditBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public VisualStyle VisualStyle { get; set; }
        public TriState AllowParentheses { get; set; }
        public int DecimalDigits { get; set; } = 2;
        public NumericEditMode EditMode { get; set; }
        public NumericEditFormatMask FormatMask { get; set; }
        public string FormatString { get; set; } = "";

        public event EventHandler ValueChanged;

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; TextAlign = Align.Of(value); }
        }

        public object Value
        {
            get { return value; }
            set
            {
                object v = value == null || value is DBNull ? null : (object)Convert.ToDecimal(value);
                bool changed = !Equals(v, this.value);
                this.value = v;
                formatting = true;
                Text = Show(v);
                formatting = false;
                if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        string Show(object v)
        {
            if (v == null) return "";
            decimal d = (decimal)v;
            return FormatString != "" ? d.ToString(FormatString) : d.ToString("N" + DecimalDigits);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (formatting) return;
            string t = Text.Trim().Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "").Replace(" ", "").Replace("\u00a0", "");
            bool negative = AllowParentheses == TriState.True && t.StartsWith("(") && t.EndsWith(")");
            if (negative) t = t.Trim('(', ')');
            decimal d;
            object v = t == "" ? null : decimal.TryParse(t, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? (object)(negative ? -d : d) : value;
            if (Equals(v, value)) return;
            value = v;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            formatting = true;
            Text = Show(value);
            formatting = false;
        }
    }

    /// <summary>An up-down of whole numbers.</summary>
    public class IntegerUpDown : NumericUpDown
    {
        TextAlignment textAlignment;

        public VisualStyle VisualStyle { get; set; }

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; TextAlign = Align.Of(value); }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, value)); }
        }

        public new int Minimum
        {
            get { return (int)base.Minimum; }
            set { base.Minimum = value; }
        }

        public new int Maximum
        {
            get { return (int)base.Maximum; }
            set { base.Maximum = value; }
        }
    }

    /// <summary>A combo box over a list of rows that shows every column of a row; DropDownList is a grid over the same rows
    /// whose selection follows the combo.</summary>
    public class MultiColumnCombo : ComboBox, ISupportInitialize
    {
        object dataSource;
        string dataMember = "";
        TextAlignment textAlignment;

        public MultiColumnCombo()
        {
            DropDownList = new GridEX();
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownWidth = 400;
        }

        public GridEX DropDownList { get; }
        public void BeginInit() { }
        public void EndInit() { }
        public GridEXLayout DesignTimeLayout { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public ComboStyle ComboStyle { get; set; }
        public Color DisabledBackColor { get; set; }

        public event EventHandler ValueChanged;

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Rebind(); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; Rebind(); }
        }

        void Rebind()
        {
            DataSet ds = dataSource as DataSet;
            object list = ds != null ? (dataMember != "" && ds.Tables.Contains(dataMember) ? ds.Tables[dataMember].DefaultView : null) : dataSource;
            if (list is DataTable) list = ((DataTable)list).DefaultView;
            if (base.DataSource != list) base.DataSource = list;
            DropDownList.SetDataBinding(list, "");
        }

        /// <summary>The selected row; an int selects the row at that position.</summary>
        public new object SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                if (value is int) SelectedIndex = (int)value < Items.Count ? (int)value : -1;
                else base.SelectedItem = value;
            }
        }

        public object Value
        {
            get { return SelectedIndex < 0 ? null : SelectedValue; }
            set { if (value == null || value is DBNull) SelectedIndex = -1; else SelectedValue = value; }
        }

        public void Clear()
        {
            if (base.DataSource == null) Items.Clear();
            SelectedIndex = -1;
            Text = "";
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0 && SelectedIndex < DropDownList.RowCount) DropDownList.SelectPosition(SelectedIndex, false);
            else DropDownList.ClearSelection();
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                DataRowView row = Items[e.Index] as DataRowView;
                string text = row == null ? GetItemText(Items[e.Index]) : string.Join("   ", Array.ConvertAll(row.Row.ItemArray, Convert.ToString));
                if ((e.State & DrawItemState.ComboBoxEdit) != 0) text = GetItemText(Items[e.Index]);
                TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
        }
    }
}
