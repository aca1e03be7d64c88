/*
 * Builds and shows a local RDLC report, in a maximized form, for one of three report kinds named
 * by the enum. The constructor stores the SQL connection and calls UstawZrodla. UstawZrodla picks
 * a query, fills one table of the typed dataset Wydruki, binds that table to the viewer through a
 * binding source, and sets the embedded report and its text parameters. The Load handler then
 * renders the report. Every path reads the temp table #sm, so the connection must be the session
 * that created and filled it.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace TalveTec
{
    public class frm_Raportowanie : Form
    {
        /// <summary>
        /// Holds only the Parametry table that the history report reads from #sm; the report data
        /// goes into the separate Wydruki instance.
        /// </summary>
        DataSet Ds = new Wydruki();
        Microsoft.Reporting.WinForms.ReportViewer RV;
        private BindingSource AkceptacjeBindingSource;
        private Wydruki Wydruki;
        private IContainer components;
        private BindingSource HistoriaBindingSource;
        private BindingSource AkceptacjeBindingSourceExt;
        /// <summary>
        /// Must already be open. SqlDataAdapter.Fill closes a connection it had to open itself, and
        /// a session-scoped temp table such as #sm is dropped when its session ends.
        /// </summary>
        SqlConnection cCon;

        /// <summary>
        /// o[0] must be an E_Raporty and o[1] a SqlConnection, or the casts throw. All queries run
        /// here, during construction, before the form is shown.
        /// </summary>
        public frm_Raportowanie(object[] o)
        {
            InitializeComponent();
            var er = (E_Raporty)o[0];
            cCon = (SqlConnection)o[1];
            UstawZrodla(er);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Packs its arguments into the array form so both constructors share one path.
        /// </summary>
        public frm_Raportowanie(E_Raporty er, SqlConnection cnn) : this(new object[] { er, cnn })
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }



        /// <summary>
        /// Each binding source's DataMember must match the table name that UstawZrodla later passes
        /// to Fill, or the report shows no rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AkceptacjeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Wydruki = new Wydruki();
            this.RV = new Microsoft.Reporting.WinForms.ReportViewer();
            this.HistoriaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AkceptacjeBindingSourceExt = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.AkceptacjeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Wydruki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AkceptacjeBindingSourceExt)).BeginInit();
            this.SuspendLayout();
            // 
            // AkceptacjeBindingSource
            // 
            this.AkceptacjeBindingSource.DataMember = "Akceptacje";
            this.AkceptacjeBindingSource.DataSource = this.Wydruki;
            // 
            // Wydruki
            // 
            this.Wydruki.DataSetName = "Wydruki";
            this.Wydruki.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // RV
            // 
            this.RV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RV.Location = new System.Drawing.Point(-2, 0);
            this.RV.Name = "RV";
            this.RV.Size = new System.Drawing.Size(843, 383);
            this.RV.TabIndex = 0;
            // 
            // HistoriaBindingSource
            // 
            this.HistoriaBindingSource.DataMember = "Historia";
            this.HistoriaBindingSource.DataSource = this.Wydruki;
            // 
            // AkceptacjeBindingSourceExt
            // 
            this.AkceptacjeBindingSourceExt.DataMember = "AkceptacjeExt";
            this.AkceptacjeBindingSourceExt.DataSource = this.Wydruki;
            // 
            // frm_Raportowanie
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(840, 381);
            this.Controls.Add(this.RV);
            this.Name = "frm_Raportowanie";
            this.Text = "frm_Raportowanie";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frm_Raportowanie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AkceptacjeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Wydruki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AkceptacjeBindingSourceExt)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Only these three values have a case in UstawZrodla. Any other value leaves sql empty.
        /// </summary>
        public enum E_Raporty
        {
            WydrukAkceptacji = 81000,
            WydrukAkceptacjiExt = 81001,
            WydrukHistoriiZmian = 81002
        }

        /// <summary>
        /// Picks the SQL for the report kind. It then fills the matching Wydruki table through an
        /// adapter on cCon and points the viewer at the right embedded report. Parameter names and
        /// the data source name must match those defined in each rdlc file.
        /// </summary>
        private void UstawZrodla(E_Raporty er, int id = 0)
        {
            string sql = "";
            string o1 = "";
            string o2 = "";
            switch (er)
            {
                case E_Raporty.WydrukAkceptacji:
                    // The union covers two cases. The first branch takes selected positions with
                    // no tbl_PozycjeGrupowanie row, matching acceptances by idtransakcji. The
                    // second takes grouped positions, whose acceptances hang on the group's
                    // idtransakcjiFK. Style 121 cut to 16 characters leaves date, hours and
                    // minutes. The replace blanks the sentinel value, while NULL stays NULL.
                    // Status gives Nieaktywny priority over Wycofany. A missing user becomes
                    // 'Nieznany ' with a trailing space.
                    sql = @" select * from (select 
    Dok as NumerDok, 
    IdTr, 
    a.Kwota, 
    isnull(z.Nazwisko , 'Nieznany') + ' ' + isnull(z.Imie, '') as Zatwierdzil, 
    convert(varchar(16), datazatw, 121) as DataZatw, 
    convert(varchar(16), p.DataUtworzenia, 121) as DataPrzelewu, 
    case when Nieaktywny = 1 then 'Nieaktywny' when Wycofany = 1 then 'Wycofany' else 'Zatwierdzony' end as Status, 
    replace(convert(varchar(16), a.DataUsuniecia,121), '1900-01-01 00:00','') as DataZmiany  
 from 
    tbl_Akceptacje a 
        inner join tbl_Pozycje p on a.idtr = p.idtransakcji 
            inner join #sm s on s.id = p.id 
                           left outer join tbl_PozycjeGrupowanie g on p.Id = g.IdPozycji 
                     left outer join tbl_Uzytkownicy z on a.userzatw = z.id 
  where 
     isnull(g.id, -1) = -1 
  union all 
  select 
    Dok as NumerDok, 
    idtransakcjiFK as IdTr, 
    a.Kwota, 
    isnull(z.Nazwisko , 'Nieznany') + ' ' + isnull(z.Imie, '') as Zatwierdzil, 
    convert(varchar(16), datazatw, 121) as DataZatw, 
    convert(varchar(16), p.DataUtworzenia, 121) as DataPrzelewu, 
    case when Nieaktywny = 1 then 'Nieaktywny' when Wycofany = 1 then 'Wycofany' else 'Zatwierdzony' end as Status, 
    replace(convert(varchar(16), a.DataUsuniecia,121), '1900-01-01 00:00','') as DataZmiany  
 from 
    tbl_Akceptacje a 
        inner join tbl_PozycjeGrupowanie g on a.idtr = g.idtransakcjiFK 
            inner join tbl_Pozycje p on p.id = g.idPozycji 
                inner join #sm s on s.id = p.id 
                    left outer join tbl_Uzytkownicy z on a.userzatw = z.id ) x order by NumerDok, IdTr";
                    break;
                case E_Raporty.WydrukAkceptacjiExt:
                    // Adds contractor columns to the same union. KwotaKH sums the selected
                    // positions sharing this row's IDFKKontrahent and KontoKontrahent. KwotaRP
                    // sums all selected positions, so it repeats on every row. With the default
                    // null handling, a NULL Kontrahent part makes the whole Kontrahent value NULL.
                    sql = @" select * from (select 
    s.Id, 
    p.KontoKontrahent as Konto, 
    p.Kontrahent1 + ' ' + p.Kontrahent2 + ' ' + p.Kontrahent3 as Kontrahent, 
    convert(varchar(10),p.Termin,121) as Termin, 
    Dok as NumerDok, 
    IdTr, 
    a.Kwota, 
    isnull(z.Nazwisko , 'Nieznany') + ' ' + isnull(z.Imie, '') as Zatwierdzil, 
    convert(varchar(16), datazatw, 121) as DataZatw, 
    convert(varchar(16), p.DataUtworzenia, 121) as DataPrzelewu, 
    case when Nieaktywny = 1 then 'Nieaktywny' when Wycofany = 1 then 'Wycofany' else 'Zatwierdzony' end as Status, 
    replace(convert(varchar(16), a.DataUsuniecia,121), '1900-01-01 00:00','') as DataZmiany,  
    (select sum(px.kwota) from tbl_pozycje px inner join #sm sx on px.id = sx.id where px.IDFKKontrahent = p.IDFKKontrahent and px.KontoKontrahent = p.KontoKontrahent) as KwotaKH,  
    (select sum(px.kwota) from tbl_pozycje px inner join #sm sx on px.id = sx.id ) as KwotaRP  
 from 
    tbl_Akceptacje a 
        inner join tbl_Pozycje p on a.idtr = p.idtransakcji 
            inner join #sm s on s.id = p.id 
                           left outer join tbl_PozycjeGrupowanie g on p.Id = g.IdPozycji 
                     left outer join tbl_Uzytkownicy z on a.userzatw = z.id 
  where 
     isnull(g.id, -1) = -1 
  union all 
  select 
    s.Id, 
    p.KontoKontrahent as Konto, 
    p.Kontrahent1 + ' ' + p.Kontrahent2 + ' ' + p.Kontrahent3 as Kontrahent, 
    convert(varchar(10),p.Termin,121) as Termin, 
    Dok as NumerDok, 
    idtransakcjiFK as IdTr, 
    a.Kwota, 
    isnull(z.Nazwisko , 'Nieznany') + ' ' + isnull(z.Imie, '') as Zatwierdzil, 
    convert(varchar(16), datazatw, 121) as DataZatw, 
    convert(varchar(16), p.DataUtworzenia, 121) as DataPrzelewu, 
    case when Nieaktywny = 1 then 'Nieaktywny' when Wycofany = 1 then 'Wycofany' else 'Zatwierdzony' end as Status, 
    replace(convert(varchar(16), a.DataUsuniecia,121), '1900-01-01 00:00','') as DataZmiany,  
    (select sum(px.kwota) from tbl_pozycje px inner join #sm sx on px.id = sx.id where px.IDFKKontrahent = p.IDFKKontrahent and px.KontoKontrahent = p.KontoKontrahent) as KwotaKH,  
    (select sum(px.kwota) from tbl_pozycje px inner join #sm sx on px.id = sx.id ) as KwotaRP  
 from 
    tbl_Akceptacje a 
        inner join tbl_PozycjeGrupowanie g on a.idtr = g.idtransakcjiFK 
            inner join tbl_Pozycje p on p.id = g.idPozycji 
                inner join #sm s on s.id = p.id 
                    left outer join tbl_Uzytkownicy z on a.userzatw = z.id ) x order by NumerDok, IdTr";
                    break;

                // Reads the date range from the first row of #sm. An empty #sm throws here,
                // outside the try below, so the exception leaves the constructor.
                case E_Raporty.WydrukHistoriiZmian:
                    sql = @"select * from #sm";
                    SqlDataAdapter o = new SqlDataAdapter(sql, cCon);
                    o.Fill(Ds, "Parametry");
                    o1 = Ds.Tables["Parametry"].Select()[0]["DataOd"].ToString();
                    o2 = Ds.Tables["Parametry"].Select()[0]["DataDo"].ToString();
                    // Both dates go to the procedure as the strings made by ToString above. The
                    // same strings appear in the report description.
                    sql = "exec sp_MAP_HistoriaUprawnien @DataOd, @DataDo";
                    break;
            }



            // For the history report, sql now holds the exec statement, so the adapter needs the
            // two parameters added below.
            SqlDataAdapter a = new SqlDataAdapter(sql, cCon);
            if (er == E_Raporty.WydrukHistoriiZmian)
            {
                a.SelectCommand.Parameters.AddWithValue("@DataOd", o1);
                a.SelectCommand.Parameters.AddWithValue("@DataDo", o2);
            }
            // Shows the wait cursor; the finally block restores it on both the success and the
            // failure path.
            Kursorek2 kurs = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            try
            {
                ReportParameter rp = null;
                // The name DsWydruk must match the dataset name inside each rdlc. The binding
                // source is attached before Fill and sees the new rows through its DataMember.
                Microsoft.Reporting.WinForms.ReportDataSource RD = new ReportDataSource();
                switch (er)
                {
                    case E_Raporty.WydrukAkceptacji:
                        RD.Name = "DsWydruk";
                        RD.Value = AkceptacjeBindingSource;
                        RV.LocalReport.DataSources.Add(RD);

                        // Fills the Akceptacje table that AkceptacjeBindingSource is bound to.
                        a.Fill(Wydruki, "Akceptacje");
                        this.RV.LocalReport.ReportEmbeddedResource = "TalveTec.WydrukAkceptacji.rdlc";
                        this.RV.SetDisplayMode(DisplayMode.PrintLayout);

                        // Stamps the report with the current local date in yyyy-MM-dd form.
                        rp = new ReportParameter("OpisRaportu", "Wydruk raportu akceptacji na dzień: " + DateTime.Now.ToString("yyyy-MM-dd"));
                        this.RV.LocalReport.SetParameters(rp);

                        rp = new ReportParameter("Wydrukowal", $"Wydruk wykonał: {DaneUsera.Nazwisko} {DaneUsera.Imie}  ({DaneUsera.Login})");
                        this.RV.LocalReport.SetParameters(rp);
                        break;

                    case E_Raporty.WydrukAkceptacjiExt:
                        RD.Name = "DsWydruk";
                        RD.Value = AkceptacjeBindingSourceExt;
                        RV.LocalReport.DataSources.Add(RD);

                        // Fills AkceptacjeExt, which AkceptacjeBindingSourceExt exposes to the Ext
                        // report.
                        a.Fill(Wydruki, "AkceptacjeExt");
                        this.RV.LocalReport.ReportEmbeddedResource = "TalveTec.WydrukAkceptacjiExt.rdlc";
                        this.RV.SetDisplayMode(DisplayMode.PrintLayout);

                        rp = new ReportParameter("OpisRaportu", "Wydruk raportu akceptacji na dzień: " + DateTime.Now.ToString("yyyy-MM-dd"));
                        this.RV.LocalReport.SetParameters(rp);

                        rp = new ReportParameter("Wydrukowal", $"Wydruk wykonał: {DaneUsera.Nazwisko} {DaneUsera.Imie}  ({DaneUsera.Login})");
                        this.RV.LocalReport.SetParameters(rp);
                        break;

                    case E_Raporty.WydrukHistoriiZmian:
                        RD.Name = $"DsWydruk";
                        RD.Value = HistoriaBindingSource;
                        RV.LocalReport.DataSources.Add(RD);

                        // The procedure's result set lands in the Historia table behind
                        // HistoriaBindingSource.
                        a.Fill(Wydruki, "Historia");
                        this.RV.LocalReport.ReportEmbeddedResource = "TalveTec.WydrukZmianUprawnien.rdlc";
                        this.RV.SetDisplayMode(DisplayMode.PrintLayout);

                        rp = new ReportParameter("OpisRaportu", "Wydruk historii zmiany uprawnień w okresie: " + o1 + " - " + o2);
                        this.RV.LocalReport.SetParameters(rp);

                        // This report takes a Druk parameter instead of Wydrukowal, so its rdlc
                        // defines a different parameter set.
                        rp = new ReportParameter("Druk", "Druk: " + DateTime.Now.ToString("yyyy-MM-dd") + ", Przykladowa Firma, Nasz Bank ver. " + WelvaNex.AktualnaWersjaOdmiana);
                        this.RV.LocalReport.SetParameters(rp);
                        break;
                }

            }
            catch (Exception ee)
            {
                // Query and report-setup errors appear only as a message box. The form is still
                // created and shows whatever was configured before the failure.
                MessageBox.Show(ee.Message);
                kurs.ZerujKursor(this);
            }
            finally
            {
                kurs.ZerujKursor(this);
                kurs = null;
            }

        }

        /// <summary>
        /// Rendering is deferred to Load, after the constructor has set the data source, the report
        /// resource and the parameters.
        /// </summary>
        private void frm_Raportowanie_Load(object sender, EventArgs e)
        {
            this.RV.RefreshReport();
        }

        private void HistoriaBindingSource_CurrentChanged(object sender, EventArgs e)
        {

        }
    }
}
