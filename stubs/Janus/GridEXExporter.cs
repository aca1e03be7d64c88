// Stands in for the Janus GridEX exporter: writes the rows of a grid (all, selected or checked) as a
// SpreadsheetML (Excel 2003 XML) workbook to a stream.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Janus.Windows.GridEX.Export
{
    public class GridEXExporter
    {
        const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";

        public GridEX GridEX { get; set; }
        public ExportMode ExportMode { get; set; }
        public string SheetName { get; set; } = "Sheet1";
        public bool IncludeHeaders { get; set; } = true;
        public bool IncludeExcelProcessingInstruction { get; set; }
        public bool IncludeFormatStyle { get; set; }
        public bool IncludeChildTables { get; set; }
        public bool IncludeCollapsedRows { get; set; }

        IEnumerable<GridEXRow> Rows()
        {
            switch (ExportMode)
            {
                case ExportMode.SelectedRows: return GridEX.SelectedItems.Select(i => i.GetRow());
                case ExportMode.CheckedRows: return GridEX.GetCheckedRows();
                default: return GridEX.GetRows();
            }
        }

        static List<GridEXColumn> Shown(GridEXTable table) => table.Columns.Where(c => c.Visible).ToList();

        public bool Export(Stream stream)
        {
            if (GridEX == null) return false;
            XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false });
            w.WriteStartDocument();
            if (IncludeExcelProcessingInstruction) w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
            w.WriteStartElement("", "Workbook", Ss);
            w.WriteAttributeString("xmlns", "ss", null, Ss);
            if (IncludeFormatStyle)
            {
                w.WriteStartElement("", "Styles", Ss);
                Style(w, "h", true, null);
                Style(w, "d", false, "yyyy\\-mm\\-dd");
                w.WriteEndElement();
            }
            w.WriteStartElement("", "Worksheet", Ss);
            w.WriteAttributeString("ss", "Name", Ss, string.IsNullOrEmpty(SheetName) ? "Sheet1" : SheetName);
            w.WriteStartElement("", "Table", Ss);
            List<GridEXColumn> columns = Shown(GridEX.RootTable);
            if (IncludeHeaders) Header(w, columns);
            GridEXTable child = IncludeChildTables ? GridEX.RootTable.ChildTables.FirstOrDefault(t => t.Relation != null) : null;
            foreach (GridEXRow row in Rows())
            {
                Row(w, row, columns);
                if (child == null || row.RowView == null) continue;
                List<GridEXColumn> childColumns = Shown(child);
                DataView rows = row.RowView.CreateChildView(child.Relation);
                if (rows.Count > 0 && IncludeHeaders) Header(w, childColumns);
                for (int i = 0; i < rows.Count; i++) Row(w, new GridEXRow(GridEX, child, rows[i], i, null), childColumns);
            }
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
            return true;
        }

        static void Style(XmlWriter w, string id, bool bold, string numberFormat)
        {
            w.WriteStartElement("", "Style", Ss);
            w.WriteAttributeString("ss", "ID", Ss, id);
            if (bold)
            {
                w.WriteStartElement("", "Font", Ss);
                w.WriteAttributeString("ss", "Bold", Ss, "1");
                w.WriteEndElement();
            }
            if (numberFormat != null)
            {
                w.WriteStartElement("", "NumberFormat", Ss);
                w.WriteAttributeString("ss", "Format", Ss, numberFormat);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        void Header(XmlWriter w, List<GridEXColumn> columns)
        {
            w.WriteStartElement("", "Row", Ss);
            foreach (GridEXColumn c in columns) Cell(w, "String", c.Caption, IncludeFormatStyle ? "h" : null);
            w.WriteEndElement();
        }

        void Row(XmlWriter w, GridEXRow row, List<GridEXColumn> columns)
        {
            w.WriteStartElement("", "Row", Ss);
            foreach (GridEXColumn c in columns)
            {
                GridEXCell cell = row.Cells[c];
                object v = cell.Value;
                if (c.HasValueList || v == null || v is DBNull || v is string || v is bool) Cell(w, "String", cell.Text, null);
                else if (v is DateTime) Cell(w, "DateTime", ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture), IncludeFormatStyle ? "d" : null);
                else if (v is IConvertible && !(v is char)) Cell(w, "Number", Convert.ToString(v, CultureInfo.InvariantCulture), null);
                else Cell(w, "String", cell.Text, null);
            }
            w.WriteEndElement();
        }

        static void Cell(XmlWriter w, string type, string text, string style)
        {
            w.WriteStartElement("", "Cell", Ss);
            if (style != null) w.WriteAttributeString("ss", "StyleID", Ss, style);
            w.WriteStartElement("", "Data", Ss);
            w.WriteAttributeString("ss", "Type", Ss, type);
            w.WriteString(text ?? "");
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
