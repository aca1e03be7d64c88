// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, LocalReport, ReportDataSource,
// ReportParameter, DisplayMode), which no registry serves. It reads the .rdlc report definition
// embedded in the program, accepts only the parameters the report declares, and shows the
// parameters above a grid of the report's data-set rows (the columns the report's fields name).
// It does not lay out or print the report's body.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public class ReportParameter
    {
        public ReportParameter() { Values = new List<string>(); }

        public ReportParameter(string name, string value) : this()
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get { return this.FirstOrDefault(d => d.Name == name); }
        }
    }

    public class LocalReport
    {
        private readonly Dictionary<string, string> parametry = new Dictionary<string, string>();
        private string zasob;
        private XDocument definicja;

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public ReportDataSourceCollection DataSources { get; private set; }

        /// <summary>Manifest resource name of the .rdlc, looked up in the loaded assemblies.</summary>
        public string ReportEmbeddedResource
        {
            get { return zasob; }
            set { zasob = value; definicja = null; }
        }

        /// <summary>Also reads the definition from a file when set.</summary>
        public string ReportPath { get; set; }

        /// <summary>Throws when the report declares no parameter of that name.</summary>
        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            var znane = NazwyParametrow();
            foreach (var p in parameters)
            {
                if (!znane.Contains(p.Name))
                    throw new ArgumentException("An attempt was made to set a report parameter '" + p.Name + "' that is not defined in this report.");
                parametry[p.Name] = string.Join(", ", p.Values);
            }
        }

        public IDictionary<string, string> Parameters { get { return parametry; } }

        internal XDocument Definicja()
        {
            if (definicja != null) return definicja;
            Stream s = null;
            if (!string.IsNullOrEmpty(zasob))
            {
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (a.IsDynamic) continue;
                    try { s = a.GetManifestResourceStream(zasob); } catch (NotSupportedException) { }
                    if (s != null) break;
                }
                if (s == null) throw new InvalidOperationException("The report definition for report '" + zasob + "' has not been specified.");
            }
            else if (!string.IsNullOrEmpty(ReportPath))
                s = File.OpenRead(ReportPath);
            else
                throw new InvalidOperationException("The report definition has not been specified.");
            using (s) definicja = XDocument.Load(s);
            return definicja;
        }

        internal HashSet<string> NazwyParametrow()
        {
            return new HashSet<string>(Definicja().Descendants().Where(e => e.Name.LocalName == "ReportParameter")
                .Select(e => (string)e.Attribute("Name")));
        }

        /// <summary>Data-set name -> field names, in the order the report declares them.</summary>
        internal Dictionary<string, List<string>> Pola()
        {
            return Definicja().Descendants().Where(e => e.Name.LocalName == "DataSet").ToDictionary(
                e => (string)e.Attribute("Name"),
                e => e.Descendants().Where(f => f.Name.LocalName == "Field")
                    .Select(f => f.Elements().FirstOrDefault(d => d.Name.LocalName == "DataField")?.Value ?? (string)f.Attribute("Name")).ToList());
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly Label naglowek = new Label();
        private readonly DataGridView siatka = new DataGridView();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            naglowek.Dock = DockStyle.Top;
            naglowek.AutoSize = false;
            naglowek.Height = 60;
            siatka.Dock = DockStyle.Fill;
            siatka.ReadOnly = true;
            siatka.AllowUserToAddRows = false;
            siatka.AllowUserToDeleteRows = false;
            siatka.AutoGenerateColumns = false;
            Controls.Add(siatka);
            Controls.Add(naglowek);
        }

        public LocalReport LocalReport { get; private set; }
        public DisplayMode DisplayMode { get; private set; }

        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        /// <summary>
        /// Shows the parameter values and binds the grid to the first data source whose name is a
        /// data set of the report, with one column per field of that data set.
        /// </summary>
        public void RefreshReport()
        {
            naglowek.Text = string.Join(Environment.NewLine, LocalReport.Parameters.Values);
            siatka.Columns.Clear();
            siatka.DataSource = null;
            var pola = LocalReport.Pola();
            var zrodlo = LocalReport.DataSources.FirstOrDefault(d => pola.ContainsKey(d.Name ?? ""));
            if (zrodlo == null) return;
            // A data set that names no fields shows every column of its source.
            siatka.AutoGenerateColumns = pola[zrodlo.Name].Count == 0;
            foreach (var pole in pola[zrodlo.Name])
                siatka.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = pole, HeaderText = pole, Name = pole });
            siatka.DataSource = zrodlo.Value;
        }
    }
}
