// Stands in for the Janus calendar combo, status bar and explorer bar, and holds a placeholder type for
// each Janus namespace that 009_TalveTec only names in a using line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo
{
    /// <summary>The month calendar that drops down; its look-only settings are kept.</summary>
    public class DropDownCalendar
    {
        public DateTime FirstMonth { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public int TabIndex { get; set; }
    }

    /// <summary>A date picker that can hold no date: IsNullDate shows it empty until a date is picked.</summary>
    public class CalendarCombo : DateTimePicker
    {
        bool isNullDate, showingNull;
        DateTimePickerFormat format = DateTimePickerFormat.Short;

        public DropDownCalendar DropDownCalendar { get; } = new DropDownCalendar();
        public VisualStyle VisualStyle { get; set; }
        public string TodayButtonText { get; set; }
        public string NullButtonText { get; set; }
        public bool Nullable { get; set; }

        public bool IsNullDate
        {
            get { return isNullDate; }
            set
            {
                isNullDate = value;
                showingNull = true;
                if (value)
                {
                    format = Format;
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = " ";
                }
                else if (Format == DateTimePickerFormat.Custom && CustomFormat == " ") Format = format;
                showingNull = false;
            }
        }

        /// <summary>Setting the text parses any date text, as .NET's picker does (Mono's takes only its display format).</summary>
        public override string Text
        {
            get { return base.Text; }
            set { Value = string.IsNullOrEmpty(value) ? DateTime.Now : DateTime.Parse(value); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (isNullDate && !showingNull) IsNullDate = false;
            base.OnValueChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (Nullable && e.KeyCode == Keys.Delete) IsNullDate = true;
        }
    }
}

namespace Janus.Windows.UI.StatusBar
{
    /// <summary>A panel of the status bar: a text label, a progress bar or a hosted control, by PanelType.</summary>
    public class UIStatusBarPanel
    {
        StatusBarPanelType panelType;
        ToolStripItem item;
        ToolStrip owner;
        string text = "";
        int width = 100, minWidth = 10, progressValue, progressMax = 100;
        Icon icon;
        Control control;
        StatusBarPanelAutoSize autoSize = StatusBarPanelAutoSize.None;

        public string Key { get; set; }
        public Color BorderColor { get; set; }

        public StatusBarPanelType PanelType
        {
            get { return panelType; }
            set { panelType = value; Recreate(); }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; if (item is ToolStripStatusLabel) item.Text = text; }
        }

        public int Width
        {
            get { return item != null ? item.Width : width; }
            set { width = value; Apply(); }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; Apply(); }
        }

        public StatusBarPanelAutoSize AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; Apply(); }
        }

        public int ProgressBarValue
        {
            get { return progressValue; }
            set
            {
                progressValue = value;
                ToolStripProgressBar bar = item as ToolStripProgressBar;
                if (bar != null) bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
            }
        }

        public int ProgressBarMaxValue
        {
            get { return progressMax; }
            set { progressMax = value; Apply(); }
        }

        public Icon Icon
        {
            get { return icon; }
            set { icon = value; Apply(); }
        }

        public Control Control
        {
            get { return control; }
            set { control = value; Recreate(); }
        }

        internal void Attach(ToolStrip strip)
        {
            owner = strip;
            Recreate();
        }

        void Recreate()
        {
            if (owner == null) return;
            int at = item == null ? owner.Items.Count : owner.Items.IndexOf(item);
            if (item != null) owner.Items.Remove(item);
            if (panelType == StatusBarPanelType.ProgressBar) item = new ToolStripProgressBar();
            else if (panelType == StatusBarPanelType.Control && control != null) item = new ToolStripControlHost(control);
            else item = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft, BorderSides = ToolStripStatusLabelBorderSides.All };
            owner.Items.Insert(Math.Min(Math.Max(at, 0), owner.Items.Count), item);
            Apply();
        }

        void Apply()
        {
            if (item == null) return;
            item.AutoSize = false;
            item.Width = Math.Max(width, minWidth);
            ToolStripStatusLabel label = item as ToolStripStatusLabel;
            if (label != null)
            {
                label.Text = text;
                label.Spring = autoSize == StatusBarPanelAutoSize.Spring;
                label.Image = icon?.ToBitmap();
            }
            ToolStripProgressBar bar = item as ToolStripProgressBar;
            if (bar != null)
            {
                bar.Maximum = Math.Max(progressMax, 1);
                bar.Value = Math.Max(0, Math.Min(bar.Maximum, progressValue));
            }
        }
    }

    public class UIStatusBarPanelCollection : IEnumerable<UIStatusBarPanel>
    {
        readonly UIStatusBar bar;
        readonly List<UIStatusBarPanel> items = new List<UIStatusBarPanel>();

        internal UIStatusBarPanelCollection(UIStatusBar bar)
        {
            this.bar = bar;
        }

        public int Count => items.Count;
        public UIStatusBarPanel this[int index] => items[index];

        public UIStatusBarPanel this[string key] => items.Find(p => p.Key == key);

        public void Add(UIStatusBarPanel panel)
        {
            items.Add(panel);
            panel.Attach(bar);
        }

        public void AddRange(UIStatusBarPanel[] panels)
        {
            foreach (UIStatusBarPanel p in panels) Add(p);
        }

        public IEnumerator<UIStatusBarPanel> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class UIStatusBar : StatusStrip
    {
        public UIStatusBar()
        {
            Panels = new UIStatusBarPanelCollection(this);
        }

        public UIStatusBarPanelCollection Panels { get; }
        public Color PanelsBorderColor { get; set; }
    }
}

