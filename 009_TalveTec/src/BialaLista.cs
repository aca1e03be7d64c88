/*
 * Loads rows of tbl_BialaListaPodatnikow into a Janus GridEX, with each row's position and the
 * name of its active package, and lets the user reload them for a date range, check one NIP and
 * account, and export the grid to an Excel XML file. Data comes either from the constructor's
 * DataTable or from the two query handlers, and then goes through a column pass in ZaladujGridex
 * and/or AutoResizeGridex. That pass hides the id columns, formats the check date, sets widths and
 * shows "Brak Paczki" for a NULL package name. Double-clicking a row copies its NIP and account
 * into the check fields.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Net.Http;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace TalveTec
{
    public class frm_BialaLista : Form
    {
        private Janus.Windows.GridEX.GridEX gridEXUniwersalny;
        private System.Windows.Forms.Button cmd_Excel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmd_BialaListaTest;
        private System.Windows.Forms.TextBox txt_Nip;
        private System.Windows.Forms.TextBox txt_Rachunek;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button cmd_Odswiez;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Range used by cmd_Odswiez_Click; the constructor presets it to the last ten days up to
        /// now.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dataOd;
        private System.Windows.Forms.DateTimePicker dataDo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// paramArray must have exactly one element, a DataTable, for data to show; any other
        /// length binds the grid to null. The window is registered in WelvaNex here and removed
        /// again in FormClosing.
        /// </summary>
        public frm_BialaLista(object[] paramArray)
        {
            WelvaNex.ZapiszUchwytOkna(TalveTec.WelvaNex.E_Okna.BialaLista, this);
            DataTable dt = null;
            // A single element that is not a DataTable throws InvalidCastException here, before
            // the form is built.
            if (paramArray.Length == 1) dt = (DataTable)paramArray[0];
            InitializeComponent();
                // The pickers exist only after InitializeComponent, so the defaults must follow
                // it; opened on the 20th, dataOd shows the 10th.
                dataOd.Value = DateTime.Now.AddDays(-10);
                dataDo.Value = DateTime.Now;
                ZaladujGridex(dt);
        }

        /// <summary>
        /// Binds dt, turns on the automatic filter row with Contains comparison, rebuilds the
        /// columns and runs the column pass twice, the second time through AutoResizeGridex; any
        /// exception is shown in a message box, not thrown.
        /// </summary>
        public void ZaladujGridex(DataTable dt)
        {
            try
            {
                gridEXUniwersalny.DataSource = dt;
                gridEXUniwersalny.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
                gridEXUniwersalny.DynamicFiltering = true;
                gridEXUniwersalny.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
                gridEXUniwersalny.SetDataBinding(dt, "");
                // RetrieveStructure builds the columns from dt, so the column settings below must
                // come after it.
                gridEXUniwersalny.RetrieveStructure();
                gridEXUniwersalny.CellSelectionMode = Janus.Windows.GridEX.CellSelectionMode.CellOnly;

                // Settings are applied once per cell, so each column is set again for every row;
                // with no rows, no column is hidden or resized.
                foreach (Janus.Windows.GridEX.GridEXRow row in gridEXUniwersalny.GetRows())
                {
                    foreach (Janus.Windows.GridEX.GridEXCell cell in row.Cells)
                    {
                        if (cell.Column.Caption == "Id" || cell.Column.Caption == "Id Pozycji")
                        {
                            cell.Column.Visible = false;
                        }
                        if (cell.Column.Caption == "data Sprawdzenia")
                        {
                            cell.Column.FormatString = "yyyy-MM-dd HH:mm:ss";
                            cell.Column.Width = 100;
                        }
                        // The package cell is looked up by key whatever cell the loop is on; only
                        // the literal text NULL is replaced, not an empty cell.
                        if (row.Cells["nazwaPaczki"].Text == "NULL")
                        {
                            row.Cells["NazwaPaczki"].Text = "Brak Paczki";
                        }
                        if (cell.Column.Caption == "rachunek")
                        {
                            cell.Column.Width = 200;
                        }
                    }
                }
                // Runs the same pass again with rachunek at 220 and nip at 100, so these widths
                // win over the 200 set above.
                AutoResizeGridex();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd przy pobieraniu Podatników: " + ex.Message);
            }
        }
        /// <summary>
        /// Same per-cell pass as ZaladujGridex plus a nip width, with no try/catch, so errors reach
        /// the caller; on the Check_PlikPlaski path it is the only column pass.
        /// </summary>
        public void AutoResizeGridex()
        {
            foreach (Janus.Windows.GridEX.GridEXRow row in gridEXUniwersalny.GetRows())
            {
                foreach (Janus.Windows.GridEX.GridEXCell cell in row.Cells)
                {
                    if (cell.Column.Caption == "Id" || cell.Column.Caption == "Id Pozycji")
                    {
                        cell.Column.Visible = false;
                    }
                    if (cell.Column.Caption == "data Sprawdzenia")
                    {
                        cell.Column.FormatString = "yyyy-MM-dd HH:mm:ss";
                        cell.Column.Width = 100;
                    }
                    if (row.Cells["nazwaPaczki"].Text == "NULL")
                    {
                        row.Cells["NazwaPaczki"].Text = "Brak Paczki";
                    }
                    if (cell.Column.Caption == "rachunek")
                    {
                        cell.Column.Width = 220;
                    }
                    if (cell.Column.Caption == "nip")
                    {
                        cell.Column.Width = 100;
                    }
                }
            }
        }
        /// <summary>
        /// Exports all rows, collapsed rows and child tables, with headers and styles, to a sheet
        /// named Lista przelewow.
        /// </summary>
        private void cmd_Excel_Click(object sender, EventArgs e)
        {
            Janus.Windows.GridEX.Export.GridEXExporter eksporter = new Janus.Windows.GridEX.Export.GridEXExporter();

            eksporter.ExportMode = Janus.Windows.GridEX.ExportMode.AllRows;
            eksporter.IncludeExcelProcessingInstruction = true;
            eksporter.IncludeFormatStyle = true;
            eksporter.IncludeHeaders = true;
            eksporter.SheetName = "Lista przelewow";
            eksporter.GridEX = this.gridEXUniwersalny;
            eksporter.IncludeCollapsedRows = true;
            eksporter.IncludeChildTables = true;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = ".xml|";
            // Proposed path is StartupPath\Raporty\Lista przelewow.xml; only Cancel stops, and
            // FileMode.Create below overwrites an existing file.
            dlg.FileName = Application.StartupPath + "\\Raporty\\" + eksporter.SheetName + ".xml";
            dlg.DefaultExt = "xml";
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.Cancel) return;

            FileStream fs = new FileStream(dlg.FileName, FileMode.Create);
            if (!Directory.Exists(Application.StartupPath + "\\Raporty"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\Raporty");
            }
            try
            {
                eksporter.Export(fs);
                MessageBox.Show("Wyeksportowano listę do pliku: " + dlg.FileName, "Komunikat...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closed in finally so the file is released whether or not Export throws.
                fs.Close();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Passes the NIP and account to BialaLista.Check_RACHUNEK with an empty first argument,
        /// the current time and "-1", then reloads the whole table, newest first, with no date
        /// filter.
        /// </summary>
        public void Check_PlikPlaski(string NIP, string Rachunek)
        {


            BialaLista.Check_RACHUNEK("", NIP, Rachunek, DateTime.Now, "-1");

            // The subquery takes one active package link of the row's position (top 1) and that
            // package's name if active; the left join keeps rows with no position, with a null
            // package name.
            DataTable wykazPodatnikow = WelvaNex.DajTabele("set dateformat ymd " +
                " select  b.nip , b.rachunek, b.kontrahent, b.response,b.kluczApi, b.dataSprawdzenia,\r\n" +
                "(select nazwaPaczki from tbl_paczki where id = (select top 1 idPaczki from tbl_PaczkiPozycje where IdPozycji = p.Id and akt = 1) and akt = 1) as nazwaPaczki\r\n" +
                "from[tbl_BialaListaPodatnikow] b\r\n" +
                "left join tbl_pozycje p on b.idpozycji = p.id   order by dataSprawdzenia desc", "BialaLista");


            // Sets DataSource only, with no RetrieveStructure or filter settings; AutoResizeGridex
            // then does the column pass.
            gridEXUniwersalny.DataSource = wykazPodatnikow;
            AutoResizeGridex();
        }

        /// <summary>
        /// Fills the check fields from the double-clicked row so that entry can be checked again.
        /// </summary>
        private void gridEXUniwersalny_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
        {
            if (e != null)
            {
                txt_Nip.Text = e.Row.Cells["NIP"].Text;
                txt_Rachunek.Text = e.Row.Cells["Rachunek"].Text;
            }
        }

        private void cmd_BialaListaTest_Click_1(object sender, EventArgs e)
        {
            Check_PlikPlaski(txt_Nip.Text, txt_Rachunek.Text);
        }

        /// <summary>
        /// Invariant-culture yyyy-MM-dd plus set dateformat ymd lets the SQL read the literals the
        /// same in any user locale.
        /// </summary>
        private void cmd_Odswiez_Click(object sender, EventArgs e)
        {
            string dataOdTekst = dataOd.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string dataDoTekst = dataDo.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            // Both bounds are strict: a check made at exactly midnight on the start day or at
            // 23:59:30 on the end day is left out.
            DataTable wykazPodatnikow = WelvaNex.DajTabele("set dateformat ymd " +
                "select  b.nip , b.rachunek, b.kontrahent, b.response,b.dataSprawdzenia,b.kluczapi,\r\n" +
                "(select nazwaPaczki from tbl_paczki where id = (select top 1 idPaczki from tbl_PaczkiPozycje where IdPozycji = p.Id and akt = 1) and akt = 1) as nazwaPaczki\r\n" +
                "from[tbl_BialaListaPodatnikow] b\r\n" +
                "left join tbl_pozycje p  on b.idpozycji = p.id  where DataSprawdzenia > '" + dataOdTekst + " 00:00:00' and DataSprawdzenia < '" + dataDoTekst + " 23:59:00'  order by dataSprawdzenia desc", "BialaLista");


            ZaladujGridex(wykazPodatnikow);
        }

        private void frm_ApiWykazPodatnikow_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Unregisters the window so WelvaNex no longer holds this closed form.
        /// </summary>
        private void frm_ApiWykazPodatnikow_FormClosing(object sender, FormClosingEventArgs e)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.BialaLista);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Check fields sit in groupBox1, the date range with the refresh and export buttons in
        /// groupBox2; the grid is anchored on all sides so it grows with the form.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEXUniwersalny_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_BialaLista));
            this.gridEXUniwersalny = new Janus.Windows.GridEX.GridEX();
            this.cmd_Excel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmd_BialaListaTest = new System.Windows.Forms.Button();
            this.txt_Nip = new System.Windows.Forms.TextBox();
            this.txt_Rachunek = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmd_Odswiez = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataOd = new System.Windows.Forms.DateTimePicker();
            this.dataDo = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXUniwersalny)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridEXUniwersalny
            // 
            this.gridEXUniwersalny.AllowColumnDrag = false;
            this.gridEXUniwersalny.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridEXUniwersalny.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.gridEXUniwersalny.CardHeaders = false;
            this.gridEXUniwersalny.ColumnAutoResize = true;
            gridEXUniwersalny_DesignTimeLayout.LayoutString = resources.GetString("gridEXUniwersalny_DesignTimeLayout.LayoutString");
            this.gridEXUniwersalny.DesignTimeLayout = gridEXUniwersalny_DesignTimeLayout;
            this.gridEXUniwersalny.DynamicFiltering = true;
            this.gridEXUniwersalny.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.gridEXUniwersalny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEXUniwersalny.GroupByBoxVisible = false;
            this.gridEXUniwersalny.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridEXUniwersalny.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEXUniwersalny.Hierarchical = true;
            this.gridEXUniwersalny.Location = new System.Drawing.Point(2, 102);
            this.gridEXUniwersalny.Name = "gridEXUniwersalny";
            this.gridEXUniwersalny.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.gridEXUniwersalny.Size = new System.Drawing.Size(1206, 500);
            this.gridEXUniwersalny.TabIndex = 10;
            this.gridEXUniwersalny.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEXUniwersalny.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.gridEXUniwersalny.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEXUniwersalny_RowDoubleClick);
            // 
            // cmd_Excel
            // 
            this.cmd_Excel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Excel.Location = new System.Drawing.Point(177, 52);
            this.cmd_Excel.Margin = new System.Windows.Forms.Padding(2);
            this.cmd_Excel.Name = "cmd_Excel";
            this.cmd_Excel.Size = new System.Drawing.Size(101, 27);
            this.cmd_Excel.TabIndex = 11;
            this.cmd_Excel.Text = "Eksport do Excela";
            this.cmd_Excel.UseVisualStyleBackColor = true;
            this.cmd_Excel.Click += new System.EventHandler(this.cmd_Excel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmd_BialaListaTest);
            this.groupBox1.Controls.Add(this.txt_Nip);
            this.groupBox1.Controls.Add(this.txt_Rachunek);
            this.groupBox1.Location = new System.Drawing.Point(548, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 84);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sprawdź na białej liście";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Nip";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Rachunek";
            // 
            // cmd_BialaListaTest
            // 
            this.cmd_BialaListaTest.Location = new System.Drawing.Point(185, 57);
            this.cmd_BialaListaTest.Margin = new System.Windows.Forms.Padding(2);
            this.cmd_BialaListaTest.Name = "cmd_BialaListaTest";
            this.cmd_BialaListaTest.Size = new System.Drawing.Size(158, 20);
            this.cmd_BialaListaTest.TabIndex = 20;
            this.cmd_BialaListaTest.Text = "Sprawdź na białej liście";
            this.cmd_BialaListaTest.UseVisualStyleBackColor = true;
            this.cmd_BialaListaTest.Click += new System.EventHandler(this.cmd_BialaListaTest_Click_1);
            // 
            // txt_Nip
            // 
            this.txt_Nip.Location = new System.Drawing.Point(80, 57);
            this.txt_Nip.Name = "txt_Nip";
            this.txt_Nip.Size = new System.Drawing.Size(100, 20);
            this.txt_Nip.TabIndex = 19;
            // 
            // txt_Rachunek
            // 
            this.txt_Rachunek.Location = new System.Drawing.Point(80, 31);
            this.txt_Rachunek.Name = "txt_Rachunek";
            this.txt_Rachunek.Size = new System.Drawing.Size(263, 20);
            this.txt_Rachunek.TabIndex = 18;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ExcelDane.transfer;
            this.pictureBox1.Location = new System.Drawing.Point(2, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(205, 91);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // cmd_Odswiez
            // 
            this.cmd_Odswiez.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Odswiez.Location = new System.Drawing.Point(177, 18);
            this.cmd_Odswiez.Margin = new System.Windows.Forms.Padding(2);
            this.cmd_Odswiez.Name = "cmd_Odswiez";
            this.cmd_Odswiez.Size = new System.Drawing.Size(101, 30);
            this.cmd_Odswiez.TabIndex = 23;
            this.cmd_Odswiez.Text = "Odśwież";
            this.cmd_Odswiez.UseVisualStyleBackColor = true;
            this.cmd_Odswiez.Click += new System.EventHandler(this.cmd_Odswiez_Click);
            // 
            // dataOd
            // 
            this.dataOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataOd.Location = new System.Drawing.Point(29, 25);
            this.dataOd.Name = "dataOd";
            this.dataOd.Size = new System.Drawing.Size(115, 20);
            this.dataOd.TabIndex = 24;
            // 
            // dataDo
            // 
            this.dataDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataDo.Location = new System.Drawing.Point(29, 54);
            this.dataDo.Name = "dataDo";
            this.dataDo.Size = new System.Drawing.Size(115, 20);
            this.dataDo.TabIndex = 25;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmd_Odswiez);
            this.groupBox2.Controls.Add(this.cmd_Excel);
            this.groupBox2.Controls.Add(this.dataDo);
            this.groupBox2.Controls.Add(this.dataOd);
            this.groupBox2.Location = new System.Drawing.Point(915, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(283, 84);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pobierz dane";
            // 
            // frm_BialaLista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1210, 597);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gridEXUniwersalny);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_BialaLista";
            this.Text = "Biała lista - wykaz podatników";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_ApiWykazPodatnikow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_ApiWykazPodatnikow_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridEXUniwersalny)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Pair of a VAT status flag and a message text.
    /// </summary>
    public class BialaLista_Result
    {
        public bool statusVat;
        public string komunikat;
    }


}
