// Stand-in for AxMXGRIDLib.AxMXGrid, the AxHost wrapper of the MXGrid ActiveX control (the OCX is not
// here, and AxHost cannot show under Mono). A small managed WinForms tree grid with the members 009's
// frm_PlanKont calls. Compiled into 004's assembly (AxMXGRIDLib), so it raises its events through 004's
// AxMXGridEventMulticaster, and its rows, cells, columns and template implement 006's interfaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MXGRIDLib;

namespace AxMXGRIDLib
{
	[DefaultEvent("OnChangePosition"), DesignTimeVisible(true)]
	public class AxMXGrid : ScrollableControl, ISupportInitialize
	{
		internal const int TreeStep = 16;

		/// <summary>All rows in tree order (each parent before its children); Rows(i) and CurRow index this list.</summary>
		internal readonly List<GridRow> rows = new List<GridRow>();
		private readonly List<GridColumn> columns = new List<GridColumn>();
		private readonly GridTemplate template = new GridTemplate();
		private readonly AxMXGridEventMulticaster eventMulticaster;
		private int curRow = -1;

		public AxMXGrid()
		{
			eventMulticaster = new AxMXGridEventMulticaster(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			AutoScroll = true;
		}

		/// <summary>Kept for the designer; the stand-in has no OCX to hand it to.</summary>
		[Browsable(false)]
		public AxHost.State OcxState { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		public virtual int RowCount
		{
			get { return rows.Count; }
			set
			{
				while (rows.Count > Math.Max(value, 0)) RemoveRow(rows[rows.Count - 1]);
				while (rows.Count < value) InsertRow(rows.Count);
			}
		}

		/// <summary>Moving the cursor raises OnChangePosition; a handler may cancel the move.</summary>
		public virtual int CurRow
		{
			get { return curRow; }
			set { MoveTo(value, 0); }
		}

		public virtual Row Rows(int Index)
		{
			return Index >= 0 && Index < rows.Count ? rows[Index] : null;
		}

		public virtual Column Columns(short Index)
		{
			while (columns.Count <= Index) columns.Add(new GridColumn(this));
			return columns[Index];
		}

		public virtual Template Template()
		{
			return template;
		}

		/// <summary>Inserts an empty top-level row at Index (the end when Index is RowCount).</summary>
		public virtual Row InsertRow(int Index)
		{
			GridRow row = new GridRow(this, null);
			rows.Insert(Math.Max(0, Math.Min(Index, rows.Count)), row);
			Relayout();
			return row;
		}

		public virtual object Execute(ExCommand Command, object Param1, object Param2)
		{
			switch (Command)
			{
				case ExCommand.excmdSelRow:
					CurRow = Convert.ToInt32(Param1);
					return null;
				case ExCommand.excmdRemoveAll:
					rows.Clear();
					curRow = -1;
					Relayout();
					return null;
				case ExCommand.excmdColWidth:
					GridColumn column = (GridColumn)Columns(Convert.ToInt16(Param2));
					column.Width = Convert.ToInt16(Param1) == -1 ? FitWidth(column) : Convert.ToInt16(Param1);
					return null;
				case ExCommand.excmdChImage:
					rows[Convert.ToInt32(Param1)].Image = Convert.ToInt32(Param2);
					Invalidate();
					return null;
				default:
					throw new NotSupportedException("The grid stand-in does not carry out " + Command + ".");
			}
		}

		public event _DMXGridEvents_OnValidateRowEventHandler OnValidateRow;
		public event _DMXGridEvents_OnValidateCellEventHandler OnValidateCell;
		public event _DMXGridEvents_OnChangePositionEventHandler OnChangePosition;
		public event _DMXGridEvents_OnDropDownEventHandler OnDropDown;
		public event _DMXGridEvents_OnDblClickEventHandler OnDblClick;
		public event _DMXGridEvents_OnMouseClickEventHandler OnMouseClick;
		public event _DMXGridEvents_OnTryToEditEventHandler OnTryToEdit;
		public event _DMXGridEvents_OnExpandEventHandler OnExpand;
		public event _DMXGridEvents_OnZoomEventHandler OnZoom;
		public event _DMXGridEvents_OnSortEventHandler OnSort;
		public event _DMXGridEvents_KeyPressEventHandler KeyPressEvent;
		public event _DMXGridEvents_KeyDownEventHandler KeyDownEvent;
		public event _DMXGridEvents_TagChangedEventHandler TagChanged;
		public event _DMXGridEvents_OnAppendDataEventHandler OnAppendData;
		public event _DMXGridEvents_OnEventEventHandler OnEvent;

		internal void RaiseOnOnValidateRow(object sender, _DMXGridEvents_OnValidateRowEvent e) { OnValidateRow?.Invoke(sender, e); }
		internal void RaiseOnOnValidateCell(object sender, _DMXGridEvents_OnValidateCellEvent e) { OnValidateCell?.Invoke(sender, e); }
		internal void RaiseOnOnChangePosition(object sender, _DMXGridEvents_OnChangePositionEvent e) { OnChangePosition?.Invoke(sender, e); }
		internal void RaiseOnOnDropDown(object sender, _DMXGridEvents_OnDropDownEvent e) { OnDropDown?.Invoke(sender, e); }
		internal void RaiseOnOnDblClick(object sender, _DMXGridEvents_OnDblClickEvent e) { OnDblClick?.Invoke(sender, e); }
		internal void RaiseOnOnMouseClick(object sender, _DMXGridEvents_OnMouseClickEvent e) { OnMouseClick?.Invoke(sender, e); }
		internal void RaiseOnOnTryToEdit(object sender, _DMXGridEvents_OnTryToEditEvent e) { OnTryToEdit?.Invoke(sender, e); }
		internal void RaiseOnOnExpand(object sender, _DMXGridEvents_OnExpandEvent e) { OnExpand?.Invoke(sender, e); }
		internal void RaiseOnOnZoom(object sender, _DMXGridEvents_OnZoomEvent e) { OnZoom?.Invoke(sender, e); }
		internal void RaiseOnOnSort(object sender, _DMXGridEvents_OnSortEvent e) { OnSort?.Invoke(sender, e); }
		internal void RaiseOnKeyPressEvent(object sender, _DMXGridEvents_KeyPressEvent e) { KeyPressEvent?.Invoke(sender, e); }
		internal void RaiseOnKeyDownEvent(object sender, _DMXGridEvents_KeyDownEvent e) { KeyDownEvent?.Invoke(sender, e); }
		internal void RaiseOnTagChanged(object sender, _DMXGridEvents_TagChangedEvent e) { TagChanged?.Invoke(sender, e); }
		internal void RaiseOnOnAppendData(object sender, _DMXGridEvents_OnAppendDataEvent e) { OnAppendData?.Invoke(sender, e); }
		internal void RaiseOnOnEvent(object sender, _DMXGridEvents_OnEventEvent e) { OnEvent?.Invoke(sender, e); }

		internal void RemoveRow(GridRow row)
		{
			for (int i = row.children.Count - 1; i >= 0; i--) RemoveRow(row.children[i]);
			if (row.parent != null) row.parent.children.Remove(row);
			rows.Remove(row);
			if (curRow >= rows.Count) curRow = rows.Count - 1;
			Relayout();
		}

		internal Font FontOf(short slot)
		{
			return template.FontOf(slot) ?? Font;
		}

		internal MXGRIDLib.FieldType ColumnType(int index)
		{
			return index < columns.Count ? columns[index].Type : MXGRIDLib.FieldType.ftString;
		}

		/// <summary>Rows whose ancestors are all expanded, top to bottom.</summary>
		private List<GridRow> VisibleRows()
		{
			List<GridRow> visible = new List<GridRow>();
			foreach (GridRow row in rows)
				if (row.Shown) visible.Add(row);
			return visible;
		}

		private bool IsTree()
		{
			return rows.Exists(r => r.parent != null);
		}

		internal void Relayout()
		{
			int height = 0, width = 0;
			foreach (GridRow row in VisibleRows()) height += row.Height;
			foreach (GridColumn column in columns) if (!column.Hidden) width += Math.Abs((int)column.Width);
			AutoScrollMinSize = new Size(width, height);
			Invalidate();
		}

		private short FitWidth(GridColumn column)
		{
			int index = columns.IndexOf(column), width = 0;
			foreach (GridRow row in rows)
			{
				GridCell cell = row.CellAt(index);
				int indent = (index == 0 && IsTree() ? (row.Indent + 1) * TreeStep : 0) + (cell.Bitmap > 0 || (index == 0 && row.Image > 0) ? TreeStep + 2 : 0);
				width = Math.Max(width, indent + TextRenderer.MeasureText(Convert.ToString(cell.Value), FontOf(cell.FontSlot)).Width + 8);
			}
			return (short)width;
		}

		private void MoveTo(int newRow, short newCol)
		{
			if (newRow < 0 || newRow >= rows.Count || newRow == curRow) return;
			bool cancel = false;
			eventMulticaster.OnChangePosition(curRow, 0, newRow, newCol, ref cancel);
			if (cancel) return;
			curRow = newRow;
			EnsureShown(rows[newRow]);
			Invalidate();
		}

		private void EnsureShown(GridRow row)
		{
			int top = 0;
			foreach (GridRow visible in VisibleRows())
			{
				if (visible == row)
				{
					int scroll = -AutoScrollPosition.Y;
					if (top < scroll) AutoScrollPosition = new Point(-AutoScrollPosition.X, top);
					else if (top + row.Height > scroll + ClientSize.Height) AutoScrollPosition = new Point(-AutoScrollPosition.X, top + row.Height - ClientSize.Height);
					return;
				}
				top += visible.Height;
			}
		}

		private void Toggle(GridRow row)
		{
			if (row.children.Count == 0) return;
			row.Expanded = row.Expanded == RowExpanded.reExpanded ? RowExpanded.reCollapsed : RowExpanded.reExpanded;
			eventMulticaster.OnExpand(row.Expanded == RowExpanded.reExpanded);
		}

		private GridRow RowAt(int y)
		{
			int top = AutoScrollPosition.Y;
			foreach (GridRow row in VisibleRows())
			{
				if (y >= top && y < top + row.Height) return row;
				top += row.Height;
			}
			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			bool tree = IsTree();
			int top = AutoScrollPosition.Y;
			foreach (GridRow row in VisibleRows())
			{
				Rectangle line = new Rectangle(0, top, Math.Max(ClientSize.Width, AutoScrollMinSize.Width), row.Height);
				bool current = row.Index() == curRow;
				using (Brush back = new SolidBrush(current ? SystemColors.Highlight : ColorTranslator.FromOle((int)row.BackColor)))
					e.Graphics.FillRectangle(back, line);
				int left = AutoScrollPosition.X;
				for (int c = 0; c < columns.Count; c++)
				{
					if (columns[c].Hidden) continue;
					GridCell cell = row.CellAt(c);
					int width = Math.Abs((int)columns[c].Width);
					for (int k = 1; k <= cell.Cover && c + k < columns.Count; k++)
						if (!columns[c + k].Hidden) width += Math.Abs((int)columns[c + k].Width);
					Rectangle box = new Rectangle(left, top, width, row.Height);
					if (c == 0 && tree) box = DrawTree(e.Graphics, row, box);
					if (cell.Bitmap > 0 || (c == 0 && row.Image > 0)) box = new Rectangle(box.X + TreeStep + 2, box.Y, box.Width - TreeStep - 2, box.Height);   // blank place of the control's image
					DrawCell(e.Graphics, cell, box, current);
					left += width;
					c += cell.Cover;
				}
				if (row.Tagged) e.Graphics.DrawRectangle(SystemPens.ControlDark, line.X, line.Y, line.Width - 1, line.Height - 1);
				top += row.Height;
			}
		}

		private Rectangle DrawTree(Graphics g, GridRow row, Rectangle box)
		{
			int x = box.X + row.Indent * TreeStep;
			if (row.children.Count > 0)
			{
				Rectangle sign = new Rectangle(x + 2, box.Y + (box.Height - 9) / 2, 8, 8);
				g.DrawRectangle(SystemPens.ControlDark, sign);
				g.DrawLine(SystemPens.ControlText, sign.X + 2, sign.Y + 4, sign.X + 6, sign.Y + 4);
				if (row.Expanded != RowExpanded.reExpanded) g.DrawLine(SystemPens.ControlText, sign.X + 4, sign.Y + 2, sign.X + 4, sign.Y + 6);
			}
			return new Rectangle(x + TreeStep, box.Y, box.Right - x - TreeStep, box.Height);
		}

		private void DrawCell(Graphics g, GridCell cell, Rectangle box, bool current)
		{
			if (cell.Type == MXGRIDLib.FieldType.ftCheck)
			{
				Rectangle check = new Rectangle(box.X + (box.Width - 13) / 2, box.Y + (box.Height - 13) / 2, 13, 13);
				ControlPaint.DrawCheckBox(g, check, Convert.ToInt32(cell.Value ?? 0) != 0 ? ButtonState.Checked : ButtonState.Normal);
				return;
			}
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
				| (cell.Alignment == MXGRIDLib.Alignment.faCenter ? TextFormatFlags.HorizontalCenter : cell.Alignment == MXGRIDLib.Alignment.faRight ? TextFormatFlags.Right : TextFormatFlags.Left);
			Color text = current ? SystemColors.HighlightText : ColorTranslator.FromOle((int)cell.GetTextColor());
			TextRenderer.DrawText(g, Convert.ToString(cell.Value), FontOf(cell.FontSlot), box, text, flags);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			GridRow row = RowAt(e.Y);
			if (row == null) return;
			int signX = AutoScrollPosition.X + row.Indent * TreeStep;
			if (IsTree() && e.X >= signX && e.X < signX + TreeStep) Toggle(row);
			else MoveTo(row.Index(), 0);
			eventMulticaster.OnMouseClick(row.Index(), 0);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			GridRow row = RowAt(e.Y);
			if (row == null) return;
			Toggle(row);
			eventMulticaster.OnDblClick(row.Index(), 0);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			short keyCode = (short)e.KeyCode;
			eventMulticaster.KeyDown(ref keyCode, (short)((int)e.Modifiers >> 16));
			List<GridRow> visible = VisibleRows();
			int at = curRow >= 0 ? visible.IndexOf(rows[curRow]) : -1;
			switch ((Keys)keyCode)
			{
				case Keys.Up: if (at > 0) MoveTo(visible[at - 1].Index(), 0); break;
				case Keys.Down: if (at + 1 < visible.Count) MoveTo(visible[at + 1].Index(), 0); break;
				case Keys.Left: if (at >= 0 && rows[curRow].Expanded == RowExpanded.reExpanded) Toggle(rows[curRow]); break;
				case Keys.Right: if (at >= 0 && rows[curRow].Expanded == RowExpanded.reCollapsed) Toggle(rows[curRow]); break;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			short keyAscii = (short)e.KeyChar;
			eventMulticaster.KeyPress(ref keyAscii);
			e.KeyChar = (char)keyAscii;
		}
	}
}
