/*
 * A window that loads a period summary of transfers from a SQL stored procedure into a Janus grid,
 * then prints it or exports it to an Excel-format file. On load, both calendar combos are set to
 * today. The Pobierz button runs ZaladujZestawienie, which refills the "Zestawienie" table of the
 * shared DataSet Ds and binds the grid to it. Printing and export both read the grid, so they
 * reflect the last load. The constructor registers the window with WelvaNex, and Dispose removes
 * that registration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Janus.Windows.GridEX;
using Janus.Windows.CalendarCombo;
using System.Drawing.Printing;

namespace TalveTec
{
	/// <summary>
	/// Summary description for frmZestawieniePrzelewow.
	/// </summary>
	public class frm_ZestawieniePrzelewow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.SplitContainer splitContainerPrzeglady;
        private Janus.Windows.GridEX.EditControls.EditBox txt_IDPrzegladZ4;
		private Janus.Windows.GridEX.EditControls.EditBox txt_IDZ4;
		private Janus.Windows.EditControls.UIButton cmd_Zamknij;
		private Janus.Windows.EditControls.UIButton cmd_EksportExcel;
        private Janus.Windows.GridEX.GridEX gridEXZestawienie;
        private Janus.Windows.EditControls.UIButton cmd_Wydruk;
		private Janus.Windows.CalendarCombo.CalendarCombo txt_Do;
		private Janus.Windows.CalendarCombo.CalendarCombo txt_Od;
		private System.Windows.Forms.Label Lab_Do;
		private System.Windows.Forms.Label Lab_Od;
		private Janus.Windows.EditControls.UIButton cmd_Pobierz;
        private GridEXPrintDocument gridEXPrintDocument;
        /// <summary>
        /// Kept for the life of the form: the first Fill creates the "Zestawienie" table, and later
        /// loads reuse it.
        /// </summary>
        private DataSet Ds = new DataSet();
        private System.Windows.Forms.ImageList Obrazki;
        private CheckBox CBNierozliczone;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;		

		public frm_ZestawieniePrzelewow()
		{
			InitializeComponent();

			// Registered under the ZestawieniePrzelewow key; Dispose removes the same key.
			WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.ZestawieniePrzelewow, this);
		}
		

		private void cmd_Zamknij_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ZaladujZestawienie()
		{
			Kursorek2 MojKursor=new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            // The checkbox becomes an int flag (1 when checked, otherwise 0) for the
            // @NieRozliczone parameter.
            int iNieRozliczone = 0;
            if (CBNierozliczone.Checked)
                iNieRozliczone = 1;

			SqlDataAdapter X2=new SqlDataAdapter(
				"exec sp_OkresoweZestawieniePrzelewow @Od, @Do, @CzyAdmin, @NieRozliczone, @Uprawnienia",
				WelvaNex.CurrCnnStr);
			// Both dates are passed as the combos' display text, not as DateTime values.
			X2.SelectCommand.Parameters.AddWithValue("@Od", txt_Od.Text);
			X2.SelectCommand.Parameters.AddWithValue("@Do", txt_Do.Text);
			// Masking bit 16384 and dividing by it yields 0 or 1. For example, Uprawnienia 16385
			// gives 16384/16384 = 1, and Uprawnienia 1 gives 0/16384 = 0.
			X2.SelectCommand.Parameters.AddWithValue("@CzyAdmin", (DaneUsera.Uprawnienia & 16384L)/16384L);
			X2.SelectCommand.Parameters.AddWithValue("@NieRozliczone", iNieRozliczone);
			X2.SelectCommand.Parameters.AddWithValue("@Uprawnienia", DaneUsera.Uprawnienia);
			
			try
			{
				// Fill appends rows to an existing table, so the previous load's rows are removed
				// first to avoid showing them twice.
				if (Ds.Tables["Zestawienie"]!=null)
				{
					Ds.Tables["Zestawienie"].Rows.Clear();
				}
				// On a database error the partially loaded rows are cleared and a message is shown.
				X2.Fill(Ds,"Zestawienie");
				
				// Binding happens after each Fill, so the grid picks up the table even when the
				// first Fill has just created it.
				gridEXZestawienie.DataSource=Ds;
				gridEXZestawienie.DataMember="Zestawienie";               
			}
			catch(Exception ex)
			{
				if (Ds.Tables["Zestawienie"]!=null)
				{
					Ds.Tables["Zestawienie"].Rows.Clear();
				}
				MessageBox.Show("Pobranie zestawienia nie jest możliwe z powodu następującego błędu: " + ex.Message,
					"Zestawienie...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				// Runs on success and failure alike, so the adapter is released and the wait
				// cursor is restored.
				X2.Dispose();
				MojKursor.ZerujKursor(this);
				MojKursor=null;
			}
		}

        private void cmd_Wydruk_Click(object sender, System.EventArgs e)
        {
            try
                {
                // The title embeds the chosen date range, split over two lines by the newline.
                gridEXPrintDocument.DocumentName = "Wydruk listy wykonanych przelewów za okres\n" +
                    "od " + txt_Od.Text + " do " + txt_Do.Text;
                    
                gridEXPrintDocument.HeaderDistance = 85;
                gridEXPrintDocument.FooterDistance = 85;
                gridEXPrintDocument.FitColumns = FitColumnsMode.SizingColumns; 
                gridEXPrintDocument.GridEX = gridEXZestawienie;
                // The document is prepared before the printer dialog; if the user cancels, the
                // method returns and nothing is printed.
                gridEXPrintDocument.PrepareDocument();

                PrintDialog dialog = new PrintDialog();
                // The printer chosen in the dialog replaces the document's settings just before
                // printing.
                if (dialog.ShowDialog() == DialogResult.Cancel) return;
                gridEXPrintDocument.PrinterSettings = dialog.PrinterSettings;

                gridEXPrintDocument.Print();
                }
            catch(Exception ex)
                {
                MessageBox.Show("Wydruk nie jest możliwy z powodu następującego błędu: " + ex.Message,
                    "Drukowanie...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
        }


		private void cmd_Excel_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sf=new SaveFileDialog();
			sf.Title="Zapis do pliku MSExcel....";
			sf.CheckFileExists=false;
			sf.AddExtension=true;
			sf.DefaultExt="xls";
            sf.Filter = "Pliki MSExcel (*.xls)|*.xls|All files (*.*)|*.*";

			if(sf.ShowDialog() ==DialogResult.Cancel) return;
			String NazwaPliku=sf.FileName;

			//ustawienie szerokich kolumn w zestawieniu exela
			int[] Szer_kol=new int[11]{300,300,80,80,80, 70,100,70,70,70 ,150};

			//podpisy pod kolumnami
			String[] Kol_Nagl=new String[12]
				{"Kontrahent","Szczegóły","Słownik","Data","Termin",
				 "Konto FK","Kwota","Waluta","Znacznik","Swift","Rachunek","NIP"};
			
			//typy danych pod podpisami, bo te musz¹ mieæ w³aœciwy typ
			string[] Typ_Kol = new string[12]
				{"String","String","String","String","String",
				 "String","Number","String","String","String","String","String"};				


			// Headers, types and MojeDane columns share one index order; Kwota, at index 6, is the
			// only "Number" column.
			Kursorek2 MojKursor=new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

			int LiczbaRek=0; int LiczbaKol=12; int i=0;

			// Every row returned by the grid becomes one row of MojeDane, so the array is sized
			// from its length.
			GridEXRow[] Rearanged1 = this.gridEXZestawienie.GetRows();
			LiczbaRek+=Rearanged1.Length;

			//deklaracja wystarczaj¹cej tablicy stringów
			String[][] MojeDane = new String[LiczbaRek][];
			for(int n=0;n<MojeDane.Length;n++)
				MojeDane[n]=new String[LiczbaKol];

			i=0;

			//przepisywanie danych do utworzonej tablicy stringów
			foreach(GridEXRow dr in Rearanged1)
			{
				MojeDane[i][0]=dr.Cells["Kontrahent"].Text;
				MojeDane[i][1]=dr.Cells["Szczegol"].Text;
				MojeDane[i][2]=dr.Cells["Slowniki"].Text;
				MojeDane[i][3]=dr.Cells["Data"].Text;
				MojeDane[i][4]=dr.Cells["Termin"].Text;
				MojeDane[i][5]=dr.Cells["KontoFK"].Text;
				// Kwota takes the cell Value rather than its display Text, and commas become dots.
				// For example, a value printed as 1234,56 becomes 1234.56 for the Number column.
				MojeDane[i][6]=dr.Cells["Kwota"].Value.ToString().Replace(",",".");
				MojeDane[i][7]=dr.Cells["Waluta"].Text;
				MojeDane[i][8]=dr.Cells["Znacznik"].Text;
				MojeDane[i][9]=dr.Cells["Swift"].Text;
                MojeDane[i][10] = dr.Cells["Rachunek"].Text;
                MojeDane[i][11] = dr.Cells["NIP"].Text;
                i++;
			}
			// Writes the file from the widths, column types, headers and the string matrix built
			// above.
			FileOperator.MakeXlsDokument(NazwaPliku,Szer_kol,Typ_Kol,Kol_Nagl,MojeDane);

			MojKursor.ZerujKursor(this);
			MojKursor=null;
		}


		private void cmd_Pobierz_Click(object sender, System.EventArgs e)
		{
			ZaladujZestawienie();
		}

		private void frm_ZestawieniePrzelewow_Load(object sender, System.EventArgs e)
		{
			// Both ends of the range start as today at midnight, formatted by the current culture.
			this.txt_Od.Text=System.DateTime.Today.ToString();
			this.txt_Do.Text=System.DateTime.Today.ToString();
		}

		private void gridEXZestawienie_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			if(e.Row.RowType==Janus.Windows.GridEX.RowType.Record)
			{
				// The numeric value of column "x" selects an image from Obrazki (0 is
				// znacznik_maly, 1 is zgrupowany); null values leave the cell without an image.
				if(e.Row.Cells["x"].Value!=null)
					e.Row.Cells["x"].ImageIndex=(int)e.Row.Cells["x"].Value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			// Runs whether or not disposing is true, so the window registration is removed on
			// every Dispose call.
			WelvaNex.UsunOkno(WelvaNex.E_Okna.ZestawieniePrzelewow);

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ZestawieniePrzelewow));
            Janus.Windows.GridEX.GridEXLayout gridEXZestawienie_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.splitContainerPrzeglady = new System.Windows.Forms.SplitContainer();
            this.CBNierozliczone = new System.Windows.Forms.CheckBox();
            this.cmd_Pobierz = new Janus.Windows.EditControls.UIButton();
            this.txt_Do = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.txt_Od = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.Lab_Do = new System.Windows.Forms.Label();
            this.Lab_Od = new System.Windows.Forms.Label();
            this.cmd_Wydruk = new Janus.Windows.EditControls.UIButton();
            this.txt_IDPrzegladZ4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_IDZ4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.cmd_EksportExcel = new Janus.Windows.EditControls.UIButton();
            this.gridEXZestawienie = new Janus.Windows.GridEX.GridEX();
            this.Obrazki = new System.Windows.Forms.ImageList(this.components);
            this.gridEXPrintDocument = new Janus.Windows.GridEX.GridEXPrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPrzeglady)).BeginInit();
            this.splitContainerPrzeglady.Panel1.SuspendLayout();
            this.splitContainerPrzeglady.Panel2.SuspendLayout();
            this.splitContainerPrzeglady.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXZestawienie)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerPrzeglady
            // 
            this.splitContainerPrzeglady.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerPrzeglady.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerPrzeglady.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerPrzeglady.IsSplitterFixed = true;
            this.splitContainerPrzeglady.Location = new System.Drawing.Point(0, 0);
            this.splitContainerPrzeglady.Name = "splitContainerPrzeglady";
            this.splitContainerPrzeglady.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerPrzeglady.Panel1
            // 
            this.splitContainerPrzeglady.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.CBNierozliczone);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.cmd_Pobierz);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.txt_Do);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.txt_Od);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.Lab_Do);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.Lab_Od);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.cmd_Wydruk);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.txt_IDPrzegladZ4);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.txt_IDZ4);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.cmd_Zamknij);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.cmd_EksportExcel);
            // 
            // splitContainerPrzeglady.Panel2
            // 
            this.splitContainerPrzeglady.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainerPrzeglady.Panel2.Controls.Add(this.gridEXZestawienie);
            this.splitContainerPrzeglady.Size = new System.Drawing.Size(882, 343);
            this.splitContainerPrzeglady.SplitterDistance = 47;
            this.splitContainerPrzeglady.TabIndex = 123;
            // 
            // CBNierozliczone
            // 
            this.CBNierozliczone.AutoSize = true;
            this.CBNierozliczone.Location = new System.Drawing.Point(320, 17);
            this.CBNierozliczone.Name = "CBNierozliczone";
            this.CBNierozliczone.Size = new System.Drawing.Size(105, 17);
            this.CBNierozliczone.TabIndex = 130;
            this.CBNierozliczone.Text = "Niepotwierdzone";
            this.CBNierozliczone.UseVisualStyleBackColor = true;
            // 
            // cmd_Pobierz
            // 
            this.cmd_Pobierz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Pobierz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Pobierz.DisabledImageIndex = 5;
            this.cmd_Pobierz.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Pobierz.Icon")));
            this.cmd_Pobierz.Location = new System.Drawing.Point(447, 11);
            this.cmd_Pobierz.Name = "cmd_Pobierz";
            this.cmd_Pobierz.Size = new System.Drawing.Size(84, 24);
            this.cmd_Pobierz.TabIndex = 2;
            this.cmd_Pobierz.Text = "Pobierz";
            this.cmd_Pobierz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Pobierz.Click += new System.EventHandler(this.cmd_Pobierz_Click);
            // 
            // txt_Do
            // 
            this.txt_Do.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Do.Location = new System.Drawing.Point(217, 11);
            this.txt_Do.Name = "txt_Do";
            this.txt_Do.Size = new System.Drawing.Size(97, 20);
            this.txt_Do.TabIndex = 1;
            this.txt_Do.TodayButtonText = "Dziś";
            this.txt_Do.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Do.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // txt_Do.DropDownCalendar
            // 
            this.txt_Do.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // txt_Od
            // 
            this.txt_Od.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Od.Location = new System.Drawing.Point(59, 11);
            this.txt_Od.Name = "txt_Od";
            this.txt_Od.Size = new System.Drawing.Size(97, 20);
            this.txt_Od.TabIndex = 0;
            this.txt_Od.TodayButtonText = "Dziś";
            this.txt_Od.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Od.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // txt_Od.DropDownCalendar
            // 
            this.txt_Od.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // Lab_Do
            // 
            this.Lab_Do.Location = new System.Drawing.Point(166, 14);
            this.Lab_Do.Name = "Lab_Do";
            this.Lab_Do.Size = new System.Drawing.Size(54, 16);
            this.Lab_Do.TabIndex = 129;
            this.Lab_Do.Text = "Do dnia";
            // 
            // Lab_Od
            // 
            this.Lab_Od.Location = new System.Drawing.Point(8, 14);
            this.Lab_Od.Name = "Lab_Od";
            this.Lab_Od.Size = new System.Drawing.Size(54, 16);
            this.Lab_Od.TabIndex = 128;
            this.Lab_Od.Text = "Od dnia";
            // 
            // cmd_Wydruk
            // 
            this.cmd_Wydruk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Wydruk.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Wydruk.DisabledImageIndex = 5;
            this.cmd_Wydruk.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Wydruk.Icon")));
            this.cmd_Wydruk.Location = new System.Drawing.Point(551, 11);
            this.cmd_Wydruk.Name = "cmd_Wydruk";
            this.cmd_Wydruk.Size = new System.Drawing.Size(84, 24);
            this.cmd_Wydruk.TabIndex = 3;
            this.cmd_Wydruk.Text = "Wydruk";
            this.cmd_Wydruk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Wydruk.Click += new System.EventHandler(this.cmd_Wydruk_Click);
            // 
            // txt_IDPrzegladZ4
            // 
            this.txt_IDPrzegladZ4.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.txt_IDPrzegladZ4.ButtonEnabled = false;
            this.txt_IDPrzegladZ4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txt_IDPrzegladZ4.Location = new System.Drawing.Point(370, 21);
            this.txt_IDPrzegladZ4.MaxLength = 34;
            this.txt_IDPrzegladZ4.Name = "txt_IDPrzegladZ4";
            this.txt_IDPrzegladZ4.ReadOnly = true;
            this.txt_IDPrzegladZ4.Size = new System.Drawing.Size(0, 18);
            this.txt_IDPrzegladZ4.TabIndex = 124;
            this.txt_IDPrzegladZ4.TabStop = false;
            this.txt_IDPrzegladZ4.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txt_IDPrzegladZ4.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_IDZ4
            // 
            this.txt_IDZ4.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.txt_IDZ4.ButtonEnabled = false;
            this.txt_IDZ4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txt_IDZ4.Location = new System.Drawing.Point(362, 13);
            this.txt_IDZ4.MaxLength = 34;
            this.txt_IDZ4.Name = "txt_IDZ4";
            this.txt_IDZ4.ReadOnly = true;
            this.txt_IDZ4.Size = new System.Drawing.Size(0, 18);
            this.txt_IDZ4.TabIndex = 119;
            this.txt_IDZ4.TabStop = false;
            this.txt_IDZ4.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txt_IDZ4.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zamknij.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zamknij.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Zamknij.Icon")));
            this.cmd_Zamknij.Location = new System.Drawing.Point(778, 11);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zamknij.TabIndex = 5;
            this.cmd_Zamknij.Text = "Zamknij";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // cmd_EksportExcel
            // 
            this.cmd_EksportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_EksportExcel.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_EksportExcel.DisabledImageIndex = 5;
            this.cmd_EksportExcel.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_EksportExcel.Icon")));
            this.cmd_EksportExcel.Location = new System.Drawing.Point(641, 11);
            this.cmd_EksportExcel.Name = "cmd_EksportExcel";
            this.cmd_EksportExcel.Size = new System.Drawing.Size(131, 24);
            this.cmd_EksportExcel.TabIndex = 4;
            this.cmd_EksportExcel.Text = "Eksport do MS Excel";
            this.cmd_EksportExcel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_EksportExcel.Click += new System.EventHandler(this.cmd_Excel_Click);
            // 
            // gridEXZestawienie
            // 
            this.gridEXZestawienie.AllowColumnDrag = false;
            this.gridEXZestawienie.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEXZestawienie.AutomaticSort = false;
            this.gridEXZestawienie.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.gridEXZestawienie.CardHeaders = false;
            this.gridEXZestawienie.ColumnAutoResize = true;
            gridEXZestawienie_DesignTimeLayout.LayoutString = resources.GetString("gridEXZestawienie_DesignTimeLayout.LayoutString");
            this.gridEXZestawienie.DesignTimeLayout = gridEXZestawienie_DesignTimeLayout;
            this.gridEXZestawienie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEXZestawienie.DynamicFiltering = true;
            this.gridEXZestawienie.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEXZestawienie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEXZestawienie.GroupByBoxVisible = false;
            this.gridEXZestawienie.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyle;
            this.gridEXZestawienie.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEXZestawienie.ImageList = this.Obrazki;
            this.gridEXZestawienie.Location = new System.Drawing.Point(0, 0);
            this.gridEXZestawienie.Name = "gridEXZestawienie";
            this.gridEXZestawienie.Size = new System.Drawing.Size(880, 290);
            this.gridEXZestawienie.TabIndex = 6;
            this.gridEXZestawienie.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.ControlNavigation;
            this.gridEXZestawienie.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEXZestawienie.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEXZestawienie_FormattingRow);
            // 
            // Obrazki
            // 
            this.Obrazki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Obrazki.ImageStream")));
            this.Obrazki.TransparentColor = System.Drawing.Color.Transparent;
            this.Obrazki.Images.SetKeyName(0, "znacznik_maly.ico");
            this.Obrazki.Images.SetKeyName(1, "zgrupowany.ico");
            // 
            // frm_ZestawieniePrzelewow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(882, 343);
            this.Controls.Add(this.splitContainerPrzeglady);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(898, 382);
            this.Name = "frm_ZestawieniePrzelewow";
            this.Text = "Okresowe zestawienie przelewów...";
            this.Load += new System.EventHandler(this.frm_ZestawieniePrzelewow_Load);
            this.splitContainerPrzeglady.Panel1.ResumeLayout(false);
            this.splitContainerPrzeglady.Panel1.PerformLayout();
            this.splitContainerPrzeglady.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPrzeglady)).EndInit();
            this.splitContainerPrzeglady.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEXZestawienie)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
