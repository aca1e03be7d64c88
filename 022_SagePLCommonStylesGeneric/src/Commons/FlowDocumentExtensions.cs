/*
 * Fluent helpers for building a FlowDocument in code. Each method creates or changes one element,
 * adds it to its parent, and returns the element so calls can be chained. A report is built as
 * document, then table, then row group, then rows of cells. Cells are filled through callbacks,
 * and padding is adjusted on any Block. CopyToClipboard then puts the whole document's text on the
 * clipboard.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	public static class FlowDocumentExtensions
	{
		#region Paragraphs

		public static Paragraph AddParagraph(this FlowDocument doc, string str, params object[] args)
		{
			Paragraph p = new Paragraph();
			// The text goes through String.Format even when no args are given, so literal braces
			// must be doubled, as in "{{x}}".
			p.Inlines.Add(String.Format(str, args));
			doc.Blocks.Add(p);

			return p;
		}

		public static Paragraph Bold(this Paragraph p)
		{
			p.FontWeight = FontWeights.Bold;

			return p;
		}

		public static Paragraph Left(this Paragraph p)
		{
			p.TextAlignment = System.Windows.TextAlignment.Left;

			return p;
		}

		public static Paragraph Right(this Paragraph p)
		{
			p.TextAlignment = System.Windows.TextAlignment.Right;

			return p;
		}

		public static Paragraph Red(this Paragraph p)
		{
			p.Foreground = Brushes.Red;

			return p;
		}

		#endregion

		#region Tables

		public static Table AddTable(this FlowDocument doc)
		{
			Table t = new Table();
			doc.Blocks.Add(t);

			return t;
		}

		public static Table ConfigureColumnsWidths(this Table table, params string[] widths)
		{
			foreach (var width in widths)
			{
				// Each string is parsed like a XAML width, so "Auto", "100" and "2*" are all
				// accepted. Every call appends columns, so calling it twice on one table doubles
				// the column count.
				var w = (GridLength)new GridLengthConverter().ConvertFromString(width);
				table.Columns.Add(new TableColumn() { Width = w });
			}

			return table;
		}

		public static TableRowGroup AddTableRowGroup(this Table table)
		{
			TableRowGroup rg = new TableRowGroup();
			table.RowGroups.Add(rg);

			return rg;
		}

		public static TableRowGroup AddTableRows(this TableRowGroup tableRowGroup, params TableRow[] rows)
		{
			foreach (var tableRow in rows)
			{
				tableRowGroup.Rows.Add(tableRow);
			}

			return tableRowGroup;
		}

		/// <summary>
		/// Each callback receives a fresh cell to fill and is run before the cell is added. Cells
		/// appear in the same order as the callbacks.
		/// </summary>
		public static TableRow AddCells(this TableRow tableRow, params Action<TableCell>[] cells)
		{
			foreach (var action in cells)
			{
				TableCell tableCell = new TableCell();
				action(tableCell);
				tableRow.Cells.Add(tableCell);
			}

			return tableRow;
		}

		public static Paragraph CellText(this TableCell cell, string str, params object[] args)
		{
			Paragraph p = new Paragraph();
			p.Inlines.Add(String.Format(str, args));
			cell.Blocks.Add(p);

			return p;
		}

		public static TableCell CellColumnSpan(this TableCell cell, int columnSpan)
		{
			cell.ColumnSpan = columnSpan;

			return cell;
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Already done")]
		public static List CellList(this TableCell cell, IEnumerable<string> elements)
		{
			List l = new List();
			l.MarkerStyle = TextMarkerStyle.Decimal;
			// Indents the numbered list by 20 units so the decimal markers stay inside the cell.
			l.PaddingLeft(20);

			foreach (var element in elements)
			{
				ListItem li = new ListItem();
				Paragraph p = new Paragraph();
				p.Inlines.Add(element);
				li.Blocks.Add(p);
				l.ListItems.Add(li);
			}

			cell.Blocks.Add(l);

			return l;
		}

		#endregion

		#region Paddings

		public static T PaddingBottom<T>(this T block, int bottom) where T : Block
		{
			// Only one side changes and the other three are copied from the current Padding.
			// Calling PaddingLeft(20) and then PaddingTop(5) keeps both values.
			block.Padding = new Thickness(block.Padding.Left, block.Padding.Top, block.Padding.Right, bottom);

			return block;
		}

		public static T PaddingTop<T>(this T block, int top) where T : Block
		{
			block.Padding = new Thickness(block.Padding.Left, top, block.Padding.Right, block.Padding.Bottom);

			return block;
		}

		public static T PaddingLeft<T>(this T block, int left) where T : Block
		{
			block.Padding = new Thickness(left, block.Padding.Top, block.Padding.Right, block.Padding.Bottom);

			return block;
		}

		#endregion

		/// <summary>
		/// Copy FlowDocument to the clipboard
		/// </summary>
		/// <param name="Document"></param>
		public static void CopyToClipboard(this FlowDocument Document)
		{
			// The range spans ContentStart to ContentEnd, so the whole document is saved as plain
			// text before it is placed on the clipboard.
			TextRange textRange = new TextRange(Document.ContentStart, Document.ContentEnd);
			using (Stream stream = new MemoryStream())
			{
				textRange.Save(stream, DataFormats.Text);
				Clipboard.SetData(DataFormats.Text, Encoding.UTF8.GetString(((MemoryStream)stream).ToArray()));
			}
		}
	}
}