namespace Janus.Windows.ExplorerBar
{
    public class ExplorerBarItem
    {
        bool visible = true;

        public ExplorerBarItem() { }

        public ExplorerBarItem(string text, int imageIndex)
        {
            Text = text;
            ImageIndex = imageIndex;
        }

        public string Text { get; set; }
        public int ImageIndex { get; set; }
        public string Key { get; set; }
        public object Tag { get; set; }
        internal ExplorerBarGroup Group;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Group?.Bar.RebuildItems(); }
        }
    }

    public class ExplorerBarItemCollection : IEnumerable<ExplorerBarItem>
    {
        readonly ExplorerBarGroup group;
        readonly List<ExplorerBarItem> items = new List<ExplorerBarItem>();

        internal ExplorerBarItemCollection(ExplorerBarGroup group)
        {
            this.group = group;
        }

        public int Count => items.Count;
        public ExplorerBarItem this[int index] => items[index];

        public ExplorerBarItem Add(ExplorerBarItem item)
        {
            item.Group = group;
            items.Add(item);
            group.Bar.RebuildItems();
            return item;
        }

        public void Clear()
        {
            items.Clear();
            group.Bar.RebuildItems();
        }

        public IEnumerator<ExplorerBarItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class ExplorerBarGroup
    {
        internal ExplorerBarGroup(ExplorerBar bar, string key)
        {
            Bar = bar;
            Key = key;
            Text = key;
            Items = new ExplorerBarItemCollection(this);
        }

        internal ExplorerBar Bar { get; }
        public string Key { get; set; }
        public string Text { get; set; }
        public ExplorerBarItemCollection Items { get; }
    }

    public class ExplorerBarGroupCollection : IEnumerable<ExplorerBarGroup>
    {
        readonly ExplorerBar bar;
        readonly List<ExplorerBarGroup> items = new List<ExplorerBarGroup>();

        internal ExplorerBarGroupCollection(ExplorerBar bar)
        {
            this.bar = bar;
        }

        public int Count => items.Count;
        public ExplorerBarGroup this[int index] => items[index];

        /// <summary>The group of this key; the designer that declared the groups is lost, so a new one is made on first use.</summary>
        public ExplorerBarGroup this[string key]
        {
            get
            {
                ExplorerBarGroup g = items.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (g == null)
                {
                    items.Add(g = new ExplorerBarGroup(bar, key));
                    bar.RebuildItems();
                }
                return g;
            }
        }

        public IEnumerator<ExplorerBarGroup> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(ExplorerBarItem item) { Item = item; }
        public ExplorerBarItem Item { get; }
    }

    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    /// <summary>A panel of groups, each a bold caption over its items as links; clicking an item raises ItemClick.</summary>
    public class ExplorerBar : Panel
    {
        readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };

        public ExplorerBar()
        {
            Groups = new ExplorerBarGroupCollection(this);
            Controls.Add(flow);
        }

        public ExplorerBarGroupCollection Groups { get; }
        public ImageList ImageList { get; set; }

        public event ItemEventHandler ItemClick;

        internal void RebuildItems()
        {
            flow.SuspendLayout();
            flow.Controls.Clear();
            foreach (ExplorerBarGroup g in Groups)
            {
                flow.Controls.Add(new Label { Text = g.Text, AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 8, 3, 3) });
                foreach (ExplorerBarItem i in g.Items)
                {
                    if (!i.Visible) continue;
                    ExplorerBarItem item = i;
                    LinkLabel link = new LinkLabel { Text = i.Text, AutoSize = true, Margin = new Padding(12, 2, 3, 2) };
                    if (ImageList != null && i.ImageIndex >= 0 && i.ImageIndex < ImageList.Images.Count)
                    {
                        link.Image = ImageList.Images[i.ImageIndex];
                        link.ImageAlign = ContentAlignment.MiddleLeft;
                        link.Padding = new Padding(ImageList.ImageSize.Width + 2, 0, 0, 0);
                    }
                    link.LinkClicked += (s, e) => ItemClick?.Invoke(this, new ItemEventArgs(item));
                    flow.Controls.Add(link);
                }
            }
            flow.ResumeLayout();
        }
    }

    /// <summary>The panel a group of the explorer bar holds other controls in.</summary>
    public class ExplorerBarContainerControl : Panel
    {
    }
}

namespace Janus.Data
{
    internal class Placeholder { }
}

namespace Janus.Windows.UI.CommandBars.Design
{
    internal class Placeholder { }
}

namespace Janus.Windows.UI.Tab
{
    internal class Placeholder { }
}

namespace Janus.Windows.Common.Dialogs
{
    internal class Placeholder { }
}

namespace Janus.Windows.CalendarCombo.Metadata
{
    internal class Placeholder { }
}
