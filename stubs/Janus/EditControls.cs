// Stands in for the Janus edit controls (Janus.Windows.EditControls): each derives from the WinForms
// control of the same kind. The look-only settings (visual styles, colour schemes) are kept and do
// not change the drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.UI
{
    public class FormatStyle
    {
        public int Alpha { get; set; } = 255;
        public Color ForeColor { get; set; }
    }

    public class StateStyles
    {
        public FormatStyle FormatStyle { get; } = new FormatStyle();
    }
}

namespace Janus.Windows.EditControls
{
    /// <summary>Shows a control's ToolTipText through one shared tool tip.</summary>
    internal static class Tips
    {
        static readonly ToolTip tip = new ToolTip();
        public static void Set(Control c, string text) => tip.SetToolTip(c, text);
    }

    public class UIButton : Button
    {
        string toolTipText;
        Icon icon;

        public VisualStyle VisualStyle { get; set; }
        public ButtonStyle ButtonStyle { get; set; }
        public int DisabledImageIndex { get; set; } = -1;
        public StateStyles StateStyles { get; } = new StateStyles();

        /// <summary>Mono lays out a button's text with TextBoxControl (GDI+ LineLimit), which drops a line taller than
        /// its text area, e.g. 9.75-pt text on a 24-px button: that bit is cleared where Mono has it.</summary>
        public UIButton()
        {
            var flags = typeof(ButtonBase).GetField("text_format_flags", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            flags?.SetValue(this, (TextFormatFlags)flags.GetValue(this) & ~TextFormatFlags.TextBoxControl);
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; Tips.Set(this, value); }
        }

        public Icon Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                Image = value == null ? null : new Icon(value, 16, 16).ToBitmap();
                if (value != null && ImageAlign == ContentAlignment.MiddleCenter && Text != "")
                {
                    ImageAlign = ContentAlignment.MiddleLeft;
                    TextImageRelation = TextImageRelation.ImageBeforeText;
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!StateStyles.FormatStyle.ForeColor.IsEmpty) ForeColor = StateStyles.FormatStyle.ForeColor;
        }
    }

    public class UICheckBox : CheckBox
    {
        string toolTipText;

        public VisualStyle VisualStyle { get; set; }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; Tips.Set(this, value); }
        }
    }

    public class UIRadioButton : RadioButton
    {
        public VisualStyle VisualStyle { get; set; }
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UIProgressBar : ProgressBar
    {
        public OfficeColorScheme OfficeColorScheme { get; set; }
    }

    public class UIComboBoxItem
    {
        public UIComboBoxItem() { }

        public UIComboBoxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public object Value { get; set; }
        public string Text { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
        public bool IsSeparator { get; set; }
        public FormatStyle FormatStyle { get; } = new FormatStyle();
        internal object DataItem;
        public override string ToString() => Text;
    }

    /// <summary>The items of a UIComboBox, kept in step with the items the combo box shows.</summary>
    public class UIComboBoxItemCollection : CollectionBase
    {
        readonly ComboBox.ObjectCollection items;

        internal UIComboBoxItemCollection(ComboBox.ObjectCollection items)
        {
            this.items = items;
        }

        public UIComboBoxItem this[int index] => (UIComboBoxItem)List[index];

        /// <summary>Adds an item; anything other than an item is shown by its text and is its own value.</summary>
        public int Add(object item) => List.Add(item as UIComboBoxItem ?? new UIComboBoxItem(Convert.ToString(item), item));

        public int Add(string text, object value) => List.Add(new UIComboBoxItem(text, value));

        public void AddRange(UIComboBoxItem[] range)
        {
            foreach (UIComboBoxItem i in range) List.Add(i);
        }

        /// <summary>True for an item of the list, or a value or text that one of the items has.</summary>
        public bool Contains(object item)
        {
            foreach (UIComboBoxItem i in InnerList)
                if (i == item || (item != null && (Equals(i.Value, item) || (item is string && i.Text == (string)item)))) return true;
            return false;
        }

        protected override void OnValidate(object value)
        {
            if (!(value is UIComboBoxItem)) throw new ArgumentException("Not a UIComboBoxItem.");
        }

        protected override void OnInsertComplete(int index, object value) => items.Insert(index, value);
        protected override void OnRemoveComplete(int index, object value) => items.RemoveAt(index);
        protected override void OnSetComplete(int index, object oldValue, object newValue) => items[index] = newValue;
        protected override void OnClearComplete() => items.Clear();
    }

    /// <summary>A combo box whose items are UIComboBoxItems, also when it is bound: the rows of the data become items.</summary>
    public class UIComboBox : ComboBox
    {
        object dataSource;
        string dataMember = "", displayMember = "", valueMember = "";
        ComboStyle comboStyle;

        public UIComboBox()
        {
            Items = new UIComboBoxItemCollection(base.Items);
        }

        public VisualStyle VisualStyle { get; set; }
        public ImageList ImageList { get; set; }
        public new UIComboBoxItemCollection Items { get; }

        public ComboStyle ComboStyle
        {
            get { return comboStyle; }
            set { comboStyle = value; DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (value == null) Items.Clear();
                FillFromData();
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; FillFromData(); }
        }

        public new string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? ""; FillFromData(); }
        }

        public new string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? ""; FillFromData(); }
        }

        public new UIComboBoxItem SelectedItem
        {
            get { return base.SelectedItem as UIComboBoxItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>The value of the selected item; setting it selects the first item of that value.</summary>
        public new object SelectedValue
        {
            get { return SelectedItem?.Value; }
            set
            {
                int index = -1;
                for (int i = 0; i < base.Items.Count && index < 0; i++)
                    if (Janus.Windows.GridEX.GridEX.SameValue(((UIComboBoxItem)base.Items[i]).Value, value)) index = i;
                SelectedIndex = index;
            }
        }

        /// <summary>True when the text matches no item.</summary>
        public bool NotInList => FindStringExact(Text) < 0;

        public event EventHandler SelectedItemChanged;
        public event CancelEventHandler DroppingDown;

        protected override void OnDropDown(EventArgs e)
        {
            CancelEventArgs a = new CancelEventArgs();
            DroppingDown?.Invoke(this, a);
            if (a.Cancel) BeginInvoke(new Action(() => DroppedDown = false));
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedItemChanged?.Invoke(this, e);
        }

        void FillFromData()
        {
            if (dataSource == null) return;
            IEnumerable list = dataSource as IEnumerable;
            DataSet ds = dataSource as DataSet;
            if (ds != null) list = dataMember != "" && ds.Tables.Contains(dataMember) ? ds.Tables[dataMember].DefaultView : null;
            else if (dataSource is IListSource) list = ((IListSource)dataSource).GetList();
            object value = SelectedValue;
            BeginUpdate();
            Items.Clear();
            if (list != null)
                foreach (object o in list)
                {
                    object v = Janus.Windows.GridEX.GridEXValueListItemCollection.Member(o, valueMember);
                    object t = displayMember == "" ? o : Janus.Windows.GridEX.GridEXValueListItemCollection.Member(o, displayMember);
                    Items.Add(new UIComboBoxItem(Convert.ToString(t), v) { DataItem = o });
                }
            EndUpdate();
            if (value != null) SelectedValue = value;
        }
    }
}
