// Stand-in for the MXGrid ActiveX control's row, cell, column and template objects (the OCX is not
// here). Plain managed classes implementing 006's interfaces for the AxMXGrid stand-in beside this file;
// members nobody calls throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Drawing;
using MXGRIDLib;

namespace AxMXGRIDLib
{
	internal sealed class GridRow : Row
	{
		private readonly AxMXGrid grid;
		internal readonly GridRow parent;
		internal readonly List<GridRow> children = new List<GridRow>();
		private readonly List<GridCell> cells = new List<GridCell>();
		private bool expanded;
		private short height;
		private short fontSlot;
		internal int Image;

		internal GridRow(AxMXGrid grid, GridRow parent)
		{
			this.grid = grid;
			this.parent = parent;
			height = (short)(grid.Font.Height + 4);
			BackColor = (uint)ColorTranslator.ToOle(SystemColors.Window);
		}

		internal GridCell CellAt(int column)
		{
			while (cells.Count <= column) cells.Add(new GridCell(grid, cells.Count) { FontSlot = fontSlot });
			return cells[column];
		}

		/// <summary>A row is on screen when all its ancestors are expanded.</summary>
		internal bool Shown
		{
			get { return parent == null || parent.expanded && parent.Shown; }
		}

		public Cell Cell(short Column) { return CellAt(Column); }

		public int Index() { return grid.rows.IndexOf(this); }

		/// <summary>Position: ChildRowPosition.cpFirst (0), cpLast (-1), or the index among the children.</summary>
		public Row InsertChildRow(short Position)
		{
			GridRow child = new GridRow(grid, this);
			int at = Position < 0 || Position >= children.Count ? children.Count : Position;
			GridRow after = this;
			if (at > 0) for (after = children[at - 1]; after.children.Count > 0; after = after.children[after.children.Count - 1]) { }
			children.Insert(at, child);
			grid.rows.Insert(after.Index() + 1, child);
			grid.Relayout();
			return child;
		}

		public Row GetParent() { return parent; }

		public void SetFont(short Font)
		{
			fontSlot = Font;
			foreach (GridCell cell in cells) cell.SetFont(Font);
			grid.Invalidate();
		}

		public void SetToolTip(string Tip) { throw new NotSupportedException(); }
		public object get_Field(string Name) { throw new NotSupportedException(); }
		public void set_Field(string Name, object p1) { throw new NotSupportedException(); }

		public short Height
		{
			get { return height; }
			set { height = value; grid.Relayout(); }
		}

		public bool locked { get; set; }

		public uint BackColor { get; set; }

		public object UserData { get; set; }

		/// <summary>reNone for a row without children; setting it on such a row is kept for when children come.</summary>
		public RowExpanded Expanded
		{
			get { return children.Count == 0 ? RowExpanded.reNone : expanded ? RowExpanded.reExpanded : RowExpanded.reCollapsed; }
			set { expanded = value == RowExpanded.reExpanded; grid.Relayout(); }
		}

		public bool Tagged { get; set; }

		/// <summary>Depth in the tree: 0 for a top-level row.</summary>
		public short Indent
		{
			get { return (short)(parent == null ? 0 : parent.Indent + 1); }
		}
	}

	internal sealed class GridCell : Cell
	{
		private readonly AxMXGrid grid;
		private readonly int column;
		private uint textColor = (uint)ColorTranslator.ToOle(SystemColors.WindowText);
		private uint backColor = (uint)ColorTranslator.ToOle(SystemColors.Window);
		private MXGRIDLib.FieldType? type;
		private object value;
		private MXGRIDLib.Alignment alignment = MXGRIDLib.Alignment.faLeft;
		private int bitmap;
		private short cover;
		internal short FontSlot;

		internal GridCell(AxMXGrid grid, int column)
		{
			this.grid = grid;
			this.column = column;
		}

		/// <summary>The cell's own field type, else its column's (set through Column.FieldType).</summary>
		internal MXGRIDLib.FieldType Type
		{
			get { return type ?? grid.ColumnType(column); }
		}

		public bool FieldType(MXGRIDLib.FieldType Type, short Size)
		{
			type = Type;
			grid.Invalidate();
			return true;
		}

		public void SetFont(short Font) { FontSlot = Font; grid.Invalidate(); }
		public uint GetTextColor() { return textColor; }
		public void SetTextColor(uint nNewValue) { textColor = nNewValue; grid.Invalidate(); }
		public uint GetBackColor() { return backColor; }
		public void SetBackColor(uint nNewValue) { backColor = nNewValue; }
		public void Default() { throw new NotSupportedException(); }
		public void SetNote(string Note) { throw new NotSupportedException(); }

		public object Value { get { return value; } set { this.value = value; grid.Invalidate(); } }

		public MXGRIDLib.Alignment Alignment { get { return alignment; } set { alignment = value; grid.Invalidate(); } }

		/// <summary>Image number; the control's images are not here, so a blank place stands for it.</summary>
		public int Bitmap { get { return bitmap; } set { bitmap = value; grid.Invalidate(); } }

		/// <summary>How many of the following columns this cell spans.</summary>
		public short Cover { get { return cover; } set { cover = value; grid.Invalidate(); } }
	}

	internal sealed class GridColumn : Column
	{
		private readonly AxMXGrid grid;
		private short width = 100;
		private bool hidden;
		internal MXGRIDLib.FieldType Type;

		internal GridColumn(AxMXGrid grid) { this.grid = grid; }

		public bool FieldType(MXGRIDLib.FieldType Type, short Size)
		{
			this.Type = Type;
			return true;
		}

		public void SetToolTip(string Tip) { throw new NotSupportedException(); }
		public void SetFont(short Font) { throw new NotSupportedException(); }

		/// <summary>Width in pixels; a negative width is taken by its size.</summary>
		public short Width
		{
			get { return width; }
			set { width = value; grid.Relayout(); }
		}

		public bool Hidden
		{
			get { return hidden; }
			set { hidden = value; grid.Relayout(); }
		}
	}

	internal sealed class GridTemplate : Template
	{
		private readonly Dictionary<short, Font> fonts = new Dictionary<short, Font>();

		internal Font FontOf(short slot)
		{
			Font font;
			return fonts.TryGetValue(slot, out font) ? font : null;
		}

		/// <summary>Font slot Index: face, height in pixels, and Attribute bits as FontStyle (1 bold, 2 italic, 4 underline).</summary>
		public void SetFont(short Index, string Face, short Size, short Attribute)
		{
			fonts[Index] = new Font(Face, Size, (FontStyle)Attribute, GraphicsUnit.Pixel);
		}

		public void Set(TemplateType Type) { throw new NotSupportedException(); }
	}
}
