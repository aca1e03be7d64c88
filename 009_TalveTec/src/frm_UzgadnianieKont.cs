/*
 * Maps one bank account, passed in as a string array, to an active banking system and an FK
 * document, then inserts that mapping into tbl_MapowanieKont. The constructor registers the window
 * and fills the FK document list. Load then fills the system list, reads the existing active
 * mappings into Ds2, prefills the fields from sparam and builds the insert command. Saving runs
 * validation, adds a row to the in-memory "Systemy" table and pushes it through Da2.Update.
 * label22.Tag carries the document type between the combo handler and the save.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using Janus.Windows.GridEX.EditControls;

namespace TalveTec
{
	public class frm_UzgadnianieKont : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds two tables: "Slownik" with the active systems for the combo, and "Systemy" with
        /// the existing mappings. Validation checks for duplicates against "Systemy", and new rows
        /// are added to it.
        /// </summary>
        private DataSet Ds2 = new DataSet();
		/// <summary>
		/// Reads active mappings only, joined to their system, so the "Systemy" table also has a
		/// nazwa column; the save fills it from the combo text. The insert command is attached in
		/// Load.
		/// </summary>
		private SqlDataAdapter Da2=new SqlDataAdapter("select s.nazwa, ss.* from tbl_WybraneSystemy s inner join tbl_MapowanieKont ss on s.id=ss.idsystem where ss.akt=1", WelvaNex.CurrCnnStr);
        /// <summary>
        /// Each parameter is bound to a source column, so Da2.Update takes the values from the new
        /// row. Its connection is set only at save time.
        /// </summary>
        private SqlCommand sqlInsert2 = new SqlCommand();
		private Label label22;
		private Label label21;
		private Label label20;
		private Label label19;
		private Label label18;
		private Label label17;
		private Label label16;
		private Label label15;
		private Label label14;
		private Label label13;
        /// <summary>
        /// Load reads five positions: [0] bank, [1] symbol, [2] account number, [3] city, [4]
        /// street.
        /// </summary>
        private string[] sparam;
        private EditBox txt_symbol2;
        private EditBox txt_konto2;
        private EditBox txt_bank2;
        private EditBox txt_kraj2;
        private EditBox txt_miasto2;
        private EditBox txt_ulica2;
        private EditBox txt_swift2;
        private EditBox txt_fk2;
        private Janus.Windows.EditControls.UIButton cmd_zapisz2;
        private Janus.Windows.EditControls.UIButton cmd_anuluj2;
        private Janus.Windows.EditControls.UIComboBox cmb_system2;
        private Janus.Windows.EditControls.UIComboBox cmb_DokumentyKB;
        private Label label40;
        private Label label1;
        private EditBox txt_OdpowiednikTekstowy;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// param must really be a string[] with at least five items, or the cast below or the
		/// prefill in Load fails. The FK document list is loaded before sparam is stored.
		/// </summary>
		public frm_UzgadnianieKont(object[] param)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.UzgadnianieKont, this);
            ZaladujDostepneDokumentyFK();
            sparam = (string[])param;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
            // Closing also removes the window, so this runs a second time for the same window.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.UzgadnianieKont);
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_UzgadnianieKont));
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txt_symbol2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_konto2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_bank2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_kraj2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_miasto2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_ulica2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_swift2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_fk2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_zapisz2 = new Janus.Windows.EditControls.UIButton();
            this.cmd_anuluj2 = new Janus.Windows.EditControls.UIButton();
            this.cmb_system2 = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_DokumentyKB = new Janus.Windows.EditControls.UIComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_OdpowiednikTekstowy = new Janus.Windows.GridEX.EditControls.EditBox();
            this.SuspendLayout();
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(440, 195);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(96, 16);
            this.label22.TabIndex = 49;
            this.label22.Text = "Konto FK";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(312, 195);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(92, 16);
            this.label21.TabIndex = 48;
            this.label21.Text = "SWIFT";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(16, 195);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(92, 16);
            this.label20.TabIndex = 47;
            this.label20.Text = "Ulica";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(168, 156);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(120, 16);
            this.label19.TabIndex = 46;
            this.label19.Text = "Miasto";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 156);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(84, 16);
            this.label18.TabIndex = 45;
            this.label18.Text = "Kraj";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(272, 94);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(148, 16);
            this.label17.TabIndex = 44;
            this.label17.Text = "Bank";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(18, 94);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(124, 16);
            this.label16.TabIndex = 43;
            this.label16.Text = "Konto";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(272, 56);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 16);
            this.label15.TabIndex = 42;
            this.label15.Text = " System bankowy";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(16, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 16);
            this.label14.TabIndex = 41;
            this.label14.Text = "Symbol";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.ForeColor = System.Drawing.Color.MediumBlue;
            this.label13.Location = new System.Drawing.Point(16, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(584, 32);
            this.label13.TabIndex = 38;
            this.label13.Text = "Podczas synchronizacji konieczne jest przypisanie kont bankowych programu Symfoni" +
    "a FK do ustalonych systemów bankowych poprzez dokonanie mapowania.";
            // 
            // txt_symbol2
            // 
            this.txt_symbol2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_symbol2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_symbol2.Location = new System.Drawing.Point(16, 71);
            this.txt_symbol2.Name = "txt_symbol2";
            this.txt_symbol2.Size = new System.Drawing.Size(240, 20);
            this.txt_symbol2.TabIndex = 50;
            this.txt_symbol2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_symbol2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // txt_konto2
            // 
            this.txt_konto2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_konto2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_konto2.Location = new System.Drawing.Point(16, 108);
            this.txt_konto2.Name = "txt_konto2";
            this.txt_konto2.Size = new System.Drawing.Size(240, 20);
            this.txt_konto2.TabIndex = 52;
            this.txt_konto2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_konto2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // txt_bank2
            // 
            this.txt_bank2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_bank2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_bank2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_bank2.Location = new System.Drawing.Point(272, 108);
            this.txt_bank2.Name = "txt_bank2";
            this.txt_bank2.Size = new System.Drawing.Size(240, 20);
            this.txt_bank2.TabIndex = 53;
            this.txt_bank2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_bank2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // txt_kraj2
            // 
            this.txt_kraj2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_kraj2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_kraj2.Location = new System.Drawing.Point(16, 172);
            this.txt_kraj2.Name = "txt_kraj2";
            this.txt_kraj2.Size = new System.Drawing.Size(136, 20);
            this.txt_kraj2.TabIndex = 55;
            this.txt_kraj2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_kraj2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // txt_miasto2
            // 
            this.txt_miasto2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_miasto2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_miasto2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_miasto2.Location = new System.Drawing.Point(168, 172);
            this.txt_miasto2.Name = "txt_miasto2";
            this.txt_miasto2.Size = new System.Drawing.Size(432, 20);
            this.txt_miasto2.TabIndex = 56;
            this.txt_miasto2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_miasto2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // txt_ulica2
            // 
            this.txt_ulica2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_ulica2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_ulica2.Location = new System.Drawing.Point(12, 209);
            this.txt_ulica2.Name = "txt_ulica2";
            this.txt_ulica2.Size = new System.Drawing.Size(288, 20);
            this.txt_ulica2.TabIndex = 57;
            this.txt_ulica2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_ulica2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // txt_swift2
            // 
            this.txt_swift2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_swift2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_swift2.Location = new System.Drawing.Point(312, 209);
            this.txt_swift2.Name = "txt_swift2";
            this.txt_swift2.Size = new System.Drawing.Size(120, 20);
            this.txt_swift2.TabIndex = 58;
            this.txt_swift2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_swift2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // txt_fk2
            // 
            this.txt_fk2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_fk2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_fk2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_fk2.Location = new System.Drawing.Point(440, 209);
            this.txt_fk2.Name = "txt_fk2";
            this.txt_fk2.Size = new System.Drawing.Size(160, 20);
            this.txt_fk2.TabIndex = 59;
            this.txt_fk2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_fk2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // cmd_zapisz2
            // 
            this.cmd_zapisz2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_zapisz2.Image = ((System.Drawing.Image)(resources.GetObject("cmd_zapisz2.Image")));
            this.cmd_zapisz2.Location = new System.Drawing.Point(520, 72);
            this.cmd_zapisz2.Name = "cmd_zapisz2";
            this.cmd_zapisz2.Size = new System.Drawing.Size(80, 24);
            this.cmd_zapisz2.TabIndex = 59;
            this.cmd_zapisz2.Text = "Zapisz";
            this.cmd_zapisz2.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmd_zapisz2.Click += new System.EventHandler(this.cmd_zapisz2_Click);
            // 
            // cmd_anuluj2
            // 
            this.cmd_anuluj2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_anuluj2.Image = ((System.Drawing.Image)(resources.GetObject("cmd_anuluj2.Image")));
            this.cmd_anuluj2.Location = new System.Drawing.Point(520, 108);
            this.cmd_anuluj2.Name = "cmd_anuluj2";
            this.cmd_anuluj2.Size = new System.Drawing.Size(80, 24);
            this.cmd_anuluj2.TabIndex = 60;
            this.cmd_anuluj2.Text = "Anuluj";
            this.cmd_anuluj2.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmd_anuluj2.Click += new System.EventHandler(this.cmd_anuluj2_Click);
            // 
            // cmb_system2
            // 
            this.cmb_system2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_system2.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_system2.Location = new System.Drawing.Point(272, 71);
            this.cmb_system2.Name = "cmb_system2";
            this.cmb_system2.Size = new System.Drawing.Size(240, 20);
            this.cmb_system2.TabIndex = 51;
            this.cmb_system2.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            // 
            // cmb_DokumentyKB
            // 
            this.cmb_DokumentyKB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_DokumentyKB.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_DokumentyKB.Location = new System.Drawing.Point(17, 249);
            this.cmb_DokumentyKB.Name = "cmb_DokumentyKB";
            this.cmb_DokumentyKB.Size = new System.Drawing.Size(170, 20);
            this.cmb_DokumentyKB.TabIndex = 60;
            this.cmb_DokumentyKB.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmb_DokumentyKB.SelectedValueChanged += new System.EventHandler(this.cmb_DokumentyKB_SelectedValueChanged);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.SystemColors.Window;
            this.label40.Location = new System.Drawing.Point(16, 234);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(88, 16);
            this.label40.TabIndex = 61;
            this.label40.Text = "Dokument FK";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 137);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 17);
            this.label1.TabIndex = 63;
            this.label1.Text = "Odpowiednik tekstowy konta";
            // 
            // txt_OdpowiednikTekstowy
            // 
            this.txt_OdpowiednikTekstowy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_OdpowiednikTekstowy.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_OdpowiednikTekstowy.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_OdpowiednikTekstowy.Location = new System.Drawing.Point(207, 134);
            this.txt_OdpowiednikTekstowy.Name = "txt_OdpowiednikTekstowy";
            this.txt_OdpowiednikTekstowy.Size = new System.Drawing.Size(305, 20);
            this.txt_OdpowiednikTekstowy.TabIndex = 54;
            this.txt_OdpowiednikTekstowy.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_OdpowiednikTekstowy.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // frm_UzgadnianieKont
            // 
            this.AcceptButton = this.cmd_zapisz2;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(616, 299);
            this.Controls.Add(this.txt_OdpowiednikTekstowy);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmb_DokumentyKB);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.cmb_system2);
            this.Controls.Add(this.cmd_anuluj2);
            this.Controls.Add(this.cmd_zapisz2);
            this.Controls.Add(this.txt_fk2);
            this.Controls.Add(this.txt_swift2);
            this.Controls.Add(this.txt_ulica2);
            this.Controls.Add(this.txt_miasto2);
            this.Controls.Add(this.txt_kraj2);
            this.Controls.Add(this.txt_bank2);
            this.Controls.Add(this.txt_konto2);
            this.Controls.Add(this.txt_symbol2);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(632, 337);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(632, 337);
            this.Name = "frm_UzgadnianieKont";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Uzgadnianie kont bankowych...";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_UzgadnianieKont_Closing);
            this.Load += new System.EventHandler(this.frm_UzgadnianieKont_Load);
            this.ResumeLayout(false);

        }
		#endregion

		private void frm_UzgadnianieKont_Load(object sender, System.EventArgs e)
		{
            Cursor.Current = Cursors.WaitCursor;
			try
			{
                // pobranie listy systemów
                ArrayList tab = new ArrayList();
                // Clears the rows of any table already in Ds2 so repeated loads do not pile up
                // rows.
                Ds2.Clear();
                SqlDataAdapter Da = new SqlDataAdapter("select Id, nazwa from tbl_WybraneSystemy where akt=1 order by nazwa", WelvaNex.CurrCnnStr);
                Da.Fill(Ds2, "Slownik");
                foreach (DataRow row in Ds2.Tables["Slownik"].Rows)
                {
                    // The Id is stored as text in Lista1 (the value member) and the name in Lista2
                    // (the shown text). Validation and save turn the value back with
                    // Convert.ToInt32.
                    tab.Add(new ListaCombo(Convert.ToString(row["Id"]), (string)row["Nazwa"]));
                }
                this.cmb_system2.DataSource = tab;
                this.cmb_system2.DisplayMember = "Lista2";
                this.cmb_system2.ValueMember  = "Lista1";
                Da.Dispose();

                // otwarcie tabeli mapowań
				Da2.Fill(Ds2,"Systemy");
                // Prefills from the caller's array. Country, SWIFT and the FK account start empty
                // for the user to fill in.
                this.txt_symbol2.Text=sparam[1];
                this.txt_bank2.Text=sparam[0];
                this.txt_konto2.Text=sparam[2];
                this.txt_kraj2.Text="";
                this.txt_ulica2.Text=sparam[4];
                this.txt_miasto2.Text=sparam[3];
                // The text equivalent starts as the account number itself and can be edited.
                this.txt_OdpowiednikTekstowy.Text = sparam[2];
                this.txt_swift2.Text="";
                this.txt_fk2.Text="";
                // Selecting the first system gives SelectedValue a real Id before any save.
                if (cmb_system2.Items.Count > 0) cmb_system2.SelectedIndex = 0;

                // definicja wstawiania wiersza w tabeli
				sqlInsert2.CommandText = "INSERT INTO tbl_MapowanieKont (TypDKFK,DokumentFK, OdpowiednikTekstowy, Symbol, Konto, Bank, Kraj, Miasto, Ulica,SWIFT, KontoFK,IDSystem) "+
					"VALUES (@TypDKFK, @DokumentFK, @OdpowiednikTekstowy, @Symbol, @Konto, @Bank, @Kraj, @Miasto, @Ulica,@SWIFT,@KontoFK,@IDSystem)";
				// SqlClient matches these parameters to the INSERT text by name, so the order of
				// the Add calls does not matter.
				sqlInsert2.Parameters.Add( new SqlParameter( "@Symbol",  SqlDbType.VarChar, 20, "Symbol") );
				sqlInsert2.Parameters.Add( new SqlParameter( "@Konto",  SqlDbType.VarChar, 50, "Konto") );
				sqlInsert2.Parameters.Add( new SqlParameter( "@Bank",  SqlDbType.VarChar, 200, "Bank") );
				sqlInsert2.Parameters.Add( new SqlParameter( "@Kraj",  SqlDbType.VarChar, 200, "Kraj") );
				sqlInsert2.Parameters.Add( new SqlParameter( "@Miasto",  SqlDbType.VarChar, 200, "Miasto") );
                sqlInsert2.Parameters.Add(new SqlParameter("@TypDKFK", SqlDbType.VarChar, 2, "TypDKFK"));
				sqlInsert2.Parameters.Add( new SqlParameter( "@Ulica",  SqlDbType.VarChar, 200, "Ulica") );
				sqlInsert2.Parameters.Add( new SqlParameter( "@SWIFT",  SqlDbType.VarChar, 200, "SWIFT") );
				sqlInsert2.Parameters.Add( new SqlParameter( "@KontoFK",  SqlDbType.VarChar, 200, "KontoFK") );
				sqlInsert2.Parameters.Add( new SqlParameter( "@DokumentFK",  SqlDbType.VarChar, 10, "DokumentFK") );
                sqlInsert2.Parameters.Add(new SqlParameter("@OdpowiednikTekstowy", SqlDbType.VarChar, 50, "OdpowiednikTekstowy"));
				sqlInsert2.Parameters.Add( new SqlParameter( "@IDSystem",  SqlDbType.Int, 1, "IDSystem") );
				// Only an insert command is given, so Da2.Update can only write the rows added to
				// "Systemy".
				this.Da2.InsertCommand=sqlInsert2;

			}
			catch 
			{
				// Any failure while loading turns off Save, so nothing can be written without the
				// system list or the insert command.
				this.cmd_zapisz2.Enabled = false;
			}
			finally
			{
                Cursor.Current = Cursors.Default;
			}

		}

		private void cmd_anuluj2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frm_UzgadnianieKont_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            WelvaNex.UsunOkno(WelvaNex.E_Okna.UzgadnianieKont);
		}

        #region "Zapis danych"
		/// <summary>
		/// Returns true only after the row has reached the database. A failed check returns false
		/// before the connection is opened, and the finally block still runs.
		/// </summary>
		private bool ZapisStrona2()
		{
            bool retval = false;

            Cursor.Current = Cursors.WaitCursor;
            SqlConnection Conn = new SqlConnection(WelvaNex.CurrCnnStr);

			try
			{
				if (!ValidacjaStrona2()) return false;
				
                DataRow rowP = Ds2.Tables["Systemy"].NewRow();
				rowP["Symbol"] = this.txt_symbol2.Text;
				rowP["Bank"] =  this.txt_bank2.Text;
				rowP["IDSystem"] = Convert.ToInt32(this.cmb_system2.SelectedValue);
				rowP["Konto"] = this.txt_konto2.Text;
				rowP["Kraj"] = this.txt_kraj2.Text;
				rowP["Miasto"] = this.txt_miasto2.Text;
                // The type comes from the tag set by the document combo handler.
                rowP["TypDKFK"] = label22.Tag.ToString();
				rowP["Ulica"] = this.txt_ulica2.Text;
				rowP["SWIFT"] = this.txt_swift2.Text;
				rowP["KontoFK"] = this.txt_fk2.Text;
				rowP["Nazwa"] = this.cmb_system2.Text;

                // Keeps the code before a dash and also drops the character just before the dash.
                // Example: "PK1 - Przelewy" has the dash at index 4, so Substring(0, 3) gives
                // "PK1". Text with no dash, or with a dash at position 0, is used whole.
                if (cmb_DokumentyKB.Text.IndexOf("-") > 0)
                {
                    rowP["DokumentFK"] = cmb_DokumentyKB.Text.Substring(0, cmb_DokumentyKB.Text.IndexOf("-") - 1);
                }
                else
                {
                    rowP["DokumentFK"] = this.cmb_DokumentyKB.Text;
                }
                rowP["OdpowiednikTekstowy"] = this.txt_OdpowiednikTekstowy.Text;

				// The row is added to the local table first, because Update writes only the rows
				// that table holds as added.
				Ds2.Tables["Systemy"].Rows.Add(rowP);

                Conn.Open();
                // The connection is opened explicitly, so the adapter uses it as it is.
                sqlInsert2.Connection = Conn;
				Da2.Update(Ds2, "Systemy");
				Conn.Close();

				retval = true;
			}
			catch (Exception ex)
			{
				retval = false;
				// The message shows the database error. Returning false keeps the form open with
				// the entered data.
				MessageBox.Show("Błąd podczas zapisu mapowania: " + ex.Message, "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Conn.Close();
                Cursor.Current = Cursors.Default;
			}
			return retval;
		}

		/// <summary>
		/// The checks run in a fixed order. The first that fails shows a message, moves focus to
		/// the field concerned and returns false.
		/// </summary>
		private bool ValidacjaStrona2()
		{
			if (this.txt_symbol2.Text == "") 
			{
				MessageBox.Show("Brak symbolu mapowania, operacja nie może być kontynuowana!");
				txt_symbol2.Select();
				return false;
			}
			if (this.txt_konto2.Text == "") 
			{
				MessageBox.Show("Brak numeru konta, operacja nie może być kontynuowana!");
				txt_konto2.Select();
				return false;
			}
			if (this.txt_bank2.Text == "") 
			{
				MessageBox.Show("Brak nazwy banku, operacja nie może być kontynuowana!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error );
				txt_bank2.Select();
				return false;
			}
			if (this.txt_fk2.Text == "") 
			{
				MessageBox.Show("Brak numeru konta FK, operacja nie może być kontynuowana!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error );
				txt_fk2.Select();
				return false;
			}
			if (Convert.ToInt32(this.cmb_system2.SelectedValue) < 1) 
			{
				MessageBox.Show("Brak wybranego systemu bankowego, operacja nie może być kontynuowana!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error );
				cmb_system2.Select();
				return false;
			}
			// Single quotes are doubled for the DataTable.Select filter, e.g. O'B becomes 'O''B'.
			// Only active mappings and rows added in this session are compared.
			DataRow[] tb = Ds2.Tables["Systemy"].Select("Konto ='" + txt_konto2.Text.Replace("'", "''") + "'");
			if (tb.Length > 0)
			{
				MessageBox.Show("Mapowanie dla wskazanego numeru konta zostało już zdefiniowane, operacja nie może być kontynuowana!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				txt_konto2.Select();
				return false;
			}
            // A symbol may not repeat among the loaded mappings either.
            tb = Ds2.Tables["Systemy"].Select("symbol ='" + txt_symbol2.Text.Replace("'", "''") + "'");
            if (tb.Length > 0)
            {
                MessageBox.Show("Wprowadzony symbol mapowania już istnieje, operacja nie może być kontynuowana!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_symbol2.Select();
                return false;
            }
            if (label22.Tag.ToString() == "RK" && txt_fk2.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole 'Konto kasy'!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_fk2.Select();
                return false;
            }

			return true;
		}
        #endregion 
		/// <summary>
		/// Closes the form only after a successful save; after a failure the user can correct the
		/// data.
		/// </summary>
		private void cmd_zapisz2_Click(object sender, System.EventArgs e)
		{
			if(this.ZapisStrona2()) this.Close();
		}

        /// <summary>
        /// Fills the document combo from Integracja.ListaDokumentowFK. The items are plain strings,
        /// so SelectedValue is the shown text, which the type markers are read from. If this fails,
        /// a message is shown and the combo stays empty.
        /// </summary>
        private void ZaladujDostepneDokumentyFK()
        {
            Integracja pro = new Integracja();

            try
            {
                string[] listaDokumentow = pro.ListaDokumentowFK();

                cmb_DokumentyKB.DataSource = listaDokumentow;

                if(cmb_DokumentyKB.Items.Count > 0) cmb_DokumentyKB.SelectedIndex=0;

                pro = null;
                cmb_DokumentyKB.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd podczas pobierania listy dokumentów FK: " + ex.Message, "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmb_DokumentyKB_SelectedValueChanged(object sender, EventArgs e)
        {
            // The marker in the selected document text decides the type. [RK] switches the FK
            // field to the cash account and sets Tag "RK", and [WB] or [DP] set their own tag.
            // Text that matches none of the markers clears the Tag to an empty string.
            if (cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[RK]") > -1) 
            {
                label22.Text = "Konto kasy";
                label22.Tag = "RK";
                label22.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                // The tag is cleared first and [DP] is checked after [WB], so text holding both
                // markers ends as "DP".
                label22.Tag = "";
                if (cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[WB]") > -1)
                {
                    label22.Tag = "WB";
                }
                if (cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[DP]") > -1)
                {
                    label22.Tag = "DP";
                }
                label22.Text = "Konto FK";
                label22.ForeColor = SystemColors.ControlText;
            }
        }
	}
}
